using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Threading;
using Dralevik.CORBA.portable;
using Dralevik.CosNaming;


namespace Dralevik.CORBA.Impl
{
	/// <summary>
	/// The ORB: starts the server and client parts from the options, serves the ORB interface.
	/// </summary>
	internal class ORBImpl : ORB
	{
		/// <summary>
		/// The first ORB built in the process; cleared on destroy. Guarded by the type lock.
		/// </summary>
		private static ORBImpl		m_oDefaultOrb		= null;

		public ORBProperties		prop				= null;
		public MCDebug				m_oMCDebug			= null;
		public ICltConMng			CltConMng			= null;
		public ISrvThdPool			SrvThdPool			= null;
		public ILoopback			Loopback			= null;
		public PortableServer.POAImpl RootPOA			= null;
		public Dralevik.PortableServer.POAManagerFactory POAManagerFactory = null;
		/// <summary>
		/// Volatile because run() and other threads read it without the lock that shutdown takes.
		/// </summary>
		public volatile bool		running				= false;

		private ISrvMng				m_oSrvMng			= null;
		private IValueTypeMng		m_oValueTypeMng		= null;
		private PortableServer.CurrentImpl m_oPOACurrent = null;
		/// <summary>
		/// Keys are "MCInt" plus the count at insertion, so they stay unique only while no entry is
		/// removed.
		/// </summary>
		private Hashtable			m_oInternalObjs		= Hashtable.Synchronized(new Hashtable());
		private ManualResetEvent	m_oShutdown			= new ManualResetEvent(false);
		private bool				m_bEmbeddedNSStarted = false;
		private NamingContextExt	m_oEmbeddedNS		= null;

		///
		/// Start sequence: properties, log, options, value types, server threads, loopback, client connections,
		/// server listener, POA manager factory, POA Current, embedded name service.
		///
		internal ORBImpl(string[] a_args, string a_strOrbId, TextWriter a_oDebugStream)
		{
			prop = new ORBProperties();
			prop.m_strOrbIdentifier = a_strOrbId;
			m_oMCDebug = MCDebugFac.create(this);
			// Level 10 is set before the options are read, so option output is logged.
			if (a_oDebugStream != null)
			{
				m_oMCDebug.startup(a_oDebugStream);
				setDebugLevel(10);
			}
			OrbCmdParser oParser = new OrbCmdParser(this);
			oParser.readOptions(a_args);
			oParser.printOptions();
			// From here on getORBImpl returns this ORB if no other is default, even while the
			// remaining steps run.
			lock (typeof(ORBImpl))
			{
				if (m_oDefaultOrb == null)
					m_oDefaultOrb = this;
			}
			m_oValueTypeMng = ValueTypeMngFactory.create(this);
			SrvThdPool = SrvThdPoolFac.createThdPool(this);
			Loopback = LoopbackFac.create(this);
			CltConMng = CltConMngFac.create(this);
			m_oSrvMng = SrvMngFac.create(this);
			POAManagerFactory = new PortableServer.POAManagerFactoryImpl(this);
			m_oPOACurrent = PortableServer.CurrentImpl._Current_init(this);
			// Set only after all managers exist. The embedded name service starts after that.
			running = true;
			if (prop.m_bEmbeddedNameService)
			{
				EmbeddedNS.startup(this);
				m_bEmbeddedNSStarted = true;
			}
			Debug.WriteLine(1, "ORB " + prop.m_strOrbIdentifier + " started on " + prop.m_strHost + ":" + prop.m_strPort);
		}

		public MCDebug Debug
		{
			get { return m_oMCDebug; }
		}

		/// <summary> The process default ORB: the first live one; one without options is made when none exists. </summary>
		public static ORBImpl getORBImpl()
		{
			lock (typeof(ORBImpl))
			{
				if (m_oDefaultOrb != null)
					return m_oDefaultOrb;
			}
			// outside the type lock: the container takes its own lock first, then the new ORB the type lock
			ORBImpl oOrb = (ORBImpl)ORBContainer.init(new string[0], "", null);
			// Another thread may have set the default meanwhile; that ORB wins.
			return m_oDefaultOrb ?? oOrb;
		}

