namespace Dralevik.CORBA.Impl
{
	/// <summary>
	/// GIOP 1.2 TargetAddress dispositions (GIOP::KeyAddr, ProfileAddr, ReferenceAddr).
	/// </summary>
	internal static class GLOBALS
	{
		/// <summary>
		/// These values are GIOP 1.2 TargetAddress discriminators on the wire; renumbering them
		/// breaks interoperability.
		/// </summary>
		public const short KeyAddressingMode = 0, ProfileAddressingMode = 1, ReferenceAddressingMode = 2;
	}
}
