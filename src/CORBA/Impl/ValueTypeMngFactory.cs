/*
 * Resolves CORBA value type support objects at run time: factories and creators that callers
 * register, default ones built by reflection from naming conventions, and boxed value helpers.
 * Each kind is cached in its own synchronized table per manager. Reflection goes through the
 * static GetType, which scans a process-wide assembly list and caches hits and misses alike, so
 * register_assembly clears that cache. RepIdConverter turns repository ids into class names for
 * these lookups. ValueArrayHelper marshals .NET arrays as boxed value arrays whose ids start with
 * RMI:[, builds their TypeCodes, and reads and writes the elements one by one.
 */
using System;
using System.Collections ;
using System.Reflection ;

namespace Dralevik.CORBA.Impl  
{
	/// <summary>
	/// Each call builds a new manager with empty per-manager tables, while the assembly list and
	/// type cache stay static and shared.
	/// </summary>
	internal class ValueTypeMngFactory
	{
		public static IValueTypeMng create( Dralevik.CORBA.Impl.ORBImpl a_oOrb )
		{
			return new Dralevik.CORBA.Impl.ValueTypeMng( a_oOrb );
		}
	}

	internal class ValueTypeMng : IValueTypeMng
	{
		public ValueTypeMng( Dralevik.CORBA.Impl.ORBImpl a_oOrb )
		{
			m_oOrb =  a_oOrb;

			// Explicit registrations and default entries are kept in separate tables so lookups
			// can prefer the explicit ones; compound check-then-add steps also lock the table they
			// touch.
			m_oValueFactories = Hashtable.Synchronized (new Hashtable ());
			m_oValueDefaultFactories = Hashtable.Synchronized (new Hashtable ());
			m_oValueCreators = Hashtable.Synchronized(new Hashtable());
			m_oValueDefaultCreators = Hashtable.Synchronized( new Hashtable() );
			m_oBoxedValueHelpers = Hashtable.Synchronized (new Hashtable ());
			// A file that is missing or fails to load is skipped silently, and each of these calls
			// clears the type cache.
			register_assembly("JavaBuiltinTypes.dll") ;
			register_assembly("JavaBuiltinTypesCF.dll") ;
			register_assembly("JavaBuiltinTypesSP.dll") ;
			m_oAssemblies.Add (Assembly.GetExecutingAssembly());

			// Assemblies already loaded in the application domain join the search list, except
			// those whose full name starts with mscorlib or System, and duplicates are skipped.
			Assembly[] arAssemblies = AppDomain.CurrentDomain.GetAssemblies();
			for (int i =0; i < arAssemblies.Length; i++) 
			{
				Assembly oAssembly = arAssemblies[i];
				if (!oAssembly.FullName.StartsWith("mscorlib")&&
					!oAssembly.FullName.StartsWith("System")&&
					!m_oAssemblies.Contains(oAssembly))			
					m_oAssemblies.Add (oAssembly);
			}
		}

		public Object get_value_def(string repid)
		{
			throw new Dralevik.CORBA.NO_IMPLEMENT();
		}

		/// <summary>
		/// The first factory registered under an id wins: a later call with the same id leaves the
		/// table unchanged but still returns the factory it was given.
		/// </summary>
		public Dralevik.CORBA.portable.ValueFactory register_value_factory(string a_strId,Dralevik.CORBA.portable.ValueFactory oFactory)
		{
			lock (m_oValueFactories)
			{
				if(!m_oValueFactories.ContainsKey (a_strId))
				{
					m_oValueFactories.Add(a_strId,oFactory);
				}
			}
			return oFactory;
		}

		public void unregister_value_factory(string a_strId )
		{
			lock (m_oValueFactories)
			{
				m_oValueFactories.Remove (a_strId);
			}
		}