		public Hashtable getConfig()
		{
			return prop.m_hashLocalParam;
		}

		#region POA
		public PortableServer.POAImpl getRootPOA()
		{
			lock (this)
			{
				return (PortableServer.POAImpl)PortableServer.POAImpl.getRootPOA(this);
			}
		}

		public void removeRootPOA()
		{
			RootPOA = null;
		}

		public PortableServer.POAImpl getPoaByObjKey(byte[] a_oObjKey)
		{
			// RootPOA is read once, so a concurrent removeRootPOA cannot null it between the check
			// and the call.
			PortableServer.POAImpl oRoot = RootPOA;
			return oRoot == null ? null : oRoot.getPoaByObjKey(a_oObjKey);
		}

		/// <summary> The POA named in the key ("FullName/-MC-/id"), or its nearest existing ancestor. </summary>
		public PortableServer.POAImpl getBestMatchPOA(byte[] a_oObjKey)
		{
			PortableServer.POAImpl oRoot = RootPOA;
			string strKey = PortableServer.POAImpl.ArrayToString(a_oObjKey);
			// Example: key "RootPOA/a/b/-MC-/7" tries "RootPOA/a/b", then "RootPOA/a", then
			// "RootPOA". With no '/' left the name becomes empty and the loop ends. A key without
			// the marker gives null.
			int iPos = strKey.IndexOf("/-MC-/");
			if (oRoot == null || iPos < 0)
				return null;
			for (string strName = strKey.Substring(0, iPos); strName.Length > 0; strName = strName.Substring(0, Math.Max(strName.LastIndexOf('/'), 0)))
			{
				if (oRoot.RootingTable[strName] != null)
					return (PortableServer.POAImpl)oRoot.RootingTable[strName];
			}
			return null;
		}

		public PortableServer.POAImpl getDefaultPOA()
		{
			PortableServer.POAImpl oRoot = RootPOA;
			if (oRoot == null || prop.m_strDefaultPOA == null || prop.m_strDefaultPOA.Length == 0)
				return null;
			// The configured name is tried as given, then under "RootPOA/".
			object oPoa = oRoot.RootingTable[prop.m_strDefaultPOA];
			if (oPoa == null)
				oPoa = oRoot.RootingTable["RootPOA/" + prop.m_strDefaultPOA];
			return (PortableServer.POAImpl)oPoa;
		}

		public PortableServer.CurrentImpl getPOACurrent()
		{
			return m_oPOACurrent;
		}

		/// <summary> A reference to an object of this ORB. </summary>
		public Dralevik.CORBA.Object getReference(PortableServer.POAImpl a_oPoa, byte[] a_oObjKey, string a_strRepId)
		{
			// The reference names this ORB's host and port with the given key.
			return makeReference(new ObjRefHdl(this, a_strRepId, a_oObjKey));
		}

		private Dralevik.CORBA.Object makeReference(ObjRefHdl a_oHdl)
		{
			// The reference and its delegate point at each other; object_to_string finds the
			// reference through the delegate.
			ObjectReference oRef = new ObjectReference(this, a_oHdl);
			ObjectBaseImpl oImpl = new ObjectBaseImpl();
			oImpl.object_reference(oRef);
			oRef._set_delegate(oImpl);
			return oRef;
		}
		#endregion

		#region internal objects, alias, embedded name service
		public string addInternalObjImpl(ObjectImpl a_oObj)
		{
			lock (m_oInternalObjs)
			{
				string strKey = "MCInt" + m_oInternalObjs.Count;
				m_oInternalObjs[strKey] = a_oObj;
				return strKey;
			}
		}

		public Dralevik.CORBA.Object getInternalObjImpl(string a_strKey)
		{
			Dralevik.CORBA.Object oObj = (Dralevik.CORBA.Object)m_oInternalObjs[a_strKey];
			if (oObj == null)
				throw new OBJECT_NOT_EXIST("Unknown internal object " + a_strKey);
			return oObj;
		}

