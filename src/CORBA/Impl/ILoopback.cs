namespace Dralevik.CORBA.Impl {
interface ILoopback
{
	void sendInterORBMsgToSrv(byte[] a_oMsgStraem);
	void sendInterORBMsgToClt(byte[] a_oMsgStraem, int a_iInterORBHdl);
	byte[] recInterORBMsg(int a_iInterORBHdl);
}
}