		/// <summary>
		/// The type name is the id's class name plus DefaultFactory, e.g. IDL:m1/tn:1.0 gives
		/// m1.tnDefaultFactory, searched in every listed assembly or only in those whose full name
		/// starts with a_strAssembly. The result is cached even when it is null, so
		/// lookup_value_factory then returns null for that id without searching again.
		/// </summary>
		public Dralevik.CORBA.portable.ValueFactory register_value_default_factory(string a_strId,string a_strAssembly) 
		{
			Dralevik.CORBA.portable.ValueFactory oFactory = null;
			string s_type =  RepIdConverter.RepIdToClassName(a_strId)+"DefaultFactory" ;

			if (a_strAssembly == null)
			{
				oFactory = (Dralevik.CORBA.portable.ValueFactory)CreateInstance(s_type) ;
			}
			else
			{
				oFactory = (Dralevik.CORBA.portable.ValueFactory)CreateInstance(a_strAssembly,s_type) ;
			}

			lock(m_oValueDefaultFactories)
			{
				if (!m_oValueDefaultFactories.ContainsKey(a_strId))
				{
					m_oValueDefaultFactories.Add(a_strId,oFactory);
				}
			}
			return oFactory;
		}

		/// <summary>
		/// Explicit factories come first. For ids starting with IDL: or RMI:, it falls back to the
		/// cached default or asks the ORB to register one, and any exception on that path comes
		/// back as MARSHAL. Other prefixes and a null default give null.
		/// </summary>
		public Dralevik.CORBA.portable.ValueFactory lookup_value_factory(string a_strId)
		{
			if (m_oValueFactories.ContainsKey (a_strId))
				return ((Dralevik.CORBA.portable.ValueFactory  ) m_oValueFactories[a_strId]);

			if ((a_strId.StartsWith ("IDL:")) || (a_strId.StartsWith ("RMI:")))
			{              
				try
				{
					Dralevik.CORBA.portable.ValueFactory oFactory = null;

					if (m_oValueDefaultFactories.ContainsKey(a_strId))
					{
						oFactory = (Dralevik.CORBA.portable.ValueFactory) m_oValueDefaultFactories[a_strId];
					}
					else
					{
						oFactory = m_oOrb.register_value_default_factory(a_strId,null);
					}

					if (oFactory != null)
					{
						return oFactory ;
					}
				}
				catch(Exception e)   
				{
					throw (new Dralevik.CORBA.MARSHAL ("No factory: "+e.ToString()));
				}
			}
			return null;          
		}

		/// <summary>
		/// Keyed by a .NET type name rather than a repository id; as with factories, the first
		/// creator registered for a name wins.
		/// </summary>
		public Dralevik.CORBA.portable.ValueCreator register_value_creator(String a_str_type,Dralevik.CORBA.portable.ValueCreator oCreator)
		{
			lock (m_oValueCreators)
			{
				if (!m_oValueCreators.ContainsKey(a_str_type))
				{
					m_oValueCreators.Add(a_str_type,oCreator);
				}
			}
			return oCreator;
		}

		public void unregister_value_creator(String a_str_type)
		{
			lock (m_oValueCreators)
			{
				m_oValueCreators.Remove(a_str_type);
			}
		}

		/// <summary>
		/// Without an assembly, only the last dotted part is kept and looked for under
		/// Dralevik.System_Default_Creators, e.g. System.Int32 becomes
		/// Dralevik.System_Default_Creators.Int32DefaultCreator. With an assembly, the full name
		/// plus DefaultCreator is searched there. The cache key is the name without the suffix, and
		/// a null result is cached too.
		/// </summary>
		public Dralevik.CORBA.portable.ValueCreator register_value_default_creator(String a_s_type,String a_s_assembly) 
		{
			Dralevik.CORBA.portable.ValueCreator oCreator = null;
			string s_type = a_s_type + "DefaultCreator" ;

			if (a_s_assembly == null)
			{
				int iLastIndexOf = s_type.LastIndexOf('.');
				int iStart = iLastIndexOf+1;
				int iCount = s_type.Length-iStart;
				string strEndOfType = s_type.Substring(iStart,iCount);
				s_type = "Dralevik.System_Default_Creators."+strEndOfType;
				oCreator = (Dralevik.CORBA.portable.ValueCreator)CreateInstance(s_type) ;
			}
			else
			{
				oCreator = (Dralevik.CORBA.portable.ValueCreator)CreateInstance(a_s_assembly,s_type) ;
			}

			lock(m_oValueDefaultCreators)
			{
				if (!m_oValueDefaultCreators.ContainsKey (a_s_type))
				{
					m_oValueDefaultCreators.Add(a_s_type,oCreator);
				}
			}
			return oCreator;
		}

