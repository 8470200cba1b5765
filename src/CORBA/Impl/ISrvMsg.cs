/*
 * Describes a queued server message: type, bytes, handle, connection, request.
 */
namespace Dralevik.CORBA.Impl {
interface ISrvMsg
{
	SrvMsgType.MsgTyp MsgType { get; }

	byte[] MsgStream { get; set; }
	int InterOrbHdl { get; }

	SrvCon SrvCon { get; }
	ServerRequestImpl SrvReq { get; }
}
}
