/*
 * Declares a worker pool fed from three message sources, with calls to add, wake, stop and join
 * threads.
 */
namespace Dralevik.CORBA.Impl {
interface ISrvThdPool
{
	void AddMsg(byte[] a_MsgStream, SrvCon a_oSrvCon);
	void AddMsg(byte[] a_MsgStream, int a_iInterORBHdl);
	void AddMsg(ServerRequestImpl a_SrvReq);

	int count { get; }

	void shutdownAll();
	void joinAll();
	void activateThd();
	void addWorkerThread();
}
}