		/// <summary>
		/// Same order as lookup_value_factory, but applied to every type name, with no prefix check
		/// and no wrapping of exceptions.
		/// </summary>
		public Dralevik.CORBA.portable.ValueCreator lookup_value_creator(String a_str_type)
		{
			if (m_oValueCreators.ContainsKey(a_str_type))
			{				
				return (Dralevik.CORBA.portable.ValueCreator) m_oValueCreators[a_str_type];
			}
			else
			{
				Dralevik.CORBA.portable.ValueCreator oCreator = null;
				
				if (m_oValueDefaultCreators.ContainsKey(a_str_type))
				{
					oCreator = (Dralevik.CORBA.portable.ValueCreator)m_oValueDefaultCreators[a_str_type]; 
				}
				else
				{
					oCreator = m_oOrb.register_value_default_creator(a_str_type,null);
				}

				if (oCreator != null)
				{
					return oCreator ;
				}
			}          
			return null;
		}
		
		/// <summary>
		/// Array ids starting with RMI:[ always get a ValueArrayHelper. Any other id maps to its
		/// class name plus Helper, with omg.org. and org.omg. removed wherever they occur. That
		/// instance is cached and returned only if it is a BoxedValueHelper; otherwise the result
		/// is null and nothing is cached.
		/// </summary>
		public Dralevik.CORBA.portable.BoxedValueHelper retrieve_boxed_value_helper(String a_str_id)
		{
			object helper = null;

			if (m_oBoxedValueHelpers.ContainsKey(a_str_id))
			{
				helper = m_oBoxedValueHelpers[a_str_id];
				return (Dralevik.CORBA.portable.BoxedValueHelper)helper;
			}

			if (a_str_id.StartsWith("RMI:["))
			{
				// Built before taking the lock, so two threads may each build one; only the first
				// is stored, but each caller returns its own.
				helper= new ValueArrayHelper(a_str_id);

				lock(m_oBoxedValueHelpers)
				{
					if (!m_oBoxedValueHelpers.ContainsKey(a_str_id))
					{
						m_oBoxedValueHelpers.Add(a_str_id,helper);
					}
				}
				return (Dralevik.CORBA.portable.BoxedValueHelper)helper;
			}

			string s_type =  RepIdConverter.RepIdToClassName(a_str_id)+"Helper" ;
			
			s_type= s_type.Replace("omg.org.","") ;
			s_type= s_type.Replace("org.omg.","") ;

			helper = CreateInstance(s_type);

			if ((helper != null) && (helper is Dralevik.CORBA.portable.BoxedValueHelper))
			{
				lock(m_oBoxedValueHelpers)
				{
					if (!m_oBoxedValueHelpers.ContainsKey(a_str_id))
					{
						m_oBoxedValueHelpers.Add(a_str_id,helper);
					}
				}
				return (Dralevik.CORBA.portable.BoxedValueHelper)helper;
			}
			return null;
		}

		/// <summary>
		/// Resolves the name by the suffix search of GetType and creates an instance through the
		/// type's assembly by full name, which needs a public parameterless constructor. A type
		/// that is not found, or whose creation throws, yields null.
		/// </summary>
		public static object CreateInstance(string strName)
		{
			System.Type oType = GetType(strName);
			if (oType != null)
			{
				try
				{
					return oType.Assembly.CreateInstance(oType.FullName);
				}
				catch{};
			}
			return null;
		}


		/// <summary>
		/// Same as the one-argument form, with the search limited to assemblies whose full name
		/// starts with strAssembly.
		/// </summary>
		public static object CreateInstance(string strAssembly, string strName)
		{
			System.Type oType = GetType(strAssembly, strName);
			if (oType != null)
			{
				try
				{
					return oType.Assembly.CreateInstance(oType.FullName);
				}
				catch{};
			}
			return null;
		}


		/// <summary>
		/// The cache is cleared even when loading fails, so names cached as misses are searched
		/// again on the next lookup.
		/// </summary>
		public static void register_assembly( string strAssembly)
		{
			try
			{
				Assembly oAssembly = Assembly.LoadFrom( strAssembly );
				if (!m_oAssemblies.Contains(oAssembly))
					m_oAssemblies.Add( oAssembly );
			}
			catch {};
			lock(m_oTypeHash)
			{
				m_oTypeHash.Clear();
			}
		}

		public static System.Type GetType(string strName)
		{
			return GetType(null, strName);
		}

