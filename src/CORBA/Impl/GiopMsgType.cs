namespace Dralevik.CORBA.Impl
{
	/// <summary>
	/// GIOP message types as the byte of the message header.
	/// </summary>
	internal static class GiopMsgType
	{
		/// <summary>
		/// This is the value of the GIOP header message-type byte for CloseConnection.
		/// </summary>
		public const byte MsgCloseConnection = 5;
	}
}
