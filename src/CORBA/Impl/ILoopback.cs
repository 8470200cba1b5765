/*
 * Declares raw byte message passing, with client replies addressed by InterORB handle.
 */
namespace Dralevik.CORBA.Impl {
interface ILoopback
{
	void sendInterORBMsgToSrv(byte[] a_oMsgStream);
	void sendInterORBMsgToClt(byte[] a_oMsgStream, int a_iInterORBHdl);
	byte[] recInterORBMsg(int a_iInterORBHdl);
}
}
