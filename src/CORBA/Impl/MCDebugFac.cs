using Dralevik.CORBA.Impl;


namespace Dralevik.CORBA.Impl
{
	/// <summary>
	/// Summary description for MCDebugFac.
	/// </summary>
	internal class MCDebugFac
	{
		/// <summary>
		/// Returns a new MCDebug on every call; no instance is shared.
		/// </summary>
		static public MCDebug create(ORBImpl a_oOrb)
		{
			return new MCDebug(a_oOrb);
		}
	}
}
