/*
 * Lists message kinds; declaration order sets each member's integer value, starting at Request as
 * 0.
 */
namespace Dralevik.GIOP {
	public enum MsgType_1_1 {
		Request,
		Reply,
		CancelRequest,
		LocateRequest,
		LocateReply,
		CloseConnection,
		MessageError,
		Fragment,
	}
}
