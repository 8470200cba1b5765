/*
 * Holds one value together with the TypeCode that describes it, and converts it to and from
 * marshaled streams. Primitives, strings, object references, TypeCodes and nested anys are kept as
 * plain CLR values by the insert methods and checked by kind in the extract methods. Structs,
 * unions, sequences, value types and the other constructed kinds are kept as a CDRCodecOutStream
 * holding their marshaled bytes. read_value fills the any from an input stream guided by a
 * TypeCode, and write_value marshals it back the same way. create_input_stream and equal go
 * through the marshaled form so that both storage forms behave alike.
 */
using System;

namespace Dralevik.CORBA.Impl
{

	/// <summary>
	/// Each insert method replaces both the value and its TypeCode. A new instance starts as
	/// tk_null with a null value.
	/// </summary>
	internal class AnyImpl : Dralevik.CORBA.Any
	{
		
		/// <summary>
		/// The extract methods compare only this TypeCode's kind, not the runtime type of m_Value.
		/// type(tc) replaces it without touching the value, so the caller must keep the two
		/// consistent or the unboxing cast in an extract method fails.
		/// </summary>
		private Dralevik.CORBA.TypeCode		m_TypeCode;
		/// <summary>
		/// This is a boxed primitive, string, Any, Object or TypeCode for simple kinds, a
		/// CDRCodecOutStream with marshaled contents for constructed kinds, or null for tk_null and
		/// tk_void.
		/// </summary>
		private object						m_Value;
		/// <summary>
		/// The cast in the constructor requires the ORB passed in to be an ORBImpl. The ORB
		/// supplies TypeCodes and is handed to every stream this class creates.
		/// </summary>
		private ORBImpl						m_oORB;

		public AnyImpl(Dralevik.CORBA.ORB a_oORB) 
		{
			m_oORB = (ORBImpl)a_oORB;
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_null);
			m_Value = null;
		} //constructor

		/// <summary>
		/// An any must be bound to an ORB, because every TypeCode and stream is obtained through
		/// it, so this constructor only throws.
		/// </summary>
		public AnyImpl() 
		{
			throw new Dralevik.CORBA.NO_IMPLEMENT();
		}  //constructor

		public Dralevik.CORBA.TCKind kind() 
		{
			return m_TypeCode.kind();
		}	//method

		public Dralevik.CORBA.TypeCode type() 
		{
			return m_TypeCode;
		}	//method

		public void type( Dralevik.CORBA.TypeCode tc ) 
		{		
			m_TypeCode = tc;
		}	//method

		public object getvalue() 
		{
			return m_Value;
		}	//method

		/// <summary>
		/// Equal TypeCodes are required first. Values kept in streams and TypeCodes cannot be
		/// compared by reference, so each any is then marshaled with write_any into its own fresh
		/// stream.
		/// </summary>
		public bool equal( Dralevik.CORBA.Any a ) 
		{
			if(!m_TypeCode.equal(a.type())) {
				return false;
			} //if

			/// compare the values as marshaled: values held in streams, and TypeCodes, are not equal by reference
			CDRCodecOutStream opThis = new CDRCodecOutStream(m_oORB), opOther = new CDRCodecOutStream(m_oORB);
			opThis.write_any(this);
			opOther.write_any(a);
			// Both buffers are taken from offset 0, so the complete marshaled output of each any
			// is compared byte by byte.
			if (!System.Linq.Enumerable.SequenceEqual(opThis.getBuffer().getStream(0), opOther.getBuffer().getStream(0))) {
				return false;
			} //if

			return true;
		}	//Method

		
		/// <summary>
		/// Any previous value is dropped and the TypeCode is left unchanged, so the caller must set
		/// a matching TypeCode, as insert_Value does after writing.
		/// </summary>
		public Dralevik.CORBA.portable.OutputStream create_output_stream() 
		{
			m_Value = new CDRCodecOutStream(m_oORB);
			return m_Value as Dralevik.CORBA.portable.OutputStream;
		}	//method

		
		public Dralevik.CORBA.portable.InputStream create_input_stream() 
		{
			// A value already held as a stream is read from directly. Any other value is marshaled
			// into a temporary stream by write_value, so both storage forms yield the same input.
			CDRCodecOutStream opStream = m_Value as CDRCodecOutStream;
			if (opStream == null)
			{
				/// a primitive, string, object or TypeCode: marshal it for the stream
				opStream = new CDRCodecOutStream(m_oORB);
				write_value(opStream);
			}

			CDRCodecInStream ipStream = 
			new CDRCodecInStream(m_oORB, opStream.BigEndianess, opStream.getBuffer().getStream(opStream.getBuffer().ReadCursorPos));
			// The read cursor is reset so that reading starts at the first copied byte. Each call
			// builds a new input stream, so reading from it never consumes the stored value.
			ipStream.getBuffer().ReadCursorPos = 0;
			return ipStream;
		}	//method

