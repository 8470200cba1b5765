/*
 * Holds one parsed object reference on the client side. It wraps an ObjRefHdl, built from an IOR
 * string or passed in, and exposes its type id, host, port, object key, GIOP version, code sets
 * and SSL/TLS components. The public constructors take the char and wide char code sets from a
 * CltConInterORB built on the reference's code set component, and put the type id into the first
 * slot of ids. Connection starts null; ObjectBaseImpl reads it to decide whether to connect before
 * calling. The finalizer disconnects through the ORB's connection manager. printIOR dumps the
 * reference to the console.
 */
namespace Dralevik.CORBA.Impl
{
	//<summary>
	// ObjectReference includes all methods which are needed
	// to handle with the IOR and connection.
	// This is the envoriment for the ObjectKey.
	// delivered by ObjRefHdl
	//</summary>
	using System;
	using System.Diagnostics;
	using Dralevik.IOP;
	using Dralevik.IIOP;
	using Dralevik.CORBA.portable;
	using Dralevik.CORBA;
	using Dralevik.CONV_FRAME;
	using Dralevik.GIOP;
	using Dralevik.CSIIOP;

	internal class ObjectReference : ObjectImpl
	{
		/// <summary>
		/// Slot 0 is overwritten with the type id by the constructor, and slot 1 keeps the base
		/// Object id. _ids returns this array itself, not a copy.
		/// </summary>
		private string[]	ids = {"" , "IDL:omg.org/CORBA/Object:1.0"};
		public string	m_strTypeId;
		/// <summary>
		/// Stays null until the Connection setter stores a connection.
		/// </summary>
		private CltCon	m_Connection=null;
		/// <summary>
		/// Defaults to 0; this class only stores it for readers of AddressingMode.
		/// </summary>
		private short	m_sAddressingMode = 0;
		/// <summary>
		/// Both code set ids stay 0 only if the private constructor is used alone; the public path
		/// always sets them.
		/// </summary>
		protected uint	m_uiCharCodeSetId = 0;
		protected uint	m_uiWcharCodeSetId = 0;
		public uint CharCodeSet
		{
			get { return(m_uiCharCodeSetId); }
		}

		public uint WcharCodeSet
		{
			get { return(m_uiWcharCodeSetId); }
		}

		private ORBImpl		m_oOrb;

		private ObjRefHdl	m_oObjRefHdl;

		/// <summary>
		/// Parses the IOR string into an ObjRefHdl, then continues in the handle constructor.
		/// </summary>
		public ObjectReference(ORBImpl a_oOrb, string a_strIOR) : this(a_oOrb, new ObjRefHdl(a_strIOR, a_oOrb))
		{
		}

		/// <summary>
		/// Chaining to the private constructor sets m_oOrb first, which the code set lookup below
		/// needs.
		/// </summary>
		public ObjectReference(ORBImpl a_oOrb, ObjRefHdl a_oObjRefHdl)
			: this(a_oOrb)
		{
			m_oObjRefHdl = a_oObjRefHdl;
			// This connection object is used only to work out the code sets and is not kept.
			CltCon clt = new CltConInterORB(m_oOrb, CodeSetComponentInfo);
			m_uiCharCodeSetId = clt.CharCodeSet;
			m_uiWcharCodeSetId = clt.WcharCodeSet;
			m_strTypeId=m_oObjRefHdl.TypeId;
			// Makes the first _ids entry the reference's own type id.
			ids[0]=m_strTypeId;
		}

		private ObjectReference(ORBImpl a_oOrb)
		{
			m_oOrb = a_oOrb;
		}

		public ORBImpl getOrb()
		{
			return m_oOrb;
		}

