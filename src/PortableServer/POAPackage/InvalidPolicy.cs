namespace Dralevik.PortableServer.POAPackage
{
	public sealed class InvalidPolicy : Dralevik.CORBA.UserException
	{
		public short index;
		
		public InvalidPolicy()
		{
		}

		public InvalidPolicy(string p0, short p1) : base(p0)
		{
			index = p1;
		}

		public InvalidPolicy(short p0)
		{
			index = p0;
		}
	}
}