		//////////insert & extract methods

		// Short
		public short extract_short() 
		{
			// Each extract method checks only the kind, then unboxes. The matching insert method
			// stores exactly this CLR type (a short for tk_short), so the cast succeeds whenever
			// the kind matches.
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_short) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if
			return (short) m_Value;
		}	//method

		public void insert_short(short s) 
		{
			// Each insert method stores the boxed value and takes the shared primitive TypeCode
			// from the ORB.
			m_Value = s;
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_short);
		}	//method

		// Long
		public int extract_long() 
		{
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_long) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if
			return (int) m_Value;
		}	//method

		public void insert_long(int i) 
		{
			m_Value = i;
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_long);
		}	//method

		// LongLong
		public long extract_longlong() 
		{
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_longlong) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if
			return (long) m_Value;
		}	//method

		public void insert_longlong(long l) 
		{
			m_Value = l;
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_longlong);
		}	//method

		// UShort
		public ushort extract_ushort() 
		{
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_ushort) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if
			return (ushort) m_Value;
		}	//method

		public void insert_ushort(ushort s) 
		{
			m_Value = s;
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_ushort);
		}	//method

		// ULong
		public uint extract_ulong() 
		{
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_ulong) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if
			return (uint) m_Value;
		}	//method

		public void insert_ulong(uint i) 
		{
			m_Value = i;
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_ulong);
		}	//method

		// ULongLong
		public ulong extract_ulonglong() 
		{
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_ulonglong) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if		
			return (ulong) m_Value;
		}	//method

		public void insert_ulonglong(ulong l) 
		{
			m_Value = l;
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_ulonglong);
		}

		// Float
		public float extract_float() 
		{
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_float) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if
			return (float) m_Value;
		}	//method

		public void insert_float(float f) 
		{
			m_Value = f;
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_float);
		}	//method

		// Double
		public double extract_double() 
		{
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_double) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if
			return (double) m_Value;
		}	//method

		public void insert_double(double d) 
		{
			m_Value = d;
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_double);
		}	//method

		/// <summary>
		/// Retrieves the <c>longdouble</c> value stored in the any.
		/// </summary>
		public double extract_longdouble(){
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_longdouble) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if
			// A longdouble is held as a double, but its kind is tk_longdouble, so extract_double
			// on it throws BAD_OPERATION.
			return (double) m_Value;
		}

		/// <summary>
		/// Stores a <c>longdouble</c> value in the any.
		/// </summary>
		/// <param name="d"></param>
		public void insert_longdouble(double d){
			m_Value = d;
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_longdouble);
		}

		// Boolean
		public bool extract_boolean() 
		{
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_boolean) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if
			return (bool) m_Value;
		}	//method

		public void insert_boolean(bool b) 
		{
			m_Value = b;
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_boolean);
		}	//method

		// Char
		public char extract_char() 
		{
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_char) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if
			return (char) m_Value;
		}	//method

		public void insert_char(char c) 
		{
			m_Value = c;
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_char);
		}	//method

		// WChar
		public char extract_wchar() 
		{
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_wchar) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if			
			// Both char and wchar are stored as a CLR char. Only the kind tells them apart, and
			// the kind decides whether write_char or write_wchar is used.
			return (char) m_Value;
		}	//method

		public void insert_wchar(char c) 
		{
			m_Value = c;
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_wchar);
		}	//method

		// Octet
		public byte extract_octet() 
		{
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_octet) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if	
			return (byte) m_Value;
		}	//method

		public void insert_octet(byte b) 
		{
			m_Value = b;
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_octet);
		}	//method

		// Any
		public Dralevik.CORBA.Any extract_any() 
		{
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_any) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if
			return (Dralevik.CORBA.Any) m_Value;
		}	//method

		public void insert_any(Dralevik.CORBA.Any a) 
		{
			// The nested any is kept as given. write_value later marshals it with write_any.
			m_Value = a;
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_any);
		}	//method

		// Object
		public Dralevik.CORBA.Object extract_Object() 
		{
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_objref) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if	
			return (Dralevik.CORBA.Object) m_Value;
		}	//method

		public void insert_Object(Dralevik.CORBA.Object a_oObj) 
		{
			m_Value = a_oObj;

			// The cast throws InvalidCastException for an object that is not an ObjectImpl. A null
			// reference gets the generic Object repository id, and any other reference gets the
			// first id from _ids().
			Dralevik.CORBA.portable.ObjectImpl oObjImpl = (Dralevik.CORBA.portable.ObjectImpl)a_oObj;
			string strRepId = oObjImpl == null ? "IDL:omg.org/CORBA/Object:1.0" : oObjImpl._ids()[0];
			// The interface TypeCode is always built with this fixed name. Only the repository id
			// comes from the object.
			string strName = "NoRepository";

			m_TypeCode = m_oORB.create_interface_tc(strRepId, strName);
		}	//method

		/// <summary>
		/// Inserts an Object value assigned to a type. Not supported.
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="type"></param>
		public void insert_Object(Dralevik.CORBA.Object obj, Dralevik.CORBA.TypeCode type){
			throw new Dralevik.CORBA.NO_IMPLEMENT();
		}

		// String
		public string extract_string() 
		{
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_string) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if	
			return (string) m_Value;
		}	//method

		public void insert_string(string s) 
		{
			m_Value = s;
			// A bound of 0 denotes an unbounded string. insert_wstring does the same for wide
			// strings.
			m_TypeCode = m_oORB.create_string_tc(0);
		}	//method

		// WString
		public string extract_wstring() 
		{
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_wstring) 
			{
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if	
			return (string) m_Value;
		}	//method

		public void insert_wstring(string s) 
		{
			m_Value = s;
			m_TypeCode = m_oORB.create_wstring_tc(0);
		}	//method
		
		/*
		* org.omg.CORBA.Value method introduced in CORBA 2.3
		*/
		public object extract_Value() {
			Dralevik.CORBA.TCKind eKind = m_TypeCode.kind();
			
			// Value, value box and abstract interface kinds are accepted. An abstract interface
			// holding a CORBA.Object reference is rejected, because it is not a value.
			if (eKind != Dralevik.CORBA.TCKind.tk_value && eKind != Dralevik.CORBA.TCKind.tk_value_box) {
				if (eKind != Dralevik.CORBA.TCKind.tk_abstract_interface) {
					throw new Dralevik.CORBA.BAD_OPERATION();
				} else {
					if (m_Value is Dralevik.CORBA.Object) {
						throw new Dralevik.CORBA.BAD_OPERATION();
					} //if
				} //if
			} //if
			
			// A value stored by insert_Value(object, TypeCode) or read_value exists only as
			// marshaled bytes, so it is unmarshaled again on every call.
			if (m_Value is CDRCodecOutStream) {
				Dralevik.CORBA.portable.InputStream inStream = create_input_stream();
				return inStream.read_value();
			} else {
				return m_Value;
			} //if
		} //org.omg.CORBA.Value method
		
		/*
		* insert_Value(object) extension: determines the TypeCode from the value itself
		*/
		public void insert_Value(object value) {
			// The order of the checks matters. null gets a null value type TypeCode, CORBA objects
			// are rejected, and types that carry their own TypeCode are tried before arrays and
			// registered creators.
			if(value == null) {
				insert_Value(null, m_oORB.create_value_tc("IDL:CORBA/null_value_type:1.0", "null_value_type", 0, null, null));
				return;
			} //if
			if (value is Dralevik.CORBA.Object) {
				throw new Dralevik.CORBA.BAD_OPERATION();
			} //if
			if (value is Dralevik.CORBA.portable.StreamableValue) {
				insert_Value(value, ((Dralevik.CORBA.portable.StreamableValue)value)._type());
				return;
			} //if
			// A plain string is treated as a boxed wide string value, using the WStringValue
			// TypeCode.
			if (value is string) {
				insert_Value(value, WStringValueHelper.type());
				return;
			} //if

			System.Type oType = value.GetType();
			if (value is Dralevik.CORBA.portable.CustomValue) {
				try{
					// The custom value's public parameterless _type method is found by reflection.
					// If it is missing or fails, GetMethod returns null or Invoke throws, and the
					// catch reports MARSHAL.
					System.Reflection.MethodInfo oTypeMethod = oType.GetMethod("_type", new System.Type[0]);
					object oTypeCode = oTypeMethod.Invoke(value, new object[0]);
					insert_Value(value, (Dralevik.CORBA.TypeCode)oTypeCode);
				} catch{
				    throw new Dralevik.CORBA.MARSHAL("Insufficient TypeCode information");
				}
				return;
			} //if
			if (oType.IsArray) {
				ValueArrayHelper.insert(this, (System.Array)value);
				return;
			} //if

			// Any other type needs a ValueCreator registered under its full type name. The
			// converted value then passes through all of these checks again.
			Dralevik.CORBA.portable.ValueCreator oCreator = m_oORB.lookup_value_creator(oType.FullName);
			if (oCreator != null) {
				insert_Value(oCreator.create_value(value));
				return;
			} //if
			throw new Dralevik.CORBA.MARSHAL("Insufficient TypeCode information");
		}
		
		/*
		* org.omg.CORBA.Value method introduced in CORBA 2.3
		*/
		public void insert_Value(object a_oValue, Dralevik.CORBA.TypeCode a_oTypeCode) {
			// This applies the same kind rule as extract_Value but reports BAD_PARAM, since the
			// fault lies in the argument.
			if (a_oTypeCode == null) {
				throw new Dralevik.CORBA.BAD_PARAM();
			} //if
			
			Dralevik.CORBA.TCKind eKind = a_oTypeCode.kind();
			
			if (eKind != Dralevik.CORBA.TCKind.tk_value && eKind != Dralevik.CORBA.TCKind.tk_value_box) {
				if (eKind != Dralevik.CORBA.TCKind.tk_abstract_interface) {
					throw new Dralevik.CORBA.BAD_PARAM();
				} else {
					if (a_oValue is Dralevik.CORBA.Object) {
						throw new Dralevik.CORBA.BAD_PARAM();
					} //if
				} //if
			} //if
			
			// The value is written into a new stream that becomes m_Value. The TypeCode is
			// assigned only after write_value returns.
			Dralevik.CORBA.portable.OutputStream stream = create_output_stream();
			// The cast to string selects the write_value overload that takes a repository id,
			// passing none.
			stream.write_value(a_oValue, (string)null);
			
			m_TypeCode = a_oTypeCode;
		} //org.omg.CORBA.Value method

		// TypeCode
		public Dralevik.CORBA.TypeCode extract_TypeCode() 
		{
			if (m_TypeCode.kind() != Dralevik.CORBA.TCKind.tk_TypeCode) {
				throw new Dralevik.CORBA.BAD_OPERATION();		
			} //if
			return (Dralevik.CORBA.TypeCode) m_Value;
		}	//method

		public void insert_TypeCode(Dralevik.CORBA.TypeCode tc) 
		{
			m_Value = tc;
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_TypeCode);
		}	//method

		
		public void read_value(Dralevik.CORBA.portable.InputStream a_ipStream, Dralevik.CORBA.TypeCode a_Tc)
		{
			// The TypeCode is stored before the switch. For primitive kinds the insert call then
			// replaces it with the ORB's primitive TypeCode. For objref, insert_Object builds an
			// interface TypeCode from the object's own ids.
			m_TypeCode = a_Tc;
			// nKind is used only in the message of the default case.
			int nKind = -1;
			if (a_Tc != null)
				nKind = (int) a_Tc.kind();

			switch (a_Tc.kind()) 
			{
				case Dralevik.CORBA.TCKind.tk_short:
					insert_short(a_ipStream.read_short());
					break;
				case Dralevik.CORBA.TCKind.tk_long:
					insert_long(a_ipStream.read_long());
					break;
				case Dralevik.CORBA.TCKind.tk_longlong:
					insert_longlong(a_ipStream.read_longlong());
					break;
				case Dralevik.CORBA.TCKind.tk_ushort:
					insert_ushort(a_ipStream.read_ushort());
					break;
				case Dralevik.CORBA.TCKind.tk_ulong:
					insert_ulong(a_ipStream.read_ulong());
					break;
				case Dralevik.CORBA.TCKind.tk_ulonglong:
					insert_ulonglong(a_ipStream.read_ulonglong());
					break;
				case Dralevik.CORBA.TCKind.tk_float:
					insert_float(a_ipStream.read_float());
					break;
				case Dralevik.CORBA.TCKind.tk_double:
					insert_double(a_ipStream.read_double());
					break;
				case Dralevik.CORBA.TCKind.tk_longdouble:
					insert_longdouble(a_ipStream.read_longdouble());
					break;
				// tk_fixed and tk_Principal are rejected explicitly with NO_IMPLEMENT. Kinds not
				// listed at all reach the default branch.
				case Dralevik.CORBA.TCKind.tk_fixed:
					throw new Dralevik.CORBA.NO_IMPLEMENT();
				case Dralevik.CORBA.TCKind.tk_boolean:
					insert_boolean(a_ipStream.read_boolean());
					break;
				case Dralevik.CORBA.TCKind.tk_char:
					insert_char(a_ipStream.read_char());
					break;
				case Dralevik.CORBA.TCKind.tk_wchar:
					insert_wchar(a_ipStream.read_wchar());
					break;
				case Dralevik.CORBA.TCKind.tk_octet:
					insert_octet(a_ipStream.read_octet());
					break;
				case Dralevik.CORBA.TCKind.tk_any:
					insert_any(a_ipStream.read_any());
					break;
				case Dralevik.CORBA.TCKind.tk_TypeCode:
					insert_TypeCode(a_ipStream.read_TypeCode());
					break;
				case Dralevik.CORBA.TCKind.tk_Principal:
					throw new Dralevik.CORBA.NO_IMPLEMENT();
				case Dralevik.CORBA.TCKind.tk_objref:
					insert_Object(a_ipStream.read_Object());
					break;
				case Dralevik.CORBA.TCKind.tk_string:		
					insert_string(a_ipStream.read_string());
					break;
				case Dralevik.CORBA.TCKind.tk_wstring:		
					insert_wstring(a_ipStream.read_wstring());
					break;
				case Dralevik.CORBA.TCKind.tk_alias:
				case Dralevik.CORBA.TCKind.tk_struct:
				case Dralevik.CORBA.TCKind.tk_union:
				case Dralevik.CORBA.TCKind.tk_enum: 
				case Dralevik.CORBA.TCKind.tk_sequence: 
				case Dralevik.CORBA.TCKind.tk_array:
				case Dralevik.CORBA.TCKind.tk_except:
				case Dralevik.CORBA.TCKind.tk_value:
				case Dralevik.CORBA.TCKind.tk_value_box:
				case Dralevik.CORBA.TCKind.tk_abstract_interface:
					// Constructed kinds are not decoded into objects. Their bytes are copied into
					// a fresh stream, and a_Tc stays as m_TypeCode because write_value needs it to
					// walk those bytes again.
					CDRCodecOutStream opValueStream = new CDRCodecOutStream(m_oORB);
					m_Value = opValueStream;
					opValueStream.getBuffer().WriteCursorPos = 0;
					((CDRCodecInStream) a_ipStream).read_AnyValue(a_Tc, opValueStream);
					break;

				// Null and void carry no data, so nothing is read and m_Value is not modified.
				case Dralevik.CORBA.TCKind.tk_null:
				case Dralevik.CORBA.TCKind.tk_void:
					break;	
				
				default:
					throw new System.Exception("Cannot handle TypeCode with kind " + nKind );                    
					
			}	//switch

		}	//method

		
		public void write_value(Dralevik.CORBA.portable.OutputStream a_opStream)
		{
			// Each case mirrors read_value. The extract call repeats the kind check, which always
			// passes here because the switch already selected that kind.
			switch (m_TypeCode.kind()) 
			{
				case Dralevik.CORBA.TCKind.tk_short:
					a_opStream.write_short(extract_short());
					break;
				case Dralevik.CORBA.TCKind.tk_long:
					a_opStream.write_long(extract_long());
					break;
				case Dralevik.CORBA.TCKind.tk_longlong:
					a_opStream.write_longlong(extract_longlong());
					break;
				case Dralevik.CORBA.TCKind.tk_ushort:
					a_opStream.write_ushort(extract_ushort());
					break;
				case Dralevik.CORBA.TCKind.tk_ulong:
					a_opStream.write_ulong(extract_ulong());
					break;
				case Dralevik.CORBA.TCKind.tk_ulonglong:
					a_opStream.write_ulonglong(extract_ulonglong());
					break;
				case Dralevik.CORBA.TCKind.tk_float:
					a_opStream.write_float(extract_float());
					break;
				case Dralevik.CORBA.TCKind.tk_double:
					a_opStream.write_double(extract_double());
					break;
				case Dralevik.CORBA.TCKind.tk_longdouble:
					a_opStream.write_longdouble(extract_longdouble());
					break;
				case Dralevik.CORBA.TCKind.tk_boolean:
					a_opStream.write_boolean(extract_boolean());
					break;
				case Dralevik.CORBA.TCKind.tk_char:
					a_opStream.write_char(extract_char());
					break;
				case Dralevik.CORBA.TCKind.tk_wchar:
					a_opStream.write_wchar(extract_wchar());
					break;
				case Dralevik.CORBA.TCKind.tk_octet:
					a_opStream.write_octet(extract_octet());
					break;
				case Dralevik.CORBA.TCKind.tk_any:
					a_opStream.write_any(extract_any());
					break;
				case Dralevik.CORBA.TCKind.tk_TypeCode:				
					a_opStream.write_TypeCode(extract_TypeCode());
					break;
				case Dralevik.CORBA.TCKind.tk_objref:
					a_opStream.write_Object(extract_Object());
					break;
				case Dralevik.CORBA.TCKind.tk_string:		
					a_opStream.write_string(extract_string());	
					break;
				case Dralevik.CORBA.TCKind.tk_wstring:		
					a_opStream.write_wstring(extract_wstring());				
					break;
				case Dralevik.CORBA.TCKind.tk_struct:
				case Dralevik.CORBA.TCKind.tk_union:
				case Dralevik.CORBA.TCKind.tk_enum: 
				case Dralevik.CORBA.TCKind.tk_sequence: 
				case Dralevik.CORBA.TCKind.tk_array:
				case Dralevik.CORBA.TCKind.tk_alias:
				case Dralevik.CORBA.TCKind.tk_except:
				case Dralevik.CORBA.TCKind.tk_value:
				case Dralevik.CORBA.TCKind.tk_value_box:
				case Dralevik.CORBA.TCKind.tk_abstract_interface:
					// Only a value held as a stream is copied. For a constructed kind whose
					// m_Value is not an OutputStream, nothing is written.
					if (m_Value is Dralevik.CORBA.portable.OutputStream) {
						CDRCodecInStream ipStream = 
						new CDRCodecInStream(m_oORB, ((CDRCodecOutStream)m_Value).BigEndianess, ((CDRCodecOutStream)m_Value).getBuffer().getStream());
						// Reading starts at 0. write_AnyValue then uses m_TypeCode to transfer the
						// value into a_opStream, which must be a CDRCodecOutStream.
						ipStream.getBuffer().ReadCursorPos = 0;
						((CDRCodecOutStream)a_opStream).write_AnyValue(m_TypeCode, ipStream);					
					} //if
					break;

				case Dralevik.CORBA.TCKind.tk_null:
				case Dralevik.CORBA.TCKind.tk_void:
					break;	
				
				default:
					// This error carries the kind in its message, like the default case in
					// read_value.
					throw new Dralevik.CORBA.SystemException("Cannot handle TypeCode with kind " + m_TypeCode.kind() );                    					
			}	//switch

		}	//method

		/// <summary>
		/// Assigns the Any a void value.
		/// </summary>
		public void insert_void()
		{
			// tk_void and tk_null both hold a null value and marshal no data. They differ only in
			// the kind they report.
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_void);
			m_Value = null;
		}

		/// <summary>
		/// Assigns the Any a NULL value.
		/// </summary>
		public void insert_null()
		{
			m_TypeCode = m_oORB.get_primitive_tc(Dralevik.CORBA.TCKind.tk_null);
			m_Value = null;
		}
	}
}
