namespace Dralevik.CORBA.Impl
{
	/// <summary>
	/// GIOP 1.2 TargetAddress dispositions (GIOP::KeyAddr, ProfileAddr, ReferenceAddr).
	/// </summary>
	internal static class GLOBALS
	{
		public const short KeyAdressingMode = 0, ProfileAdressingMode = 1, ReferenceAdressingMode = 2;
	}
}
