namespace Dralevik.PortableServer.POAPackage
{
	public sealed class ObjectAlreadyActive : Dralevik.CORBA.UserException
	{
		public ObjectAlreadyActive()
		{
		}

		public ObjectAlreadyActive(string p0) : base(p0)
		{
		}
	}
}
