
/*
 * Describes one stringified IOR by parsing it into an object reference handle and exposing its
 * fields. parseIORString must be called first, since every property except IORString reads the
 * handle, which is null until then. CorbaLoc joins these parts into a corbaloc URL.
 */
namespace Dralevik.Util
{
	internal class IORDescriptionImpl : IORDescription
	{
		private Dralevik.CORBA.Impl.ORBImpl m_oOrb;
		private Dralevik.CORBA.Impl.ObjRefHdl m_oObjRefHdl;
		private string m_strIOR;


		public IORDescriptionImpl( Dralevik.CORBA.Impl.ORBImpl a_oOrb )
		{
			m_oOrb = a_oOrb;
		}


		public void parseIORString(string a_strIORString)
		{
			m_strIOR = a_strIORString;

			m_oObjRefHdl = new Dralevik.CORBA.Impl.ObjRefHdl( a_strIORString, m_oOrb );
		}



		public string TypeId
		{
			get
			{
				return m_oObjRefHdl.TypeId;
			}
		}

		public string HostName
		{
			get
			{
				return m_oObjRefHdl.Host;
			}
		}


		public ushort Port
		{
			get
			{
				return m_oObjRefHdl.Port;
			}
		}

		public int GIOPMajor 
		{
			get
			{
				return m_oObjRefHdl.GIOPMajor;
			}
		}

		public int GIOPMinor
		{
			get
			{
				return m_oObjRefHdl.GIOPMinor;
			}
		}

		public bool BigEndian
		{
			get
			{
				return m_oObjRefHdl.BigEndian;
			}
		}

		public Dralevik.CONV_FRAME.CodeSetComponentInfo CodeSet
		{
			get
			{
				return m_oObjRefHdl.CodeSet;
			}
		}

		public Dralevik.IOP.IOR IOR
		{
			get
			{
				return m_oObjRefHdl.IOR;
			}
		}

		/// <summary>
		/// retrieve the string name for the code set
		/// </summary>
		public string CodeSetToString( uint a_iCodeSet )
		{
			return Dralevik.CORBA.Impl.CDRCodecInStream.CodeSetToString( a_iCodeSet );
		}

		public string CorbaLoc
		{
			get
			{
				// E.g. GIOP 1.2, host h and port 900 give corbaloc:iiop:1.2@h:900/ followed by the
				// object key as text.
				return "corbaloc:iiop:" + GIOPMajor + "." + GIOPMinor + 
				"@" + HostName + ":" +
					m_oObjRefHdl.Port + "/" +

					Dralevik.CORBA.Impl.CorbaLoc.parseKeyFromByte( m_oObjRefHdl.ObjectKey );

			}
		}

		public string IORString
		{
			get
			{
				return m_strIOR;
			}
		}
	}
}