		/// <summary>
		/// A cached entry, including null for an earlier miss, is returned at once, so a miss stays
		/// a miss until register_assembly clears the cache. With a null strAssembly the key is just
		/// a colon followed by the name.
		/// </summary>
		public static System.Type GetType(string strAssembly, string strName)
		{
			string strKey = strAssembly + ":" + strName;	// a lookup kept to one assembly has its own entry
			lock(m_oTypeHash)
			{
				if (m_oTypeHash.ContainsKey(strKey))
					return (System.Type) m_oTypeHash[strKey];
			}
			// ToArray takes a snapshot, so assemblies added by another thread during the scan do
			// not disturb the loop; list order decides which match wins.
			foreach (System.Reflection.Assembly oAssembly in m_oAssemblies.ToArray())
			{
				if  (strAssembly == null || oAssembly.FullName.StartsWith(strAssembly))
				{
					try
					{
						// GetTypes can throw for an assembly whose types cannot all be loaded; the
						// empty catch below then skips that whole assembly.
						System.Type[] aTypes = oAssembly.GetTypes();
						if (aTypes!=null)
						{
							foreach (System.Type oType in aTypes)
							{
								// Suffix match: the first type whose full name ends with strName
								// wins, e.g. foo.Bar matches a.foo.Bar.
								if (oType.FullName.EndsWith(strName))
								{
									lock(m_oTypeHash)
									{
										if (!m_oTypeHash.ContainsKey(strKey))
										{
											m_oTypeHash.Add(strKey,oType);
										}
									}
									return oType;
								}
							}
							// Second pass, only for names containing java.lang.: a type named
							// Dralevik.java.lang._X is compared as Dralevik.java.lang.X, so
							// java.lang.X still resolves.
							foreach (System.Type oType in aTypes)
							{
								if (strName.IndexOf("java.lang.") >= 0 && oType.FullName.StartsWith("Dralevik.java.lang._") && oType.FullName.Replace("Dralevik.java.lang._","Dralevik.java.lang.").EndsWith(strName))
								{
									lock(m_oTypeHash)
									{
										if (!m_oTypeHash.ContainsKey(strKey))
										{
											m_oTypeHash.Add(strKey,oType);
										}
									}
									return oType;
								}
							}
						}
					}
					catch{};
				}
			}
			// The miss is cached as null so later calls skip the scan.
			lock (m_oTypeHash)
			{
				if (!m_oTypeHash.ContainsKey(strKey))
					m_oTypeHash.Add (strKey, null);
			}

			return null;
		}

		private Dralevik.CORBA.Impl.ORBImpl m_oOrb = null;
		/// <summary>
		/// Shared by every manager and by ValueArrayHelper; maps the assembly prefix, a colon and
		/// the name to a Type or to null.
		/// </summary>
		public static Hashtable m_oTypeHash = Hashtable.Synchronized(new Hashtable());
		/// <summary>
		/// Search order for GetType; entries come from register_assembly and from each manager's
		/// constructor.
		/// </summary>
		public static ArrayList m_oAssemblies = ArrayList.Synchronized(new ArrayList());

		private Hashtable m_oValueFactories ;
		private Hashtable m_oValueCreators ;
		private Hashtable m_oValueDefaultFactories ;
		private Hashtable m_oValueDefaultCreators;
		private Hashtable m_oBoxedValueHelpers ;
	}

	/// <summary>
	/// Handles only ids starting with IDL: or RMI:; any other id maps to null.
	/// </summary>
	internal class RepIdConverter
	{
		public static string RepIdToClassName(string RepId)
		{
			if(RepId.StartsWith("IDL:") )
			{
				/*"IDL:m1/m2/tn:1.0" maps to "m1.m2.tn";*/

				int iIndexOf = RepId.IndexOf(":");
				iIndexOf++;

				// Keeps everything between the first and the last colon, so the version after the
				// last colon is dropped.
				int iLastIndexOf = RepId.LastIndexOf(":");

				string strCut = RepId.Substring(iIndexOf,iLastIndexOf-iIndexOf);

				return strCut.Replace("/",".");
			}
			// The name is the text between the first and second colons, e.g. RMI:a.B:x:y gives
			// a.B.
			if(RepId.StartsWith("RMI:"))
			{
				/* RMI:name:hash:SUID maps to name( '\U0024' -> '__' )*/
				int iIndexOf = RepId.IndexOf(":");
				iIndexOf++;
				string strCut = RepId.Substring(iIndexOf,RepId.Length-iIndexOf);
				iIndexOf = strCut.IndexOf(":");
				// The id needs a colon after the name, or Substring throws on the -1 index.
				strCut = strCut.Substring(0,iIndexOf);
				return strCut.Replace("\\U0024","__");
			}
			return null;
		}

