/*
 * Holds one object reference and works out from it how and where to connect. On the client side,
 * an IOR:, corbaloc:, corbaname:, file:, ftp: or http: string is turned into an IOR structure. On
 * the server side, a single IIOP profile is built from the ORB's host, port, GIOP minor and
 * connection type, with a code-set component and optional SSL or CSI/TLS components. Every path
 * ends in initObjRefHdl, which uses parseIOR to pick the IIOP profile and then settles host, port
 * and connection type; setORB must run first because nearly every step reads the ORB's properties.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Dralevik.IIOP;
using Dralevik.SSLIOP;
using Dralevik.CSIIOP;
using Dralevik.CONV_FRAME;
using CDR= Dralevik.CORBA.portable;
using Dralevik.IOP;
using IIOP = Dralevik.IIOP;
namespace Dralevik.CORBA.Impl
{
	internal partial class ObjRefHdl
	{
		private ORBImpl m_oOrb;
		private Dralevik.IOP.IOR m_oIOR;
		private bool            m_bBigEndian;
		/// <summary>
		/// Index into m_oIOR.profiles of the IIOP profile that parseIOR chose; InternetIOPBody, and
		/// every accessor built on it, reads this slot.
		/// </summary>
		private int             m_iIdxProfileBody = 0;
		private ProfileBody_1_1 m_oBody;		
		private bool            m_fBodyRead = false;
		private string          m_strHost;
		private ushort          m_usPort;
		/// <summary>
		/// Stays InterORB for a nil reference or for one that points back at this ORB; otherwise
		/// initObjRefHdl sets TCP, TLS or SSL.
		/// </summary>
		private ConType         m_oConType=ConType.InterORB;

		///<summary>
		/// Called to create IOR from byte[] with Type information (for server)
		///</summary>
		public ObjRefHdl( ORBImpl a_oOrb,string a_strTypeId,byte[] a_oObjKey)
		{
			setORB( a_oOrb ); // to ensure IIOP can be build
			// The server-side IOR carries exactly one IIOP profile, whose bytes are the
			// encapsulation createIIOPStream builds from the ORB's own settings.
			IOR ior             = new IOR();
			ior.type_id         = a_strTypeId;
			ior.profiles        = new TaggedProfile[1];
			ior.profiles[0].tag = (uint)TAG_ISO.TAG_INTERNET_IOP;
			ior.profiles[0].profile_data= createIIOPStream(a_oObjKey).getBuffer().getStream(0);
			initObjRefHdl(ior,a_oOrb);
		}
		
		/// <summary>
		/// Called by both ObjectBaseImpl to create descr. from byte[] (for client)
		/// </summary>
		public ObjRefHdl( string a_strIOR, ORBImpl a_oOrb)
		{
			setORB( a_oOrb ); 
			initObjRefHdl(toIOR(a_strIOR),a_oOrb);
		}

		///
		/// <summary>
		/// Called to create IOR from the CORBA-IOR IDL structure. ie. same as parseIOR.
		/// </summary>
		public ObjRefHdl( Dralevik.IOP.IOR a_oIOR,ORBImpl a_oOrb)
		{
			setORB( a_oOrb ); 
			initObjRefHdl(a_oIOR,a_oOrb);
		}
		
		private void initObjRefHdl(Dralevik.IOP.IOR a_oIOR,ORBImpl a_oOrb)
		{
			m_oIOR=a_oIOR;
			parseIOR(m_oIOR) ;
			// A nil reference keeps the InterORB connection type and leaves host and port as they
			// were.
			if (m_oIOR.profiles == null || m_oIOR.profiles.Length == 0)
				return; // nil reference
			// The defaults come from the selected IIOP profile; security components found next may
			// override them.
			m_oConType          = ConType.TCP;
			m_strHost = InternetIOPBody.host;
			m_usPort  = InternetIOPBody.port; 

			// A TLS component with at least one address takes precedence and supplies both host
			// and port from its first address. Only when it has none does an SSL component with a
			// nonzero port apply, and that replaces only the port and keeps the IIOP host.
			// Example: IIOP h:0 with SSL port 2810 gives SSL to h:2810.
			if (TLS.addresses != null && TLS.addresses.Length > 0)
				{
					m_oConType=ConType.TLS;
					m_strHost = TLS.addresses[0].host_name;
					m_usPort  = TLS.addresses[0].port; 
				}
			else if (SSL.port > 0)
				{
					m_oConType=ConType.SSL;
					m_usPort  = SSL.port; 	
				}
			// Checked last, so a reference to this same ORB is marked InterORB whatever transport
			// was found.
			if(isMyOrbOwner())
			{
				m_oConType = ConType.InterORB;
			}

		}
		public bool isMyOrbOwner()
		{
			// The port is compared as text, so port 2809 matches a configured "2809" but not
			// "02809"; a null host or a port of 0 never matches.
			if (m_strHost != null && 
				m_strHost == m_oOrb.prop.m_strHost && 
				m_usPort != 0 && 
				m_usPort.ToString() == m_oOrb.prop.m_strPort)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		public ConType ConType
		{
			get
			{
				return m_oConType;
			}
		}
		
		private void setORB(ORBImpl a_oOrb)
		{
			m_oOrb = a_oOrb;
			m_bBigEndian = m_oOrb.prop.m_bRunBigEndianess;
		}

		/// <summary>
		/// Working with CORBA IOR IDL structures
		/// </summary>
		public Dralevik.IOP.IOR IOR
		{
			get{ return m_oIOR; }
			// Assigning an IOR reruns profile selection and recomputes host, port and connection
			// type.
			set{initObjRefHdl(value,m_oOrb);}
		}

		/// <summary>
		/// Set the corbaloc/file/http CORBA string.
		/// </summary>
		/// <value>an IOR,corbaloc etc.</value>
		public string IORstr
		{
			set { initObjRefHdl(toIOR(value),m_oOrb);	}
		}
		
		///<summary>
		/// Get the IIOP profile
		///</summary>
		public IIOP.ProfileBody_1_1 InternetIOPBody
		{
			// Decodes the selected profile's bytes again on every access. Precondition: profiles
			// is non-empty, since a nil reference throws IndexOutOfRangeException here.
			get{return parseProfileBodyIIOP(m_oIOR.profiles[m_iIdxProfileBody].profile_data);}
		}

		/// <summary>
		/// Read MultipleComponent IIOP profile
		/// </summary>
		public Dralevik.IOP.TaggedComponent[] MultipleComponents
		{
			get
			{
				// Only the first multiple-components profile is decoded; when there is none, the
				// result is an empty array rather than null.
				for (int i=0;m_oIOR.profiles!=null && i<m_oIOR.profiles.Length;i++)
					if (m_oIOR.profiles[i].tag == (uint)TAG_ISO.TAG_MULTIPLE_COMPONENTS)
						return parseProfileBodyMultipleComponents(m_oIOR.profiles[i].profile_data);
				return new Dralevik.IOP.TaggedComponent[0];
			}
		}

		/// <summary>
		/// Get address of the receiver of this IOR.
		/// </summary>
		public string Host
		{
			get{return m_strHost;}
		}

		public ushort Port
		{
			get{return m_usPort;}
		}

		/// <summary>
		/// Get IIOP TypeId
		/// </summary>
		public string TypeId
		{
			get{return m_oIOR.type_id;}
		}

		/// <summary>
		/// Get IIOP ObjectKey belonging to the url, or the one IIOP built.
		/// </summary>
		public byte[] ObjectKey
		{
			get{return InternetIOPBody.object_key;}
		}
		/// <summary>
		/// Get IIOP GIOP minor 
		/// </summary>
		public byte GIOPMinor
		{
			get{ return InternetIOPBody.iiop_version.minor; }
		}
		/// <summary>
		/// Get IIOP GIOP major 
		/// </summary>
		public byte GIOPMajor
		{
			get{ return InternetIOPBody.iiop_version.major; }
		}


		/// <summary>
		/// Get Null Ref status 
		/// </summary>
		public bool isNull()
		{
			// A missing or empty type id marks a nil reference, whatever the profiles hold.
			if (m_oIOR.type_id == null || m_oIOR.type_id.Length == 0)
				return true;
			if (m_oIOR.type_id.Equals("") &&
				m_oIOR.profiles.Length ==0)
				return true;
			
			return false;
		}

		///<summary>
		/// Get the BigEndian setting 
		///</summary>
		public bool BigEndian
		{
			get
			{
				return m_bBigEndian;
			}
		}
		/// <summary>
		/// Get the SSL profile
		/// </summary>
		public Dralevik.SSLIOP.SSL SSL
		{
			get
			{
				CDRCodecInStream oStream=null;
				// Looks first in the selected IIOP profile's components, then in a
				// multiple-components profile. The fallback SSL(0,0,0) has port 0, which
				// initObjRefHdl treats as no SSL.
				if (getStreamFromComponent(TAG_SSL_SEC_TRANS.value, this.InternetIOPBody.components,out oStream))
				{
					return Dralevik.SSLIOP.SSLHelper.read(oStream);
				}
				else if (getStreamFromComponent(TAG_SSL_SEC_TRANS.value, this.MultipleComponents,out oStream))
				{
					return Dralevik.SSLIOP.SSLHelper.read(oStream);
				}
				else
				{
					//Return null obj
					return new Dralevik.SSLIOP.SSL(0,0,0);
				}
			}
		}

		/// <summary>
		/// Get the TLS profile
		/// </summary>
		public Dralevik.CSIIOP.TLS_SEC_TRANS TLS
		{
			get
			{
				CDRCodecInStream oStream=null;
				// Search order: first a TLS component directly in the IIOP profile, then each
				// mechanism's transport component inside a CSI mechanism list there, then a TLS
				// component in a multiple-components profile. A CSI list without a TLS transport
				// falls through to that last step.
				if (getStreamFromComponent(TAG_TLS_SEC_TRANS.value, this.InternetIOPBody.components,out oStream))
				{
					return Dralevik.CSIIOP.TLS_SEC_TRANSHelper.read(oStream);
				}
				else if (getStreamFromComponent(TAG_CSI_SEC_MECH_LIST.value, this.InternetIOPBody.components,out oStream))
				{
					CompoundSecMechList oList  = CompoundSecMechListHelper.read(oStream);
					for (int i=0;oList.mechanism_list != null && i < oList.mechanism_list.Length;i++)
					{
						if (getStreamFromComponent(TAG_TLS_SEC_TRANS.value, oList.mechanism_list[i].transport_mech,out oStream))
						{
							return Dralevik.CSIIOP.TLS_SEC_TRANSHelper.read(oStream);
						}
					}
				}
				if (getStreamFromComponent(TAG_TLS_SEC_TRANS.value, this.MultipleComponents,out oStream))
				{
					return Dralevik.CSIIOP.TLS_SEC_TRANSHelper.read(oStream);
				}
				else
				{
					//Return null obj
					return new Dralevik.CSIIOP.TLS_SEC_TRANS(0,0,new Dralevik.CSIIOP.TransportAddress[0]);
				}
			}
		}
		/// <summary>
		/// Get the CodeSet profile
		/// </summary>
		public Dralevik.CONV_FRAME.CodeSetComponentInfo CodeSet
		{
			get
			{
				// With code-set negotiation suppressed, the IOR is not consulted. The same
				// ISO8859_1 for char and UTF_16 for wchar pair, with no conversion sets, is also
				// the fallback when no code-set component exists.
				if (m_oOrb.prop.m_bSuppressCodeset)
				{
					return new CodeSetComponentInfo(
						new CodeSetComponent(
						PDUTool.CodeSetId.ISO8859_1,
						null),
						new CodeSetComponent(
						PDUTool.CodeSetId.UTF_16,
						null)
						);
				}
				CDRCodecInStream oStream=null;
				if (getStreamFromComponent(TAG_CODE_SETS.value, this.InternetIOPBody.components,out oStream))
				{
					return CodeSetComponentInfoHelper.read(oStream);
				}
				else if (getStreamFromComponent(TAG_CODE_SETS.value, this.MultipleComponents,out oStream))
				{
					return CodeSetComponentInfoHelper.read(oStream);
				}
				else
				{
					//Return null obj
					return new CodeSetComponentInfo(
						new CodeSetComponent(
						PDUTool.CodeSetId.ISO8859_1,
						null),
						new CodeSetComponent(
						PDUTool.CodeSetId.UTF_16,
						null)
						);
				}
			}
		}
		/// <summary>
		/// Convert from any CORBA References to IOR.
		/// - ior:,IOR:
		/// - corbaloc:
		/// - corbaname:
		/// - file:
		/// - HTTP:
		/// </summary>
		private IOR toIOR(string a_strIOR)
		{
			// Only the IOR: prefix is matched regardless of case; the other prefixes must be
			// lowercase, so an "HTTP:" string falls through to OBJECT_NOT_EXIST.
			if (a_strIOR.StartsWith("IOR:",StringComparison.OrdinalIgnoreCase))			
				StringifiedToIOR(a_strIOR);
			else
				if (a_strIOR.StartsWith("corbaloc:"))			
					CorbaLocToIOR(a_strIOR);
				else
					if (a_strIOR.StartsWith("corbaname:"))			
						CorbaNameToIOR(a_strIOR);
					else
						if (a_strIOR.StartsWith("file:"))			
							m_oIOR=toIOR(readIORFile(a_strIOR));
						else
							if (a_strIOR.StartsWith("ftp:"))			
								m_oIOR=toIOR(readIORWeb(a_strIOR));
							else
								if (a_strIOR.StartsWith("http:"))			
									m_oIOR=toIOR(readIORWeb(a_strIOR));
								else
									throw new Dralevik.CORBA.OBJECT_NOT_EXIST("Invalid IOR:'"+a_strIOR+"'");
			// The result is whatever m_oIOR holds after the branch runs, and it is parsed again
			// before being returned.
			parseIOR(m_oIOR) ;
			return m_oIOR;
		}

		public static string getCosNameFromCorbaName(string a_strUrlCorbaName)
		{
			int index = a_strUrlCorbaName.IndexOf('#');
			if (index < 0)
				throw new Dralevik.CORBA.INV_OBJREF("Missing # in corbaname");

			// Example: "corbaname::h:2809#a/b" yields "a/b".
			return a_strUrlCorbaName.Substring(index+1);
		}

		public static string getCorbaLocFromCorbaName(string a_strUrlCorbaName)
		{
			int index = a_strUrlCorbaName.IndexOf('#');
			if (index < 0)
				throw new Dralevik.CORBA.INV_OBJREF("Missing # in corbaname");

			// Substring(9) starts right after "corbaname" and keeps its colon. Example:
			// "corbaname::h:2809#x" has # at 17, which gives "corbaloc" + "::h:2809" =
			// "corbaloc::h:2809".
			return "corbaloc"+a_strUrlCorbaName.Substring(9,index-9);
		}

		private void CorbaNameToIOR(string a_strUrlCorbaName)
		{
			int index = a_strUrlCorbaName.IndexOf('#');
			if (index < 0)
			{
				throw new Dralevik.CORBA.INV_OBJREF("Missing # in corbaname");
			}
			else
			{
				string strCosName=a_strUrlCorbaName.Substring(index+1); 
				// Only the exact rir form, with nothing between "rir:" and #, maps to the initial
				// NameService reference.
				if (a_strUrlCorbaName.StartsWith("corbaname:rir:#"))
				{
					//corbaname#COSNAME
					//=> insert nameservice loc and resolve corbaloc
					CorbaLocToIOR("corbaloc:rir:/NameService");
				}
				else
				{
					// Substring(10) skips "corbaname:". For "corbaname::h:2809#x" this gives
					// "corbaloc::h:2809", and since it has no slash, "/NameService" is appended.
					// Text that already holds a slash, such as "::h:2809/NS", is kept as it is.
					string strCorbaLoc = "corbaloc:"+a_strUrlCorbaName.Substring(10,index-10);
					if (strCorbaLoc.IndexOf('/') < 0)
					{
						strCorbaLoc=strCorbaLoc+"/NameService";
					}
					CorbaLocToIOR(strCorbaLoc);
				}
			}
		}


		/// <summary>
		/// Parse IIOP structure. Works when called from both server and client.
		/// Must be called before InternetIOPBody is called (ie. byte[] are cached)
		/// </summary>
		/// <param name="a_strIORStringified">String in stringified CORBA IOR format.</param>
		private void StringifiedToIOR(string a_strIORStringified)
		{
		    // Skips the four-character prefix and decodes each pair of hex digits with the high
		    // nibble first, in either letter case. Example: "4f" gives 4*16+15 = 79.
		    int size = (a_strIORStringified.Length - 4) / 2;			
			byte[] oStream = new byte[size];			
			for (int i = 0; i < size; i++)			
			{
				char ch1 = a_strIORStringified[i*2+4];
				char ch2 = a_strIORStringified[i*2+5];
				int  n1  = (ch1 >= 'a') ? (10 + ch1 - 'a' ) :( (ch1 >= 'A') ? (10 + ch1 - 'A') : (ch1 - '0'));
				int  n2  = (ch2 >= 'a') ? (10 + ch2 - 'a') :( (ch2 >= 'A') ? (10 + ch2 - 'A') : (ch2 - '0'));                

				oStream[i] = (byte)(n1 * 16 + n2);
			}
			CDRCodecInStream oIOStream=null;
			try
			{
				oIOStream=new CDRCodecInStream(m_oOrb,true,oStream);
				// The first decoded octet is the encapsulation's byte-order flag: true (1)
				// switches reading to little-endian and false (0) to big-endian.
				if (oIOStream.read_boolean()==true)
					oIOStream.BigEndianess=false;
				else
					oIOStream.BigEndianess=true;

				m_oIOR = Dralevik.IOP.IORHelper.read(oIOStream);			
			}
			catch (System.Exception)
			{
				// Any decoding failure, including a short or garbled string, is reported as
				// INV_OBJREF quoting the input.
				throw new Dralevik.CORBA.INV_OBJREF("Invalid IOR:'"+a_strIORStringified+"'");
			}
		}

		///<summary>
		/// Called at server setup to create what Code Sets to use.
		///</summary>
		private CDRCodecOutStream createCodeSetStream()
		{
			//Write CodeSetComponent
			CodeSetComponentInfo codec=PDUTool.NativeCodeSetComponentInfo;
			CDRCodecOutStream oStream=new CDRCodecOutStream(m_oOrb,m_oOrb.prop.m_bRunBigEndianess);
			// Every component built here is a CDR encapsulation that starts with a byte-order
			// octet, 0 for big-endian and 1 for little-endian, which matches the stream's own
			// order.
			if (m_oOrb.prop.m_bRunBigEndianess == true)
			{
				oStream.write_octet(0);
			}
			else
			{
				oStream.write_octet(1);
			}
			CodeSetComponentInfoHelper.write(oStream,codec);
			return oStream;
		}

		/// <summary>
		/// Called at server setup to create the tcp port needed to connect this server
		/// from the Stub in the IOR.
		/// </summary>
		private CDRCodecOutStream createSSLStream(ushort a_usPort)
		{
			CDRCodecOutStream oStream=new CDRCodecOutStream(m_oOrb,m_oOrb.prop.m_bRunBigEndianess);
			if (m_oOrb.prop.m_bRunBigEndianess == true)
			{
				oStream.write_octet(0);
			}
			else
			{
				oStream.write_octet(1);
			}
			
			ushort us=102; //01100110

			ushort ust=38; //00100110
			// With mutual authentication, EstablishTrustInClient is added to the second options
			// value before both are written with the port.
			if (m_oOrb.prop.m_bMutAuth==true)
			{
				ust = (ushort)(ust + EstablishTrustInClient.value);
			}
			Dralevik.SSLIOP.SSL ssl = new Dralevik.SSLIOP.SSL(us,ust,a_usPort);
			SSLHelper.write(oStream,ssl);
			return oStream;
		}

		///<summary>
		/// Called by Server/POA to pbuild CSI structure.
		///</summary>
		private CDRCodecOutStream createCSIStream(string a_strHost,ushort a_usPort)
		{
			CDRCodecOutStream oStream=new CDRCodecOutStream(m_oOrb,m_oOrb.prop.m_bRunBigEndianess);
			if (m_oOrb.prop.m_bRunBigEndianess == true)
			{
				oStream.write_octet(0);
			}
			else
			{
				oStream.write_octet(1);
			}

			// A single-mechanism list whose transport component is the TLS encapsulation built for
			// this host and port.
			CompoundSecMechList list =new CompoundSecMechList(false,new CompoundSecMech[1]);
			// Add TLS
			list.mechanism_list[0].transport_mech.tag=(uint)TAG_ISO.TAG_TLS_SEC_TRANS;
			list.mechanism_list[0].transport_mech.component_data= createTLSStream(a_strHost,a_usPort).getBuffer().getStream(0);

			CompoundSecMechListHelper.write(oStream,list);
			return oStream;
		}

		/// <summary>
		/// Called by Server/POA while building an IOR for this server.
		/// </summary>
		/// <param name="a_oObjKey">ObjectKey binary array.</param>
		private CDRCodecOutStream createIIOPStream(byte[] a_oObjKey)
		{
			// Convert.ToUInt16 throws for a non-numeric port string or for one above 65535.
			ushort us = System.Convert.ToUInt16(m_oOrb.prop.m_strPort);

			CDRCodecOutStream oStream=new CDRCodecOutStream(m_oOrb,m_oOrb.prop.m_bRunBigEndianess);
			if (m_oOrb.prop.m_bRunBigEndianess == true)
			{
				oStream.write_octet(0);
			}
			else
			{
				oStream.write_octet(1);
			}
  
			// GIOP 1.0 profiles have no component list, so they publish no code-set or security
			// information.
			if (m_oOrb.prop.m_uiGIOPMinor < 1)
				{
				ProfileBody_1_0 body
					= new ProfileBody_1_0(
											new Dralevik.IIOP.Version(1,(byte)m_oOrb.prop.m_uiGIOPMinor)
										,	m_oOrb.prop.m_strHost
										,	us
										,	a_oObjKey
										);
				ProfileBody_1_0Helper.write(oStream,body);
				return oStream;
				}
			TaggedComponent[] components;
			// The match is exact and case-sensitive; any other value yields a plain TCP profile
			// that holds only the code-set component in slot 0.
			switch(m_oOrb.prop.m_strConnectionType)
			{
				case "SSL":
					{
						components = new TaggedComponent[3];
						//Add SSL
						components[1].tag            = (uint)TAG_ISO.TAG_SSL_SEC_TRANS;
						components[1].component_data=createSSLStream(us).getBuffer().getStream(0);
						//Add TLS
						components[2].tag            = (uint)TAG_ISO.TAG_CSI_SEC_MECH_LIST;
						components[2].component_data=createCSIStream(m_oOrb.prop.m_strHost,us).getBuffer().getStream(0);
						// The security components capture the real port first, and then the
						// profile's own port is set to 0, so clients must learn the port from the
						// SSL or TLS component, as initObjRefHdl does. Example: port 2809 with TLS
						// gives a CSI component carrying 2809 and an IIOP port of 0.
						us = 0;
					}
					break;
				case "TLS":
					{
						components = new TaggedComponent[2];
						//Add TLS
						components[1].tag            = (uint)TAG_ISO.TAG_CSI_SEC_MECH_LIST;
						components[1].component_data=createCSIStream(m_oOrb.prop.m_strHost,us).getBuffer().getStream(0);
						us = 0;
					}
					break;
				default: //TCP
					{
						components = new TaggedComponent[1];
					}
					break;
			}
			//Add Code Set
				components[0].tag            = (uint)TAG_ISO.TAG_CODE_SETS;
				components[0].component_data=createCodeSetStream().getBuffer().getStream(0);

			ProfileBody_1_1 newIIOPbody
				= new ProfileBody_1_1(
											new Dralevik.IIOP.Version(1,(byte)m_oOrb.prop.m_uiGIOPMinor)
										,	m_oOrb.prop.m_strHost
										,	us
										,	a_oObjKey
										,	components
										);
			ProfileBody_1_1Helper.write(oStream,newIIOPbody);
			return oStream;
		}
		
		///<summary>
		/// Parse IOR structure on client called both from a Client stub and the server.
		/// Must be called before InternetIOPBody() is called.
		///</summary>
		private void parseIOR(Dralevik.IOP.IOR a_oIOR)
		{
			//Find the highest IIOP Version
			int iMinorVer = -1;
			try
			{
				// Picks the IIOP profile with the highest GIOP minor that does not exceed the
				// ORB's configured minor. Example: profiles with minors 0, 2 and 1, and an ORB
				// minor of 1, select index 2. If none qualifies, m_iIdxProfileBody keeps its
				// previous value, which is 0 for a fresh handle.
				for (int i=0;a_oIOR.profiles != null && i<a_oIOR.profiles.Length;i++)
				{
					switch(a_oIOR.profiles[i].tag)
					{
						case (uint)TAG_ISO.TAG_MULTIPLE_COMPONENTS: //1
							// Multiple-components profiles are decoded here only to log their
							// tags; MultipleComponents reads them again when asked.
							TaggedComponent[] comps= parseProfileBodyMultipleComponents(a_oIOR.profiles[i].profile_data);
							for (int j=0;comps != null && j<comps.Length;j++)
							{
								m_oOrb.Debug.WriteLine(10,"Multiple component with Tag:" + comps[j].tag);
							}
							break; 

						case (uint)TAG_ISO.TAG_INTERNET_IOP: //0
							ProfileBody_1_1 body = parseProfileBodyIIOP(a_oIOR.profiles[i].profile_data);
							if (body.iiop_version.minor > iMinorVer && body.iiop_version.minor <= m_oOrb.prop.m_uiGIOPMinor)
							{
								m_iIdxProfileBody =  i;
								iMinorVer = body.iiop_version.minor;
							}
							for (int j=0;body.components != null && j<body.components.Length;j++)
							{
								m_oOrb.Debug.WriteLine(10,"Body component with Tag:" + body.components[j].tag);
							}
							break;

						default:
							break; 
					}
				}
			}
			catch (System.Exception)
			{
				// Any failure while decoding a profile is replaced by INV_OBJREF, and the original
				// exception is dropped.
				throw new Dralevik.CORBA.INV_OBJREF();
			}
		}

		private TaggedComponent[] parseProfileBodyMultipleComponents(byte[] profile)
		{
			return MultipleComponentProfileHelper.read(new CDRCodecInStream(m_oOrb,profile));
		}

		private bool getStreamFromComponent(uint a_uiTAG,TaggedComponent[] a_oIIOPComponents,out CDRCodecInStream a_oStream) 
		{
			// The first component with the tag wins; a null array gives false and a null stream.
			for (int i=0; a_oIIOPComponents != null && i<a_oIIOPComponents.Length;i++) 
			{
				if (getStreamFromComponent(a_uiTAG,a_oIIOPComponents[i],out a_oStream))
					return true;
			}
			a_oStream=null;
			return false;
		}

		private bool getStreamFromComponent(uint a_uiTAG,TaggedComponent a_oIIOPComponent,out CDRCodecInStream a_oStream) 
		{
			if (a_oIIOPComponent.tag == a_uiTAG)
			{
				// The returned stream covers only this component's data, ready for the matching
				// helper's read.
				a_oStream = new CDRCodecInStream(m_oOrb,a_oIIOPComponent.component_data);
				return true;
			}
			a_oStream=null;
			return false;
		}
		
		/// <summary>
		/// Show IOR in CORBA stringified format.
		/// </summary>
		public string stringify()
		{
			return stringify("");
		}
		
		/// <summary> Convert this IOR into its string representation for storage or
		/// use outside the ORB.
		/// </summary>
		public string stringify(string a_strCorbaName)
		{
			CDRCodecOutStream oStream=new CDRCodecOutStream(m_oOrb,m_oOrb.prop.m_bRunBigEndianess);
			Dralevik.IOP.IORHelper.write(oStream,m_oIOR);
			string strRes;
			// The literal supplies the byte-order octet, 00 or 01, and three zero octets ahead of
			// the hex of what IORHelper wrote; StringifiedToIOR reads that first octet back as the
			// flag.
			if (oStream.BigEndianess == true)
				strRes="IOR:00000000"+hexify(oStream.getBuffer());
			else
				strRes="IOR:01000000"+hexify(oStream.getBuffer());
			return strRes;
		}

		public string hexify( Buffer a_Buf )
		{
			string digits = "0123456789abcdef";
			byte[] data   = a_Buf.getStream();
			int cursor    = a_Buf.WriteCursorPos;
			string result = "";
			// Only bytes before the write cursor are output, each as two lowercase digits with the
			// high nibble first, so 0x4F becomes "4f".
			for (int i = 0; i < cursor; i++)
			{
				result += digits[(data[i] >> 4) & 0x0f];
				result += digits[data[i] & 0x0f];
			}
			return result;
		}

		private string readIORFile(string a_strPath)
		{
			try
			{
				// we take only file:// not file://host/path , so remove given host prefix
				a_strPath = a_strPath.Replace("file:","");
				a_strPath = a_strPath.TrimStart();
				// Backslashes become "//", so a path written with backslashes goes through the
				// same leading-slash handling.
				a_strPath = a_strPath.Replace("\\","//");
				//remove leading  "//"
				if (a_strPath.IndexOf("//")==0)
				{
					a_strPath=a_strPath.Remove(0,2);
				}
				//remove leading "/"
				else if (a_strPath.IndexOf("/")==0 && a_strPath.IndexOf(':')==2)
				{
					a_strPath=a_strPath.Remove(0,1);
				}
				FileInfo oFile = new FileInfo(a_strPath);
				//throw exception if not found
				using StreamReader oSR= oFile.OpenText();
				string strFile = oSR.ReadToEnd();
				oSR.Close();
				return strFile;
			}
			catch (System.Exception)
			{
			}
			// Every failure, including a missing file, ends here as INV_OBJREF naming the path as
			// processed so far.
			throw new Dralevik.CORBA.INV_OBJREF("Can't read URL:" + a_strPath);
		}
		/// <summary>
		/// Read remote IOR from HTTP server
		/// </summary>
		/// <param name="a_strPath">path including http:</param>
		/// <returns>String with IOR</returns>
		private string readIORWeb(string a_strPath)
		{
			try
			{
				WebRequest oHttpRequest = WebRequest.Create(a_strPath);
				WebResponse oHttpResponse = oHttpRequest.GetResponse();

				long lContentLength = oHttpResponse.ContentLength;
				// A missing or zero content length is refused, because the read buffer below is
				// sized from it.
				if (lContentLength <= 0)
				{
					oHttpResponse.Close();
					throw new Dralevik.CORBA.INV_OBJREF("Can't read IOR from "+a_strPath+". Response: "+oHttpResponse.Headers.ToString());
				}
				Stream oHttpMemberStream = oHttpResponse.GetResponseStream();
				string strCharSet = "utf-8";
				// Only HTTP responses report a charset; other responses, and an empty charset,
				// fall back to utf-8.
				if (oHttpResponse is HttpWebResponse)
				{
					strCharSet = ((HttpWebResponse)oHttpResponse).CharacterSet;
					if ("".Equals(strCharSet))
					{
						strCharSet="utf-8";
					}
				}
				Encoding oEncoding=null;
				try
				{
					oEncoding=System.Text.Encoding.GetEncoding(strCharSet);
				}
				catch (System.ArgumentException  e)
				{
					throw new  Dralevik.CORBA.INV_OBJREF(e.ToString()+" for ior: "+a_strPath);
				}


				StreamReader oHttpMemberStreamReader = new StreamReader(oHttpMemberStream, oEncoding);
				// The content length counts bytes but is used as a count of characters; only the
				// characters actually read are kept, so multibyte text just leaves part of the
				// buffer unused.
				char[] acFileContent = new char[lContentLength];
				int iReadDone= oHttpMemberStreamReader.ReadBlock(acFileContent,0,(int)lContentLength);				

				oHttpMemberStreamReader.Close();
				oHttpMemberStream.Close();
				return new string(acFileContent,0,iReadDone);
			}
			catch (WebException e)
			{
				// Only WebException is wrapped here; the INV_OBJREF exceptions thrown above
				// propagate unchanged.
				throw new Dralevik.CORBA.INV_OBJREF("Can't read URL:" + a_strPath+" Exception:"+e.ToString());
			}
		}
	}
}