		public void setAlias(string a_strAlias, string a_strObjKey)
		{
			prop.m_hashObjKeyAlias[a_strAlias] = a_strObjKey;
		}

		public NamingContextExt getEmbeddedNameService()
		{
			string strKey = (string)prop.m_hashObjKeyAlias["NameService"];
			// Needs both the started name service and its "NameService" alias. The reference is
			// built once and cached.
			if (!m_bEmbeddedNSStarted || strKey == null)
				return null;
			if (m_oEmbeddedNS == null)
				m_oEmbeddedNS = NamingContextExtHelper.narrow(makeReference(new ObjRefHdl(this, NamingContextExtHelper.id(), Encoding.Latin1.GetBytes(strKey))));
			return m_oEmbeddedNS;
		}
		#endregion

		#region value types
		public ValueCreator lookup_value_creator(string a_strType)
		{
			return m_oValueTypeMng.lookup_value_creator(a_strType);
		}

		public ValueCreator register_value_default_creator(string a_strType, string a_strAssembly)
		{
			return m_oValueTypeMng.register_value_default_creator(a_strType, a_strAssembly);
		}

		public BoxedValueHelper retrieve_boxed_value_helper(string a_strId)
		{
			return m_oValueTypeMng.retrieve_boxed_value_helper(a_strId);
		}

		public Object get_value_def(string a_strRepId)
		{
			return m_oValueTypeMng.get_value_def(a_strRepId);
		}

		public ValueFactory register_value_factory(string a_strId, ValueFactory a_oFactory)
		{
			return m_oValueTypeMng.register_value_factory(a_strId, a_oFactory);
		}

		public ValueFactory register_value_default_factory(string a_strId, string a_strAssembly)
		{
			return m_oValueTypeMng.register_value_default_factory(a_strId, a_strAssembly);
		}

		public void unregister_value_factory(string a_strId)
		{
			m_oValueTypeMng.unregister_value_factory(a_strId);
		}

		public ValueFactory lookup_value_factory(string a_strId)
		{
			return m_oValueTypeMng.lookup_value_factory(a_strId);
		}
		#endregion

		#region ORB
		public string id()
		{
			return prop.m_strOrbIdentifier;
		}

		public string object_to_string(Object a_oObj)
		{
			if (a_oObj == null)
				return "IOR:00000000000000010000000000000000";
			if (a_oObj is ObjectReference)
				return ((ObjectReference)a_oObj).stringify();
			if (a_oObj is ObjectImpl && ((ObjectImpl)a_oObj)._get_delegate() is ObjectBaseImpl)
				return ((ObjectBaseImpl)((ObjectImpl)a_oObj)._get_delegate()).object_reference().stringify();
			throw new MARSHAL("Cannot stringify a local object");
		}

		public Object string_to_object(string a_strIOR)
		{
			// An IOR without profiles is the nil reference and gives null.
			if (a_strIOR == null || a_strIOR.Length == 0)
				throw new BAD_PARAM("Empty object reference string");
			ObjRefHdl oHdl = new ObjRefHdl(a_strIOR, this);
			if (oHdl.IOR.profiles == null || oHdl.IOR.profiles.Length == 0)
				return null;
			Object oObj = makeReference(oHdl);
			// For corbaname the reference is the naming context, and the unescaped part after '#'
			// is resolved in it. Example: "corbaname:rir:#a%20b" resolves "a b". An empty name
			// returns the context itself.
			if (!a_strIOR.StartsWith("corbaname:"))
				return oObj;
			string strName = Uri.UnescapeDataString(ObjRefHdl.getCosNameFromCorbaName(a_strIOR));
			return strName.Length == 0 ? oObj : NamingContextExtHelper.narrow(oObj).resolve_str(strName);
		}

		public string[] list_initial_services()
		{
			// NameService is listed whenever resolve_initial_references can produce it.
			if (m_bEmbeddedNSStarted || prop.m_strNameServiceRef != null || prop.m_strDefaultInitRef != null)
				return new string[] { "RootPOA", "POACurrent", "NameService" };
			return new string[] { "RootPOA", "POACurrent" };
		}