		/// <summary>
		/// Each step has its own try, so an exception in logging or disconnect does not stop the
		/// fields from being cleared. The fields are cleared only after disconnect, because
		/// disconnect is given this object.
		/// </summary>
		~ObjectReference()
		{
			try
			{
				m_oOrb.Debug.WriteLine(10, "~ObjectReference: Destroy Object reference", "ConType:" + m_oObjRefHdl.ConType + " Host:" + m_oObjRefHdl.Host + " Port:" + m_oObjRefHdl.Port + " ID:" + m_oObjRefHdl.TypeId);
			}
			catch (Exception)
			{
			}
			try
			{
				m_oOrb.CltConMng.disconnect(this);
			}
			catch (Exception)
			{
			}
			m_Connection = null;
			m_oObjRefHdl = null;
			m_oOrb = null;
			try
			{
				_set_delegate(null);
			}
			catch (Exception)
			{
			}
		}

		public Dralevik.SSLIOP.SSL SSL
		{
			get
			{
				return m_oObjRefHdl.SSL;
			}
		}

		public Dralevik.CSIIOP.TLS_SEC_TRANS TLS
		{
			get
			{
				return m_oObjRefHdl.TLS;
			}
		}

		public bool BigEndian
		{
			get
			{
				return m_oObjRefHdl.BigEndian;
			}
		}

		public byte GIOPMinor
		{
			get
			{
				return m_oObjRefHdl.GIOPMinor;
			}
		}

		/// <summary>
		/// Returns the same key as getObjKey; ObjectBaseImpl uses this one for its address key.
		/// </summary>
		public byte[] get_OBJKEY()
		{
			return m_oObjRefHdl.ObjectKey;
		}

		public string stringify()
		{
			return m_oObjRefHdl.stringify();
		}

		public override string[] _ids()
		{
			return ids;
		}

		public string HostName
		{
			get
			{
				return m_oObjRefHdl.Host;
			}
		}

		public string Port
		{
			get
			{
				// Returned as text because the delegate joins it into its host:port/key string.
				return m_oObjRefHdl.Port.ToString();
			}
		}

		public CltCon Connection
		{
			get
			{
				return m_Connection;
			}
			set
			{
				m_Connection=value;
			}
		}

		public CodeSetComponentInfo CodeSetComponentInfo
		{
			get
			{
				return m_oObjRefHdl.CodeSet;
			}
		}

		public byte[] getObjKey()
		{
			return m_oObjRefHdl.ObjectKey;
		}

		public bool isMyOrbOwner()
		{
			return m_oObjRefHdl.isMyOrbOwner();
		}

		public IOR IOR
		{
			get
			{
				return m_oObjRefHdl.IOR;
			}
		}

		public short AddressingMode
		{
			get
			{
				return m_sAddressingMode;
			}
			set
			{
				m_sAddressingMode= value;
			}
		}

		public ObjRefHdl ObjRefHdl
		{
			get
			{
				return m_oObjRefHdl;
			}
		}

		public ProfileBody_1_1 ProfileBody
		{
			get
			{
				return m_oObjRefHdl.InternetIOPBody;
			}
		}

		public ConType ConType
		{
			get
			{
				return m_oObjRefHdl.ConType;
			}
		}

		public ORBImpl ORB
		{
			get
			{
				return m_oOrb;
			}
		}

