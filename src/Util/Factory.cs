/*
 * Builds a utility object bound to the ORB by name, either IORDescription or Debug; any other name
 * throws ApplicationException.
 */
using System;

namespace Dralevik.Util
{
	public class Factory
	{
		public static Object createUtil( Dralevik.CORBA.ORB a_oOrb, string a_strName ) 
		{
			switch (a_strName)
			{
				case "IORDescription":
					return new IORDescriptionImpl( (Dralevik.CORBA.Impl.ORBImpl)a_oOrb );

				case "Debug":
					return new DebugImpl( (Dralevik.CORBA.Impl.ORBImpl)a_oOrb ); 

			}
			throw new System.ApplicationException( "Unknown Util" );
		}
	}
}