		public Object resolve_initial_references(string a_strObjectName)
		{
			switch (a_strObjectName)
			{
				case "RootPOA":
					return getRootPOA();
				case "POACurrent":
					return m_oPOACurrent;
				case "NameService":
					if (m_bEmbeddedNSStarted)
						return getEmbeddedNameService();
					if (prop.m_strNameServiceRef != null)
						return string_to_object(prop.m_strNameServiceRef);
					// With neither an embedded service nor a configured reference, NameService
					// falls through to the default initial reference.
					break;
			}
			// Example: "corbaloc::h:2809" and "Foo" give "corbaloc::h:2809/Foo".
			if (prop.m_strDefaultInitRef != null)
				return string_to_object(prop.m_strDefaultInitRef + "/" + a_strObjectName);
			throw new Dralevik.CORBA.ORBPackage.InvalidName(a_strObjectName);
		}

		/// <summary> Blocks until shutdown. </summary>
		public void run()
		{
			// The event is never reset, so after shutdown run returns at once.
			if (running)
				m_oShutdown.WaitOne();
		}

		public void shutdown(bool a_bWaitForCompletion)
		{
			lock (this)
			{
				// Only the first call shuts down.
				if (!running)
					return;
				// Threads named OrbThd serve this ORB's requests, and waiting there would wait for
				// the calling thread itself.
				if (a_bWaitForCompletion && Thread.CurrentThread.Name != null && Thread.CurrentThread.Name.StartsWith("OrbThd"))
					throw new BAD_INV_ORDER("shutdown(true) called in a request of this ORB");
				running = false;
			}
			Debug.WriteLine(1, "ORB shutdown");
			// Order: stop accepting, stop the workers, wait for them if asked, drop client
			// connections, then release run().
			m_oSrvMng.shutdown();
			SrvThdPool.shutdownAll();
			if (a_bWaitForCompletion)
				SrvThdPool.joinAll();
			CltConMng.disconnectAll();
			m_oShutdown.Set();
		}

		public void destroy()
		{
			shutdown(true);
			// requests still running after a shutdown(false) finish and send their replies first
			SrvThdPool.joinAll();
			// The name service and POAs are torn down before the log closes. Default and container
			// entries are removed last.
			if (m_bEmbeddedNSStarted)
				EmbeddedNS.destroy();
			m_bEmbeddedNSStarted = false;
			if (RootPOA != null)
				RootPOA.destroy(true, true);
			Debug.WriteLine(1, "ORB destroyed");
			m_oMCDebug.deinit();
			lock (typeof(ORBImpl))
			{
				if (m_oDefaultOrb == this)
					m_oDefaultOrb = null;
			}
			ORBContainer.remove(this);
		}

		public void set_delegate(object a_oWrapper)
		{
			if (!(a_oWrapper is Dralevik.PortableServer.Servant))
				throw new BAD_PARAM("Not a servant");
			((Dralevik.PortableServer.Servant)a_oWrapper)._set_delegate(new ServantDelegate(this));
		}

		public void initDebug()
		{
			m_oMCDebug.startup();
			// Uses the level from the options, or 10 when none above 0 was given.
			setDebugLevel(prop.m_iDebugLevel > 0 ? prop.m_iDebugLevel : 10);
		}

		public void initDebug(TextWriter a_oStreamWriter)
		{
			m_oMCDebug.startup(a_oStreamWriter);
			setDebugLevel(prop.m_iDebugLevel > 0 ? prop.m_iDebugLevel : 10);
		}

		public void setDebugLevel(int a_iDebugLevel)
		{
			m_oMCDebug.setDebugLevel(a_iDebugLevel);
		}

		public void deinitDebug()
		{
			m_oMCDebug.deinit();
		}
		#endregion

		#region TypeCode and Any factory
		public Any create_any()
		{
			return new AnyImpl(this);
		}

