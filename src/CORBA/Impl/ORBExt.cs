/*
 * Offers static entry points that forward to the ORB implementation. init goes through
 * ORBContainer, and every other method casts the given ORB to ORBImpl and calls the matching
 * method on it, so an ORB of any other type throws InvalidCastException.
 */
using System;
using System.Collections;
using System.IO;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using Dralevik.CORBA.Impl;
using Dralevik.CosNaming;

namespace Dralevik.CORBA.Impl
{
	/// <summary>
	/// Summary description for ORBExt.
	/// </summary>
	public class ORBExt
	{
		
		public static ORB init(String[] args, String strOrbIdentifier, TextWriter debugStream	)
		{
			return ORBContainer.init(args,strOrbIdentifier,debugStream);
		}

		public static ORB getORBImpl()
		{
			return ORBImpl.getORBImpl();
		}

	    public static Hashtable getConfig(ORB a_oORB)
		{
			return ((ORBImpl)a_oORB).getConfig();
		}

		public static void setAlias(ORB a_oORB, String a_strAlias,String a_strObjKey)
		{
			((ORBImpl)a_oORB).setAlias(a_strAlias, a_strObjKey);
		}

		public static NamingContextExt getEmbeddedNameService(ORB a_oORB)
		{
			return ((ORBImpl)a_oORB).getEmbeddedNameService();
		}

		public static ValueCreator lookup_value_creator(ORB a_oORB, String a_strId)
		{
			return ((ORBImpl)a_oORB).lookup_value_creator(a_strId);
		}
	}
}