		public void printIOR()
		{
			String s;
			byte[] objectkey;

			Console.WriteLine("-- IOR Ananlyse--");
			Console.WriteLine("\tTypeId:{0}", m_oObjRefHdl.TypeId);
			// This profile line is fixed text and is printed whatever the IOR holds.
			Console.WriteLine("\tProfile ID:0 - TAG_INTERNET_IOP");
			Console.WriteLine("\tVersion Max:{0}", m_oObjRefHdl.GIOPMajor);
			Console.WriteLine("\tVersion Min:{0}", m_oObjRefHdl.GIOPMinor);
			Console.WriteLine("\tHost:{0}", m_oObjRefHdl.Host);
			Console.WriteLine("\tPort:{0}", m_oObjRefHdl.Port);
			s = CorbaLoc.parseKeyFromByte(m_oObjRefHdl.ObjectKey);
			Console.WriteLine("\tObjektkey-URL:{0}", s);
			Console.WriteLine("\tObjektkey:");
			Console.Write("\t\t");
			objectkey = m_oObjRefHdl.ObjectKey;
			// Prints each key byte in hex without padding and starts a new line after every 10
			// bytes; a 23-byte key prints rows of 10, 10 and 3.
			for (int i=0;objectkey != null && i < objectkey.Length; i++)
			{
				Console.Write("{0:x} ", objectkey[i]);
				if ((i+1)%10 == 0)
				{
					Console.Write("\n\t\t");
				}
			}
			// The SSL section appears only for a non-zero SSL port; SSL itself must be non-null.
			if (m_oObjRefHdl.SSL.port != 0)
			{
				Console.WriteLine("TAG_SSL_SEC_TANS\n");
				Console.WriteLine("\tPort:{0}", m_oObjRefHdl.SSL.port.ToString());

				s= "";
				// Each flag is tested separately, so a mask with several bits lists every matching
				// name. The same ten flags are used again for target_requires.
				if ((m_oObjRefHdl.SSL.target_supports & NoProtection.value) != 0)
				{
					s += " NoProtection";
				}
				if ((m_oObjRefHdl.SSL.target_supports & Integrity.value) != 0)
				{
					s += " Integrity";
				}
				if ((m_oObjRefHdl.SSL.target_supports & Confidentiality.value) != 0)
				{
					s += " Confidentiality";
				}
				if ((m_oObjRefHdl.SSL.target_supports & DetectReplay.value) != 0)
				{
					s += " DetectReplay";
				}
				if ((m_oObjRefHdl.SSL.target_supports & DetectMisordering.value) != 0)
				{
					s += " DetectMisordering";
				}
				if ((m_oObjRefHdl.SSL.target_supports & EstablishTrustInClient.value) != 0)
				{
					s += " EstablishTrustInClient";
				}
				if ((m_oObjRefHdl.SSL.target_supports & EstablishTrustInTarget.value) != 0)
				{
					s += " EstablishTrustInTarget";
				}	
				if ((m_oObjRefHdl.SSL.target_supports & NoDelegation.value) != 0)
				{
					s += " NoDelegation";
				}
				if ((m_oObjRefHdl.SSL.target_supports & SimpleDelegation.value) != 0)
				{
					s += " SimpleDelegation";
				}
				if ((m_oObjRefHdl.SSL.target_supports & CompositeDelegation.value) != 0)
				{
					s += " CompositeDelegation";
				}		
				Console.WriteLine("\ttarget_supports: {0}", s);

				s= "";
				if ((m_oObjRefHdl.SSL.target_requires & NoProtection.value) != 0)
				{
					s += " NoProtection";
				}
				if ((m_oObjRefHdl.SSL.target_requires & Integrity.value) != 0)
				{
					s += " Integrity";
				}
				if ((m_oObjRefHdl.SSL.target_requires & Confidentiality.value) != 0)
				{
					s += " Confidentiality";
				}
				if ((m_oObjRefHdl.SSL.target_requires & DetectReplay.value) != 0)
				{
					s += " DetectReplay";
				}
				if ((m_oObjRefHdl.SSL.target_requires & DetectMisordering.value) != 0)
				{
					s += " DetectMisordering";
				}
				if ((m_oObjRefHdl.SSL.target_requires & EstablishTrustInClient.value) != 0)
				{
					s += " EstablishTrustInClient";
				}
				if ((m_oObjRefHdl.SSL.target_requires & EstablishTrustInTarget.value) != 0)
				{
					s += " EstablishTrustInTarget";
				}	
				if ((m_oObjRefHdl.SSL.target_requires & NoDelegation.value) != 0)
				{
					s += " NoDelegation";
				}
				if ((m_oObjRefHdl.SSL.target_requires & SimpleDelegation.value) != 0)
				{
					s += " SimpleDelegation";
				}
				if ((m_oObjRefHdl.SSL.target_requires & CompositeDelegation.value) != 0)
				{
					s += " CompositeDelegation";
				}		
				Console.WriteLine("\ttarget_requires: {0}", s);
			}
			Console.Write("\n");
		}
	}
}