		public static string ClassNameToRepId(string ClassName)
		{
			return null;
		}
	}

	/// <summary>
	/// Serves one array repository id, whose bracket count and element letter drive the TypeCode,
	/// write_value and read_value.
	/// </summary>
	internal class ValueArrayHelper : Dralevik.CORBA.portable.BoxedValueHelper
	{	
		private String _id = "" ;
		private TypeCode _typeCode = null ;

		public ValueArrayHelper (String strId) 
		{
			_id = strId;
			// type returns null for ids not starting with RMI:[, so _typeCode stays null for them.
			_typeCode = type (strId);
		}

		/// <summary>
		/// Derives the id from the array's runtime type; object elements may need the ORB to find a
		/// value creator.
		/// </summary>
		public ValueArrayHelper (System.Array s, ORB a_oOrb) 
		{
			_id = create_id(s,a_oOrb);
			_typeCode = type (_id);
		}

		public ValueArrayHelper (System.Array s, String strId, ORB a_oOrb) 
		{
			_id = (strId == null ? create_id(s,a_oOrb) : strId);
			_typeCode = type (_id);
		}

		public String id () 
		{
			return (_id);
		}
	
		public TypeCode type () 
		{
			return (_typeCode);
		}
	
		public static TypeCode type (String strId)
		{
			TypeCode oTypeCode = null;
			
			// Locking on the class type lets only one thread build a TypeCode at a time.
			lock(typeof(ValueArrayHelper))
			{
				if (strId.StartsWith ("RMI:["))
				{  // is it an array of boxed values ?
					// Dimension is the span of the bracket run, e.g. RMI:[[I… has brackets at 4
					// and 5, giving 2 with encoding I; for L the element class is also taken from
					// the id.
					int iDimension = strId.LastIndexOf("[")-strId.IndexOf("[")+1;
					string strEncoding = strId.Substring(strId.LastIndexOf("[")+1,1);
					string strClass = "";
					if (strEncoding == "L")
						strClass = ExtractClassName(strId);
					//create_typecode
					oTypeCode = create_type (iDimension, strEncoding,strClass, strId);
				}
			}
			return (oTypeCode);
		}

		/// <summary>
		/// Adds one [ per level of nesting of jagged arrays (int[,] counts as one level), then a
		/// letter and the fixed suffix shown for primitive and string elements, e.g. int[][] gives
		/// RMI:[[I: plus that suffix.
		/// </summary>
		public static String create_id(System.Array s, ORB orb) 
		{
			String strId = "RMI:" ;
			Type aType = s.GetType();

			while (aType != null && aType.IsArray && aType.HasElementType)
			{
				strId= strId+"[" ;
				aType = aType.GetElementType();
			}

			if (aType != null) 
			{
				if (aType == typeof(bool)) 
				{
					strId += "Z:0000000000000000" ;
				} 
				else if (aType == typeof(byte)) 
				{
					strId += "B:0000000000000000" ;
				} 
				else if (aType == typeof(char)) 
				{
					strId += "C:0000000000000000" ;
				} 
				else if (aType == typeof(double)) 
				{
					strId += "D:0000000000000000" ;
				} 
				else if (aType == typeof(float)) 
				{
					strId += "F:0000000000000000" ;
				} 
				else if (aType == typeof(int)) 
				{
					strId += "I:0000000000000000" ;
				} 
				else if (aType == typeof(long)) 
				{
					strId += "J:0000000000000000" ;
				} 
				else if (aType == typeof(short)) 
				{
					strId += "S:0000000000000000" ;
				} 
				else if (aType == typeof(string)) 
				{
					strId +=  "Ljava.lang.String;:071DA8BE7F971128:A0F0A4387A3BB342" ;
				} 
				else 
				{
					// Other element types take their repository id from the static id method of a
					// matching Helper type. Without one, it comes from _truncatable_ids of a new
					// instance, which needs a parameterless constructor, or from a value made by
					// the ORB's creator for the type. With none of these, BAD_PARAM is thrown.
					Type helperType = GetHelperType(aType.FullName);
					string strRepId = "";
					if (helperType != null)
					{
						strRepId = (string)helperType.GetMethod("id").Invoke(null, null);
					}
					else
					{
						object oInstance = System.Activator.CreateInstance(aType);
						if ( oInstance is Dralevik.CORBA.portable.StreamableValue )
						{
							strRepId = ((Dralevik.CORBA.portable.StreamableValue)oInstance)._truncatable_ids()[0];
						}
						else if ( oInstance is Dralevik.CORBA.portable.CustomValue)
						{
							strRepId = ((Dralevik.CORBA.portable.CustomValue)oInstance)._truncatable_ids()[0];
						}
						else
					{
						CORBA.portable.ValueCreator oValueCreator = ((ORBImpl)orb).lookup_value_creator(aType.FullName);
						if (oValueCreator != null)
						{
							CORBA.portable.ValueBase oValue = oValueCreator.create_value(oInstance);
							strRepId = oValue._truncatable_ids()[0];
						}
						else
						{
							throw new Dralevik.CORBA.BAD_PARAM("Unsupported Type: "+aType.FullName);
						}
					}
					}
					// The first four characters, such as IDL:, are dropped and the path becomes a
					// dotted class name, e.g. IDL:a/b/C:1.0 adds La.b.C;:1.0 after the brackets.
					strRepId = strRepId.Remove(0,4);
					int iVersionPos = strRepId.IndexOf(":");
					string strPackageClass = strRepId.Substring(0,iVersionPos).Replace('/','.');
					strRepId = strRepId.Substring(iVersionPos,strRepId.Length-iVersionPos);

					strId +=  "L"+strPackageClass+";"+strRepId;
				}
				return strId;
			}
			return "";
		}	

