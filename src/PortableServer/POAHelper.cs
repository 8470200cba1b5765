/*
 * Narrows a CORBA object to POA by a local cast only. Null yields null, and an object that is not
 * a POA throws BAD_PARAM.
 */
using Dralevik.CORBA.portable;
using _ORB = Dralevik.CORBA.ORB;

namespace Dralevik.PortableServer
{
	public class POAHelper
	{
		private static string  _id = "IDL:PortableServer/POA:1.0";
		
		public static string id()
		{
			return _id;
		}
		
		public static POA narrow(Dralevik.CORBA.Object obj)
		{
			if (obj == null)
			{
				return null;
			}
			
			try
			{
				return (POA) obj;
			}
			catch (System.InvalidCastException)
			{/*  wrong type, let it drop through */}
			
			throw new Dralevik.CORBA.BAD_PARAM("Narrow failed");
		}	
	}
}
