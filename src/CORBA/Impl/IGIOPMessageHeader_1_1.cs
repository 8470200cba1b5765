namespace Dralevik.CORBA.Impl
{
	/// <summary>
	/// Offsets in the GIOP 1.1 message header.
	/// </summary>
	internal interface IGIOPMessageHeader_1_1
	{
		/// <summary>
		/// Offset 7 follows the 4-byte magic, 2-byte version and 1-byte flags.
		/// </summary>
		const int IDX_OF_MSGTYPE = 7;
	}
}