		/// <summary>
		/// Recurses once per dimension, each level removing one [ from the id and wrapping the
		/// inner TypeCode in an unbounded sequence inside a value box named seq plus level and
		/// class. E.g. RMI:[[I… yields long, then a seq1_ box, then a seq2_ box. At level 0, the
		/// character after RMI: picks the primitive kind, with char mapping to wchar and int to
		/// long.
		/// </summary>
		public static TypeCode create_type (int iDim, string strEncoding, string strClass, string strId) 
		{
			TypeCode oTypeCode = null;

			if (iDim > 0)
			{
				oTypeCode = create_type (iDim-1, strEncoding,strClass, strId.Replace("RMI:[","RMI:"));
				oTypeCode = _ORB.ORB().create_sequence_tc(0, oTypeCode);
				oTypeCode = _ORB.ORB().create_value_box_tc(strId,"seq"+iDim+"_"+strClass, oTypeCode);
			}
			else
			{
				switch (strId[4])
				{
					case 'B':
						oTypeCode = _ORB.ORB().get_primitive_tc(Dralevik.CORBA.TCKind.tk_octet);
						break;
					case 'C':
						oTypeCode = _ORB.ORB().get_primitive_tc(Dralevik.CORBA.TCKind.tk_wchar);
						break;
					case 'D':
						oTypeCode = _ORB.ORB().get_primitive_tc(Dralevik.CORBA.TCKind.tk_double);
						break;
					case 'F':
						oTypeCode = _ORB.ORB().get_primitive_tc(Dralevik.CORBA.TCKind.tk_float);
						break;
					case 'I':
						oTypeCode = _ORB.ORB().get_primitive_tc(Dralevik.CORBA.TCKind.tk_long);
						break;
					case 'J':
						oTypeCode = _ORB.ORB().get_primitive_tc(Dralevik.CORBA.TCKind.tk_longlong);
						break;
					case 'S':
						oTypeCode = _ORB.ORB().get_primitive_tc(Dralevik.CORBA.TCKind.tk_short);
						break;
					case 'L':
						Type helperType = GetHelperType(strClass);
						if (helperType != null)
						{
							System.Reflection.MethodInfo mi = helperType.GetMethod("type");
							if (mi != null)
							{
								oTypeCode = (TypeCode)mi.Invoke(null,null);
							}
						}

						// L elements need a Helper with a static type method returning a TypeCode;
						// without one this throws BAD_PARAM.
						if (oTypeCode != null)
						{
							break;
						}


						throw new Dralevik.CORBA.BAD_PARAM("Trying to process a value array with unknown Helper '"+strClass+ "Helper'");
					default:
						// Z gives boolean; any other letter leaves the result null.
						if (strId[4] == 'Z')
						{
							oTypeCode = _ORB.ORB().get_primitive_tc(Dralevik.CORBA.TCKind.tk_boolean);
						}
						break;
				}
			}
			return oTypeCode ;
		}
		
