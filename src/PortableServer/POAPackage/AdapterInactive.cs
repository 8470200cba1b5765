namespace Dralevik.PortableServer.POAPackage
{
	public sealed class AdapterInactive : Dralevik.CORBA.UserException
	{
		public AdapterInactive()
		{
		}

		public AdapterInactive(string p0) : base(p0)
		{
		}
	}
}
