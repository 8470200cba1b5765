/*
 * Declares a queue filled from connections, handles or requests, drained by getMsg.
 */
namespace Dralevik.CORBA.Impl {
interface ISrvMsgQueue
{
	void AddMsg(byte[] a_MsgStream, SrvCon a_oSrvCon);
	void AddMsg(byte[] a_MsgStream, int a_iInterORBHdl);
	void AddMsg(ServerRequestImpl a_SrvReq);
	
	int count { get; }
	
	SrvMsg getMsg();
}
}