		/// <summary>
		/// The Any's type is set from the array's derived id before the elements are written to its
		/// stream.
		/// </summary>
		public static void insert(Any a, System.Array s) 
		{
			Dralevik.CORBA.portable.OutputStream oOut = a.create_output_stream();
			a.type(type(create_id(s, oOut.orb())));
			write(oOut, s);
		}
	
		public static System.Array extract(Any a) 
		{
			return read (a.create_input_stream());
		}

		/// <summary>
		/// Gives the stream a fresh helper whose id is derived from the array's runtime type.
		/// </summary>
		public static void write (Dralevik.CORBA.portable.OutputStream outpStream, System.Array s)
		{					
			outpStream.write_value(s,new ValueArrayHelper(s ,outpStream.orb()));
		}

		/// <summary>
		/// A null array is written as length 0, the same as an empty one. Otherwise the length
		/// comes first, then each element: sub-arrays as boxed values, primitives by the writer
		/// matching their runtime type, and any other or null element through write_value with no
		/// repository id.
		/// </summary>
		public void write_value(Dralevik.CORBA.portable.OutputStream outpStream, object obj) 
		{
			if (obj == null)
			{
				outpStream.write_long(0);
				return;
			}
			if (!(obj is System.Array))
				throw new Dralevik.CORBA.MARSHAL("Trying to marshal an object which is not an array");

			System.Array s = (System.Array)obj;

			outpStream.write_long(s.Length);

			Dralevik.CORBA.portable.BoxedValueHelper bvh= null;

			for(int i=0;i < s.Length ; i++)
			{
				if (s.GetValue(i) != null && s.GetValue(i).GetType().IsArray == true)
				{
					System.Array s2 = (System.Array)s.GetValue(i) ;
					// The helper comes from the first sub-array only and is reused for all later
					// ones, so every sub-array is written under that first id.
					if (bvh == null)
					{
						bvh = ((Dralevik.CORBA.Impl.ORBImpl)outpStream.orb ()). retrieve_boxed_value_helper (create_id(s2, outpStream.orb()));
					}
					outpStream.write_value(s2,bvh);
				}
				else 
				{
					object oElement = s.GetValue(i) ;
					// marshal the action parameters
					if (oElement != null)
					{
						Type oType = oElement.GetType();
						if (oType == typeof(bool)) 
						{
							outpStream.write_boolean((bool)oElement);
						} 
						else if (oType == typeof(byte)) 
						{
							outpStream.write_octet((byte)oElement);
						} 
						else if (oType == typeof(char)) 
						{
							outpStream.write_wchar((char)oElement);
						} 
						else if (oType == typeof(double)) 
						{
							outpStream.write_double((double)oElement);
						} 
						else if (oType == typeof(float)) 
						{
							outpStream.write_float((float)oElement);
						} 
						else if (oType == typeof(int)) 
						{
							outpStream.write_long((int)oElement);
						} 
						else if (oType == typeof(long)) 
						{
							outpStream.write_longlong((long)oElement);
						} 
						else if (oType == typeof(short)) 
						{
							outpStream.write_short((short)oElement);
						} 
						else
						{
							outpStream.write_value(oElement, (string) null);
						}
					}
					else
					{
						outpStream.write_value(oElement, (string) null);
					}
				}				
			}
		}

		public static System.Array read (Dralevik.CORBA.portable.InputStream inpStream)
		{			
			return (System.Array)inpStream.read_value((string) null);
		}

		/// <summary>
		/// Reads the length, then decodes by the id. More than one dimension reads each sub-array
		/// with the helper for the id with one [ removed. Otherwise the character after RMI:[ picks
		/// the reader, e.g. RMI:[D… reads that many doubles.
		/// </summary>
		public object read_value(Dralevik.CORBA.portable.InputStream inpStream)
		{
			int iDimension = _id.LastIndexOf("[")-_id.IndexOf("[")+1;
			int iLength = inpStream.read_long();