		public TypeCode get_primitive_tc(TCKind a_tcKind)
		{
			// Accepted: kinds up to tk_Principal, tk_string, and tk_longlong through tk_wstring.
			// Anything else throws BAD_PARAM.
			if ((a_tcKind > TCKind.tk_Principal && a_tcKind < TCKind.tk_string) || (a_tcKind > TCKind.tk_string && a_tcKind < TCKind.tk_longlong) || a_tcKind > TCKind.tk_wstring)
				throw new BAD_PARAM("Not a primitive kind: " + a_tcKind);
			// Strings get a new unbounded TypeCode with bound 0.
			if (a_tcKind == TCKind.tk_string || a_tcKind == TCKind.tk_wstring)
				return new TypeCodeImpl(a_tcKind, 0);
			return TypeCodeImpl.get_primitive_tc(a_tcKind);
		}

		public TypeCode create_struct_tc(string a_strId, string a_strName, StructMember[] a_arMembers)
		{
			return new TypeCodeImpl(TCKind.tk_struct, a_strId, a_strName, a_arMembers);
		}

		public TypeCode create_union_tc(string a_strId, string a_strName, TypeCode a_tcDiscriminatorType, UnionMember[] a_arMembers)
		{
			return new TypeCodeImpl(a_strId, a_strName, a_tcDiscriminatorType, a_arMembers);
		}

		public TypeCode create_enum_tc(string a_strId, string a_strName, string[] a_arMembers)
		{
			return new TypeCodeImpl(a_strId, a_strName, a_arMembers);
		}

		public TypeCode create_alias_tc(string a_strId, string a_strName, TypeCode a_tcOriginalType)
		{
			return new TypeCodeImpl(a_strId, a_strName, a_tcOriginalType);
		}

		public TypeCode create_exception_tc(string a_strId, string a_strName, StructMember[] a_arMembers)
		{
			// Null members become an empty list.
			return new TypeCodeImpl(TCKind.tk_except, a_strId, a_strName, a_arMembers == null ? new StructMember[0] : a_arMembers);
		}

		public TypeCode create_interface_tc(string a_strId, string a_strName)
		{
			return new TypeCodeImpl(a_strId, a_strName);
		}

		public TypeCode create_string_tc(int a_iBound)
		{
			return new TypeCodeImpl(TCKind.tk_string, a_iBound);
		}

		public TypeCode create_wstring_tc(int a_iBound)
		{
			return new TypeCodeImpl(TCKind.tk_wstring, a_iBound);
		}

		public TypeCode create_sequence_tc(int a_iBound, TypeCode a_tcElementType)
		{
			return new TypeCodeImpl(TCKind.tk_sequence, a_iBound, a_tcElementType);
		}

		public TypeCode create_recursive_sequence_tc(int a_iBound, int a_iOffset)
		{
			throw new NO_IMPLEMENT("create_recursive_sequence_tc is deprecated: use create_recursive_tc");
		}

		public TypeCode create_array_tc(int a_iLength, TypeCode a_tcElementType)
		{
			return new TypeCodeImpl(TCKind.tk_array, a_iLength, a_tcElementType);
		}

		public TypeCode create_native_tc(string a_strId, string a_strName)
		{
			return new TypeCodeImpl(TCKind.tk_native, a_strId, a_strName);
		}

		public TypeCode create_abstract_interface_tc(string a_strId, string a_strName)
		{
			return new TypeCodeImpl(TCKind.tk_abstract_interface, a_strId, a_strName);
		}

		public TypeCode create_value_tc(string a_strId, string a_strName, short a_sTypeModifier, TypeCode a_tcConcreteBase, ValueMember[] a_arMembers)
		{
			return new TypeCodeImpl(a_strId, a_strName, a_sTypeModifier, a_tcConcreteBase, a_arMembers);
		}

		public TypeCode create_value_box_tc(string a_strId, string a_strName, TypeCode a_tcBoxedType)
		{
			return new TypeCodeImpl(TCKind.tk_value_box, a_strId, a_strName, a_tcBoxedType);
		}

		public TypeCode create_fixed_tc(ushort a_sDigits, short a_sScale)
		{
			return new TypeCodeImpl(a_sDigits, a_sScale);
		}

		public TypeCode create_recursive_tc(string a_strId)
		{
			return new TypeCodeImpl(a_strId);
		}
		#endregion
	}
}