			if (iDimension > 1)
			{  // array of boxed values
				object[] a= null;
				string strElementId = _id.Replace("RMI:[","RMI:");

				Dralevik.CORBA.portable.BoxedValueHelper bvh = ((Dralevik.CORBA.Impl.ORBImpl)inpStream.orb ()). retrieve_boxed_value_helper (strElementId);

				for (int i = 0; i < iLength; i++) 
				{
					object o = inpStream.read_value (bvh);
					if (o == null)
					{	// a null sub-array: the array is made at the first one that is not
						continue;
					}
					if (a == null)
					{
						// The result's element type is the runtime type of the first non-null
						// sub-array; if every sub-array is null, null is returned.
						a= (object[])Array.CreateInstance(o.GetType(),iLength);
					}
					a [i] = o;
				}
				return a;
			}

			switch(_id[5])
			{
				case 'B':
					byte[] b = new byte [iLength];
					for(int i = 0 ; i < iLength ; i++)
					{
						b[i] = inpStream.read_octet ();
					}  
					return b;
				case 'C':
					char[] c = new char [iLength];
					for(int i = 0 ; i < iLength ; i++)
					{
						c[i] = inpStream.read_wchar ();
					}
					return c;
				case 'D':
					double[] d = new double [iLength];
					for(int i = 0 ; i < iLength ; i++)
					{
						d[i] = inpStream.read_double ();
					}
					return d;
				case 'F':
					float[] f = new float [iLength];
					for(int i = 0 ; i < iLength ; i++)
					{
						f[i] = inpStream.read_float ();
					}
					return f;
				case 'I':
					int[] ii = new int [iLength];
					for(int i = 0 ; i < iLength ; i++)
					{
						ii[i] = inpStream.read_long ();
					}
					return ii;
				case 'J':
					long[] l = new long [iLength];
					for(int i = 0 ; i < iLength ; i++)
					{
						l[i] = inpStream.read_longlong ();
					}
					return l;
				case 'S':
					short[] ss = new short [iLength];
					for(int i = 0 ; i < iLength ; i++)
					{
						ss[i] = inpStream.read_short ();
					}
					return ss;
				case 'L':
					object[] oArray = null;
					{  // is it an array of boxed values ?
						// An empty array of L elements takes its element type from the return type
						// of the Helper's read method, or object when no Helper is found.
						if (iLength==0)
						{
							string strClass = ExtractClassName(_id);
							Type helperType = GetHelperType(strClass);
							if (helperType != null)
							{
								Type returnType = helperType.GetMethod("read").ReturnType;
								oArray = (object[])Array.CreateInstance(returnType,0);
							}
							else
							{
								oArray = new object[0];
							}
						}

						for(int i = 0 ; i < iLength ; i++)
						{
							object oObject = inpStream.read_value (_id);
							if (oObject == null)
							{	// a null element: the array is made at the first one that is not
								continue;
							}
							if (oArray == null)
							{
								// As with sub-arrays, the first non-null element fixes the array
								// type; if every element is null, null is returned.
								oArray = (object[])Array.CreateInstance(oObject.GetType(),iLength);
							}
							oArray[i] = oObject;
						}
					}
					return oArray ;
				case 'Z':
					bool[] z = new bool [iLength];
					for(int i = 0 ; i < iLength ; i++)
					{
						z[i] = inpStream.read_boolean ();
					}
					return z;
			}
			// Reached only for an element letter that the switch does not handle.
			throw new  Dralevik.CORBA.MARSHAL("Trying to unmarshal an unknown value array");
		}			

		public String get_id()
		{
			return this._id ;
		}

		/// <summary>
		/// java.lang.String maps to the wide string value helper; any other class maps to its name
		/// plus Helper, found by the suffix search in ValueTypeMng.GetType.
		/// </summary>
		private static Type GetHelperType(string strClass)
		{
			string strHelper = strClass+"Helper";
			if (strClass == "java.lang.String")
			{
				strHelper = "Dralevik.CORBA.WStringValueHelper";
			}
			return ValueTypeMng.GetType(strHelper);
		}

		/// <summary>
		/// E.g. RMI:[[Lfoo.Bar;:x gives [[Lfoo.Bar;, then foo.Bar; after the last [L, then foo.Bar
		/// without the trailing semicolon.
		/// </summary>
		private static string ExtractClassName(string strId)
		{
			string strClass = RepIdConverter.RepIdToClassName(strId); // get class  from id ...
			strClass =  strClass.Remove(0,strClass.LastIndexOf("[L")+2);
			strClass =  strClass.Remove(strClass.Length-1,1);
			return strClass;
		}
	}
}
