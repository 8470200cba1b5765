/*
 * Encodes IDL data into a CDR byte stream held in a Buffer, for the ORB passed to the constructor.
 * The primitive writers pad to each type's natural size before writing, and the string, TypeCode,
 * object-reference and valuetype writers are built on top of them. StartEncapsulation and
 * EndEncapsulation work as a nested pair: a start swaps in a fresh Buffer and pushes the outer one
 * on a stack, and an end copies the inner bytes back and patches their length. While an
 * encapsulation is open, m_iAbsPos keeps AbsPos counting from the start of the outermost buffer.
 * Repeated TypeCodes, valuetypes and repository ids are written as a -1 tag plus a negative offset
 * back to their first occurrence, using maps kept on the instance. write_AnyValue re-encodes a
 * value read from an InputStream, guided by its TypeCode.
 */
using System;
using System.Collections;
using System.Text;
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA.Impl
{
	/// <summary>
	/// All writes go to m_oBuffer, which is replaced by a fresh Buffer while an encapsulation is
	/// open and restored when it ends.
	/// </summary>
	internal class CDRCodecOutStream : OutputStream
	{
		/// <summary>
		/// Fixed at 2, so write_wchar and write_wstring take their GIOP 1.0/1.1 branches only if a
		/// subclass overrides this virtual property.
		/// </summary>
		public virtual uint GiopMinorVersion
		{
			get
			{
				return 2;
			}
		}
	
		/// <summary>
		/// write_string picks its encoding from this id: 0 or ISO 8859-1 uses Latin-1, UTF-8 uses
		/// UTF-8, and any other id raises DATA_CONVERSION.
		/// </summary>
		public virtual uint CharCodeSetId
		{
			get
			{
				return PDUTool.NativeCodeSetComponentInfo.ForCharData.native_code_set;
			}
		}
	
		/// <summary>
		/// write_wchar and write_wstring switch on this id; 0 raises INV_OBJREF and an unknown id
		/// raises DATA_CONVERSION.
		/// </summary>
		public virtual uint WcharCodeSetId
		{
			get
			{
				return PDUTool.NativeCodeSetComponentInfo.ForWcharData.native_code_set;
			}
		}
	
		/// <summary>
		/// Keeps the stream's current byte order for the encapsulated data.
		/// </summary>
		public void  StartEncapsulation()
		{
			StartEncapsulation(m_bBigEndianess);
		}
	
		/// <summary>
		/// Writes a zero length placeholder into the outer buffer, then redirects all later writes
		/// into a new buffer that begins with the byte-order octet. Inner alignment therefore
		/// counts from the encapsulation's own first byte. Example: with the outer cursor at 6,
		/// write_long pads to 8 and fills 8..11, the start point becomes 12 and 12 is added to
		/// m_iAbsPos. Every call must be matched by one EndEncapsulation.
		/// </summary>
		public void  StartEncapsulation(bool a_bBigEndianess)
		{
			m_oEncapsulation = new Encapsulation();
			// The outer buffer and byte order are saved before either is replaced, so
			// EndEncapsulation can return to them.
			m_oEncapsulation.m_oDefBuffer = m_oBuffer;
			m_oEncapsulation.m_bDefBigEndianess = m_bBigEndianess;

			write_long(0);
			m_oEncapsulation.m_iEncapsulationStartPoint = m_oBuffer.WriteCursorPos;
			// The inner buffer restarts at position 0, so the outer offset is added here to keep
			// AbsPos absolute for TypeCode indirections.
			m_iAbsPos += m_oEncapsulation.m_iEncapsulationStartPoint;

			m_bBigEndianess = a_bBigEndianess;
			m_oBuffer = new Buffer(m_bBigEndianess);

			if (a_bBigEndianess)
			{
				write_octet(PDUTool.BIG_ENDIAN);
			}
			else
			{
				write_octet(1);
			}

			// A stack is used because TypeCodes open encapsulations inside encapsulations; the
			// latest one opened is the first closed.
			m_oEncapsStack.Push(m_oEncapsulation);
		}
	
		/// <summary>
		/// Copies the inner buffer into the outer one at the saved start point and writes its byte
		/// count, flag octet included, into the placeholder. Example: 9 inner bytes with start
		/// point 12 give length 9 at 8..11 and leave the cursor at 21.
		/// </summary>
		public void  EndEncapsulation()
		{
			m_oEncapsulation = (Encapsulation) m_oEncapsStack.Pop();

			int l_iEncapsulationLen = m_oBuffer.WriteCursorPos;
			int l_iNewWriteCursorPos = m_oEncapsulation.m_iEncapsulationStartPoint;
	
			m_oEncapsulation.m_oDefBuffer.WriteCursorPos = l_iNewWriteCursorPos;
			m_oEncapsulation.m_oDefBuffer.write(m_oBuffer.getStream(), l_iEncapsulationLen);
			m_oBuffer = m_oEncapsulation.m_oDefBuffer;
			// The byte order is restored before the length is written, so the length uses the
			// outer stream's order.
			m_bBigEndianess = m_oEncapsulation.m_bDefBigEndianess;
			// The start point directly follows a 4-byte aligned long, so start - 4 is aligned and
			// write_ulong lands exactly on the placeholder.
			m_oBuffer.WriteCursorPos = l_iNewWriteCursorPos - 4;
			write_ulong((uint) l_iEncapsulationLen);
			m_oBuffer.WriteCursorPos = l_iNewWriteCursorPos + l_iEncapsulationLen;
			// Reverses the offset added in StartEncapsulation, so AbsPos again matches the outer
			// buffer.
			m_iAbsPos -= m_oEncapsulation.m_iEncapsulationStartPoint;
			m_oEncapsulation = null;
		}

		public ORBImpl ORB
		{
			get
			{
				return m_oORB;
			}
			
		}
		/// <summary>
		/// The setter also updates the live buffer, so the next multi-byte writes use the new
		/// order.
		/// </summary>
		public bool BigEndianess
		{
			get
			{
				return m_bBigEndianess;
			}
			
			set
			{
				m_bBigEndianess = value;
				
				if (m_oBuffer != null)
				{
					m_oBuffer.BigEndianess = m_bBigEndianess;
				}
			}
			
		}
		/// <summary>
		/// Offset from the start of the outermost buffer, even while an encapsulation's separate
		/// buffer is being filled.
		/// </summary>
		public int AbsPos
		{
			get
			{
			    return m_iAbsPos + m_oBuffer.WriteCursorPos;
			}
		}
		
		protected Buffer m_oBuffer = null;
		private bool m_bBigEndianess = false;
		protected ORBImpl m_oORB = null;
		/// <summary>
		/// Repository id to TypeCode for the struct, union, value and value_box TypeCodes written
		/// so far; write_AnyValue resolves recursive placeholder TypeCodes through it.
		/// </summary>
		private Hashtable m_oRecursiveTCMap = new Hashtable();
		/// <summary>
		/// Repository id to the AbsPos just after that TypeCode's kind long; writeRecursiveTypeCode
		/// turns it into an indirection offset.
		/// </summary>
		private Hashtable m_oRecursiveRepId = new Hashtable();
		/// nesting depth of write_TypeCode: indirections must not reach into an earlier top-level TypeCode
		private int m_iTypeCodeDepth = 0;
		/// <summary>
		/// Holds the Encapsulation records of the encapsulations still open, innermost on top.
		/// </summary>
		private Stack m_oEncapsStack = new Stack();
		private int m_iAbsPos = 0;
		/// <summary>
		/// Value object to the buffer position of its value tag. Hashtable keys compare with
		/// Equals, so equal objects are shared as one value.
		/// </summary>
		private Hashtable m_oValueMap = new Hashtable();
		private Hashtable m_oRepIdMap = new Hashtable();
		/// <summary>
		/// Keyed by array reference, so only the same string[] instance is written as an
		/// indirection.
		/// </summary>
		private Hashtable m_oRepIdListMap = new Hashtable();
		private Hashtable m_oCodeBaseMap = new Hashtable();
		/// <summary>
		/// 0 outside any value; each nested value lowers it by one, and the negative number is
		/// written as that value's end tag.
		/// </summary>
		private int m_iValueNestingDepth = 0;
		/// <summary>
		/// Position just after the open chunk's length placeholder, or -1 when no chunk is open.
		/// </summary>
		private int m_iChunkStartPos = - 1;
		/// <summary>
		/// Position just after the most recent end tag; EndValue compares against it to find a
		/// chunk that is empty.
		/// </summary>
		private int m_iValueEndPos = 0;
		
		/// <summary>
		/// Big-endian UTF-16. GetBytes emits no byte-order mark, so wchar and wstring data is
		/// big-endian whatever the stream's byte order.
		/// </summary>
		private UnicodeEncoding m_oUnicodeEncoding = new UnicodeEncoding( true, true );
		private Encoding m_oASCIIEncoding	= Encoding.Latin1;
		private UTF8Encoding m_oUTF8Encoding	= new UTF8Encoding();
		protected bool m_bHasCodeSetInfo = false;
		private static WStringValueHelper c_o_string_helper = new WStringValueHelper();
		
		/// <summary>
		/// The ORB must not be null, because the initial buffer size is read from its properties.
		/// </summary>
		public CDRCodecOutStream(ORBImpl a_oOrb, bool a_bEndianess)
		{
			m_oORB = a_oOrb;
			m_bBigEndianess = a_bEndianess;
			m_oBuffer = new Buffer(m_bBigEndianess, a_oOrb.prop.m_iBufferSizeOutStream);
		}
		
		public CDRCodecOutStream(ORBImpl a_oOrb)
		{
			m_oORB = a_oOrb;
			// default is 'true'
			m_bBigEndianess = true;
			m_oBuffer = new Buffer(m_bBigEndianess, a_oOrb.prop. m_iBufferSizeOutStream);
		}
		
		public Buffer getBuffer()
		{
			return m_oBuffer;
		}

		public override ORB orb()
		{
			return m_oORB;
		}
		
		/// <summary>
		/// The reader gets this buffer's bytes and the stream's current byte order.
		/// </summary>
		public override InputStream create_input_stream()
		{
			return new CDRCodecInStream(m_oORB, BigEndianess, getBuffer().getStream());
		}

		/// <summary>
		/// Every fixed-size primitive writer uses the same pattern: alignWr pads to the type's size
		/// relative to the current buffer, then writeEndi writes that many bytes taken from
		/// BitConverter.
		/// </summary>
		public override void write_ulonglong(ulong a_ul)
		{
			m_oBuffer.alignWr(8);
			m_oBuffer.writeEndi(BitConverter.GetBytes(a_ul), 8);
		}

		public override void write_ulong(uint a_ui)
		{
			m_oBuffer.alignWr(4);
			m_oBuffer.writeEndi(BitConverter.GetBytes(a_ui), 4);
		}

		public override void write_ushort(ushort a_us)
		{
			m_oBuffer.alignWr(2);
			m_oBuffer.writeEndi(BitConverter.GetBytes(a_us), 2);
		}

		public override void write_longlong(long a_l)
		{
			m_oBuffer.alignWr(8);
			m_oBuffer.writeEndi(BitConverter.GetBytes(a_l), 8);
		}

		public override void write_long(int a_l)
		{
			m_oBuffer.alignWr(4);
			m_oBuffer.writeEndi(BitConverter.GetBytes(a_l), 4);
		}

		public override void write_short(short a_s)
		{
			m_oBuffer.alignWr(2);
			m_oBuffer.writeEndi(BitConverter.GetBytes(a_s), 2);
		}

		/// <summary>
		/// Writes only the low byte of the char; no code set conversion takes place.
		/// </summary>
		public override void write_char(char a_c)
		{
			m_oBuffer.write((byte) (a_c));
		}

		/// <summary>
		/// In GIOP 1.2 a wchar is a length octet followed by the encoded bytes, e.g. 'A' in UTF-16
		/// gives octet 2 then 00 41. The GIOP 1.0/1.1 UTF-16 form is a plain aligned ushort with no
		/// length.
		/// </summary>
		public override void write_wchar(char a_c)
		{
			byte[] l_abWChar;
			
			switch (WcharCodeSetId)
			{
				case 0: 
					throw new INV_OBJREF("Bad code set", 5, CompletionStatus.COMPLETED_NO);
				
				
				case PDUTool.CodeSetId.UTF_8: 
					if (GiopMinorVersion < 2)
					{
						throw new MARSHAL("wstring: UTF-8 is not supported for GIOP-Minor 1." + GiopMinorVersion.ToString(), 5, CompletionStatus.COMPLETED_NO);
					}
					l_abWChar = m_oUTF8Encoding.GetBytes(new String(a_c, 1));
					write_octet((byte) (l_abWChar.Length));
					m_oBuffer.write(l_abWChar, l_abWChar.Length);
					break;
				
				
				case PDUTool.CodeSetId.UTF_16: 
					if (GiopMinorVersion < 2)
					{
						write_ushort((ushort) (a_c));
					}
					else
					{
						l_abWChar = m_oUnicodeEncoding.GetBytes(new String(a_c, 1));
						write_octet((byte) (l_abWChar.Length));
						m_oBuffer.write(l_abWChar, l_abWChar.Length);
					}
					break;

				default: 
					throw new DATA_CONVERSION();
			}
		}

		public override void write_octet(byte a_b)
		{
			m_oBuffer.write(a_b);
		}

		public override void write_float(float a_f)
		{
			m_oBuffer.alignWr(4);
			m_oBuffer.writeEndi(BitConverter.GetBytes(a_f), 4);
		}

		public override void write_double(double a_d)
		{
			m_oBuffer.alignWr(8);
			m_oBuffer.writeEndi(BitConverter.GetBytes(a_d), 8);
		}

		/// <summary>
		/// Builds the 128-bit pattern from a double, so only the double's 52 fraction bits are
		/// carried over.
		/// </summary>
		public override void write_longdouble(double a_d)
		{
			/// CDR long double is IEEE 754 binary128: sign, 15 bits exponent, 112 bits fraction
			long l_lSign = BitConverter.DoubleToInt64Bits(a_d) & long.MinValue, l_lExp = 0, l_lFrac = 0;
			// Infinity and NaN get an all-ones exponent; NaN also sets the top fraction bit,
			// infinity leaves the fraction zero.
			if (!double.IsFinite(a_d))
			{
				l_lExp = 0x7FFF;
				l_lFrac = double.IsNaN(a_d) ? 1L << 51 : 0;
			}
			else if (a_d != 0)
			{
				// The exponent gets the binary128 bias of 16383. The mantissa is scaled to [1, 2),
				// and its fraction part is multiplied by 2^52 to give a 52-bit integer. Subnormal
				// doubles are normalised here. Example: 1.5 gives exponent 0x3FFF and fraction
				// 2^51.
				l_lExp = Math.ILogB(a_d) + 16383;
				l_lFrac = (long) ((Math.ScaleB(Math.Abs(a_d), -Math.ILogB(a_d)) - 1) * 4503599627370496.0);
			}
			byte[] l_arr = new byte[16];
			// The high word holds the sign, the 15 exponent bits and the top 48 fraction bits
			// (fraction >> 4). The low word holds the remaining 4 bits in its top nibble. The low
			// word goes first in the array. Example: 1.5 gives high word 0x3FFF800000000000 and
			// low word 0.
			BitConverter.GetBytes(l_lFrac << 60).CopyTo(l_arr, 0);
			BitConverter.GetBytes(l_lSign | (l_lExp << 48) | (l_lFrac >> 4)).CopyTo(l_arr, 8);
			m_oBuffer.alignWr(8);
			m_oBuffer.writeEndi(l_arr, 16);
		}

		public override void write_fixed(decimal a_d)
		{
			throw new NO_IMPLEMENT();
		}

		public override void write_boolean(bool a_b)
		{
			m_oBuffer.write(a_b?(byte) (1):(byte) (0));
		}

		/// <summary>
		/// The length counts the terminating NUL, e.g. "abc" gives ulong 4 then 61 62 63 00. A null
		/// string is encoded the same as an empty one: length 1 and a single NUL.
		/// </summary>
		public override void write_string(string a_str)
		{
			byte[] l_abStr;

			if (a_str == null || a_str.Length == 0)
			{
				// considered as null
				write_ulong(1);
				write_char('\x0000');
			}
			else
			{
				switch (CharCodeSetId)
				{
					// default is same
					case 0: 
					case PDUTool.CodeSetId.ISO8859_1: 
						l_abStr = m_oASCIIEncoding.GetBytes( a_str );
						write_ulong((uint) (l_abStr.Length + 1));
						m_oBuffer.write(l_abStr, l_abStr.Length);
						write_char('\x0000');
						break;
					
					
					case PDUTool.CodeSetId.UTF_8: 
						l_abStr = m_oUTF8Encoding.GetBytes(a_str);
						write_ulong((uint) (l_abStr.Length + 1));
						m_oBuffer.write(l_abStr, l_abStr.Length);
						write_char('\x0000');
						break;
					
					default: 
						throw new DATA_CONVERSION();
				}
			}
		}

		/// <summary>
		/// An empty or null wstring is just a zero length with no terminator. In GIOP 1.2 the
		/// length is a byte count and no terminator follows, e.g. "ab" in UTF-16 gives 4 then 00 61
		/// 00 62.
		/// </summary>
		public override void write_wstring(string a_str)
		{
			int l_i;
			byte[] l_abWStr;
			
			if (a_str == null || a_str.Length == 0)
			{
				write_ulong(0);
			}
			else
			{
				switch (WcharCodeSetId)
				{
					case 0: 
						throw new INV_OBJREF("Bad code set", 5, CompletionStatus.COMPLETED_NO);
					
					
					case PDUTool.CodeSetId.UTF_8: 
						if (GiopMinorVersion < 2)
						{
							throw new MARSHAL("wstring: UTF-8 is not supported for GIOP-Minor 1." + GiopMinorVersion.ToString(), 5, CompletionStatus.COMPLETED_NO);
						}
						l_abWStr = m_oUTF8Encoding.GetBytes(a_str);
						write_ulong((uint) (l_abWStr.Length));
						m_oBuffer.write(l_abWStr, l_abWStr.Length);
						break;
					
					
					case PDUTool.CodeSetId.UTF_16: 
						if (GiopMinorVersion < 2)
						{
							// the length counts the terminating null wchar too
							write_ulong((uint) (a_str.Length + 1));
							for (l_i = 0; l_i < a_str.Length; l_i++)
							{
								write_ushort(a_str[l_i]);
							}
							write_ushort(0);
						}
						else
						{
							l_abWStr = m_oUnicodeEncoding.GetBytes(a_str);
							write_ulong((uint) (l_abWStr.Length));
							m_oBuffer.write(l_abWStr, l_abWStr.Length);
						}

						break;

					default: 
						throw new DATA_CONVERSION();
				}
			}
		}

		/// <summary>
		/// Writes the TypeCode and then the value. The value is written while the fresh recursion
		/// map filled by write_TypeCode is still in place, so recursive member TypeCodes resolve
		/// against this any's own TypeCode.
		/// </summary>
		public override void write_any(Any a_any)
		{
			// an any inside a value keeps the recursive TypeCodes of the value for its later members
			Hashtable l_oRecursiveTCMap = m_oRecursiveTCMap;
			m_oRecursiveRepId.Clear();
			m_oRecursiveTCMap = new Hashtable();
			write_TypeCode(a_any.type());
			a_any.write_value(this);
			m_oRecursiveTCMap = l_oRecursiveTCMap;
		}

		/// <summary>
		/// Each array writer sends elements one by one through the single-value writer, so
		/// alignment is applied per element; offset and length are only checked by the array
		/// indexer.
		/// </summary>
		public override void write_boolean_array(bool[] a_seq, int offset, int length)
		{
			for (int i = offset; i < offset + length; i++)
				write_boolean(a_seq[i]);
		}

		public override void write_char_array(char[] a_seq, int offset, int length)
		{
			for (int i = offset; i < offset + length; i++)
				write_char(a_seq[i]);
		}

		public override void write_wchar_array(char[] a_seq, int offset, int length)
		{
			for (int i = offset; i < offset + length; i++)
				write_wchar(a_seq[i]);
		}

		public override void write_octet_array(byte[] a_seq, int offset, int length)
		{
			for (int i = offset; i < offset + length; i++)
				write_octet(a_seq[i]);
		}

		public override void write_short_array(short[] a_seq, int offset, int length)
		{
			for (int i = offset; i < offset + length; i++)
				write_short(a_seq[i]);
		}

		public override void write_ushort_array(ushort[] a_seq, int offset, int length)
		{
			for (int i = offset; i < offset + length; i++)
				write_ushort(a_seq[i]);
		}

		public override void write_long_array(int[] a_seq, int offset, int length)
		{
			for (int i = offset; i < offset + length; i++)
				write_long(a_seq[i]);
		}

		public override void write_ulong_array(uint[] a_seq, int offset, int length)
		{
			for (int i = offset; i < offset + length; i++)
				write_ulong(a_seq[i]);
		}

		public override void write_longlong_array(long[] a_seq, int offset, int length)
		{
			for (int i = offset; i < offset + length; i++)
				write_longlong(a_seq[i]);
		}

		public override void write_ulonglong_array(ulong[] a_seq, int offset, int length)
		{
			for (int i = offset; i < offset + length; i++)
				write_ulonglong(a_seq[i]);
		}

		public override void write_float_array(float[] a_seq, int offset, int length)
		{
			for (int i = offset; i < offset + length; i++)
				write_float(a_seq[i]);
		}

		public override void write_double_array(double[] a_seq, int offset, int length)
		{
			for (int i = offset; i < offset + length; i++)
				write_double(a_seq[i]);
		}

		/// <summary>
		/// A null reference is written as an empty type id followed by a zero profile count.
		/// </summary>
		public override void write_Object(Object a_obj)
		{
			if (a_obj == null)
			{
				write_string("");
				write_ulong(0);
			}
			else
			{
				// dynamic cast
				ObjectImpl l_oOImp = (a_obj as ObjectImpl);
				// If any step fails, including a null from the 'as' cast or a delegate of another
				// type, the object is registered with the ORB and written as a local corbaloc
				// reference instead. The hard cast there throws if the object is not an
				// ObjectImpl.
				try
				{
					Dralevik.CORBA.portable.Delegate l_oD = l_oOImp._get_delegate();
					ObjectBaseImpl l_oORI = (ObjectBaseImpl) l_oD;
					ObjectReference l_oOR = l_oORI.object_reference();
					Dralevik.IOP.IORHelper.write(this, l_oOR.IOR);
				}
				catch
				{
					// hard cast
					string l_strObjkey = ORB.addInternalObjImpl((ObjectImpl) a_obj);
					ObjRefHdl l_ObjRefHdl = new ObjRefHdl(( "corbaloc:iiop:1.2@localhost:0/" + l_strObjkey), ORB);
					Dralevik.IOP.IORHelper.write(this, l_ObjRefHdl.IOR);
				}
			}
		}

		/// <summary>
		/// The outermost call clears the offset map, so indirections never point into an earlier
		/// top-level TypeCode. Nested calls raise the depth counter and share the map.
		/// </summary>
		public override void write_TypeCode(TypeCode a_oTc)
		{
			if (a_oTc == null)
			{
				throw new BAD_PARAM("TypeCode is null");
			}
			TCKind l_oKind = a_oTc.kind();
			if (m_iTypeCodeDepth++ == 0)
			{
				m_oRecursiveRepId.Clear();
			}
				
			// do we know this type already?
			if ((((TypeCodeImpl) a_oTc).is_recursive() == true) && m_oRecursiveRepId.ContainsKey(a_oTc.id()))
			{
				writeRecursiveTypeCode(a_oTc);
			}
			else
			{
				uint l_i;
				int l_iBackupPos;
				int l_iLen;

				switch (l_oKind)
				{
					case TCKind.tk_null: 
					case TCKind.tk_void: 
					case TCKind.tk_short: 
					case TCKind.tk_long: 
					case TCKind.tk_ushort: 
					case TCKind.tk_ulong: 
					case TCKind.tk_float: 
					case TCKind.tk_double: 
					case TCKind.tk_boolean: 
					case TCKind.tk_char: 
					case TCKind.tk_octet: 
					case TCKind.tk_any: 
					case TCKind.tk_TypeCode: 
					case TCKind.tk_Principal: 
					case TCKind.tk_longlong: 
					case TCKind.tk_ulonglong: 
					case TCKind.tk_longdouble: 
					case TCKind.tk_wchar: 

						write_long((int) l_oKind);
						break;

					// Complex kinds put their parameters inside an encapsulation after the kind
					// long; simple kinds write the kind alone.
					case TCKind.tk_objref: 
						write_long((int) l_oKind);
						StartEncapsulation();
						write_string(a_oTc.id());
						write_string(a_oTc.name());
						EndEncapsulation();
						break;


					case TCKind.tk_struct: 
					case TCKind.tk_except: 
						
						if (m_oRecursiveRepId.ContainsKey(a_oTc.id()))
						{
							writeRecursiveTypeCode(a_oTc);
						}
						else
						{
							write_long((int) l_oKind);
							// The id is registered before the members are written, so a member
							// that refers back to this struct becomes an indirection instead of an
							// endless recursion. AbsPos is taken just after the kind long.
							l_iBackupPos = AbsPos;
							m_oRecursiveRepId.Add(a_oTc.id(), l_iBackupPos);
							m_oRecursiveTCMap[a_oTc.id()] = a_oTc;
							// for backward ref
							StartEncapsulation();
							write_string(a_oTc.id());
							write_string(a_oTc.name());
							l_iLen = ( int ) a_oTc.member_count();
							write_long(l_iLen);
							for (l_i = 0; l_i < l_iLen; l_i++)
							{
								write_string(a_oTc.member_name(l_i));
								write_TypeCode(a_oTc.member_type(l_i));
							}
							EndEncapsulation();
						}
						break;


					case TCKind.tk_enum: 

						write_long((int) l_oKind);
						StartEncapsulation();
						write_string(a_oTc.id());
						write_string(a_oTc.name());
						l_iLen = ( int ) a_oTc.member_count();
						write_long(l_iLen);
						for (l_i = 0; l_i < l_iLen; l_i++)
						{
							write_string(a_oTc.member_name(l_i));
						}
						EndEncapsulation();

						break;

					case TCKind.tk_union: 
						
						if (m_oRecursiveRepId.ContainsKey(a_oTc.id()))
						{
							writeRecursiveTypeCode(a_oTc);
						}
						else
						{
							write_long((int) l_oKind);
							m_oRecursiveRepId.Add(a_oTc.id(), AbsPos);
							m_oRecursiveTCMap[a_oTc.id()] = a_oTc;
							// for backward ref
							StartEncapsulation();
							write_string(a_oTc.id());
							write_string(a_oTc.name());
							// The default index is written before the members; every member then
							// carries a label value written without its own TypeCode.
							write_TypeCode(a_oTc.discriminator_type());
							write_long(a_oTc.default_index());
							l_iLen = ( int ) a_oTc.member_count();
							write_long(l_iLen);
							for (l_i = 0; l_i < l_iLen; l_i++)
							{
								// For the default member, a zero of the discriminator type is read
								// from an 8-byte zero buffer and written, e.g. a long
								// discriminator writes 0.
								if (l_i == a_oTc.default_index())
								{
									// default label value: a zero of the discriminator type
									write_AnyValue(a_oTc.discriminator_type(), new CDRCodecInStream(m_oORB, true, new byte[8]));
								}
								else
								{
									// non-default label value
									a_oTc.member_label(l_i).write_value(this);
								}
								write_string(a_oTc.member_name(l_i));
								write_TypeCode(a_oTc.member_type(l_i));
							}
							EndEncapsulation();
						}
						break;


					case TCKind.tk_string: 
					case TCKind.tk_wstring: 
						
						write_long((int) l_oKind);
						// The bound is written straight after the kind, with no encapsulation.
						write_long(( int ) a_oTc.length());
						break;


					case TCKind.tk_fixed: 
						
						write_long((int) l_oKind);
						// Fixed TypeCodes write digits as ushort and scale as short, also without
						// an encapsulation.
						write_ushort(a_oTc.fixed_digits());
						write_short(a_oTc.fixed_scale());
						break;


					case TCKind.tk_sequence: 
					case TCKind.tk_array: 

						write_long((int) l_oKind);
						StartEncapsulation();
						write_TypeCode(a_oTc.content_type());
						write_long(( int ) a_oTc.length());
						EndEncapsulation();

						break;

					case TCKind.tk_alias: 

						write_long((int) l_oKind);
						StartEncapsulation();
						write_string(a_oTc.id());
						write_string(a_oTc.name());
						write_TypeCode(a_oTc.content_type());
						EndEncapsulation();

						break;


					case TCKind.tk_value: 
						
						if (m_oRecursiveRepId.ContainsKey(a_oTc.id()))
						{
							writeRecursiveTypeCode(a_oTc);
						}
						else
						{
							// for backward ref
							write_long((int) l_oKind);
							// Registered before the concrete base and the members, so
							// self-references inside them become indirections.
							m_oRecursiveRepId.Add(a_oTc.id(), (AbsPos));
							m_oRecursiveTCMap[a_oTc.id()] = a_oTc;
							StartEncapsulation();
							write_string(a_oTc.id());
							write_string(a_oTc.name());
							write_short(a_oTc.type_modifier());
							write_TypeCode(a_oTc.concrete_base_type());
							l_iLen = ( int ) a_oTc.member_count();
							write_long(l_iLen);
							for (l_i = 0; l_i < l_iLen; l_i++)
							{
								write_string(a_oTc.member_name(l_i));
								write_TypeCode(a_oTc.member_type(l_i));
								write_short(a_oTc.member_visibility(l_i));
							}
							EndEncapsulation();
						}
						break;


					case TCKind.tk_value_box: 

						write_long((int) l_oKind);
						// Uses the indexer rather than Add, so a second value_box with the same id
						// overwrites the entry and no duplicate-key error is thrown.
						m_oRecursiveRepId[a_oTc.id()] = AbsPos;
						m_oRecursiveTCMap[a_oTc.id()] = a_oTc;
						StartEncapsulation();
						write_string(a_oTc.id());
						write_string(a_oTc.name());
						write_TypeCode(a_oTc.content_type());
						EndEncapsulation();

						break;


					case TCKind.tk_abstract_interface: 
						
						if (m_oRecursiveRepId.ContainsKey(a_oTc.id()))
						{
							writeRecursiveTypeCode(a_oTc);
						}
						else
						{
							write_long((int) l_oKind);
							StartEncapsulation();
							write_string(a_oTc.id());
							write_string(a_oTc.name());
							EndEncapsulation();
						}
						break;
					
					default: 
						throw new MARSHAL("Cannot handle TypeCode with kind: " + l_oKind);
				}
			}
			m_iTypeCodeDepth--;
		}

		/// <summary>
		/// Writes -1 and then an offset measured from the offset field back to the kind long.
		/// Example: kind at 16 (stored 20), -1 at 100, offset field at 104 gives 20 - 104 - 4 = -88
		/// = 16 - 104.
		/// </summary>
		private void  writeRecursiveTypeCode(TypeCode a_oTc)
		{
			write_long(- 1);
			int l_iOffset = (( int ) (m_oRecursiveRepId[a_oTc.id()])) - AbsPos - 4;
			write_long(l_iOffset);
		}
		
		/// <summary>
		/// Copies the discriminator from ins, then looks for the first non-default member whose
		/// label equals it and copies that member's value. If no label matches, the default member
		/// is copied; if there is no default (-1), only the discriminator is written. Example:
		/// labels 1, 2 and a default, with discriminator 5, select the default member.
		/// </summary>
		public  void  write_value_case_union(TypeCode tc, Dralevik.CORBA.portable.InputStream ins)
		{
			TypeCode switchType = tc.discriminator_type();
			// Aliases are unwrapped so the switch sees the underlying discriminator kind.
			while (switchType.kind() == TCKind.tk_alias)
				switchType = switchType.content_type();
			int default_index = tc.default_index();
			int used_index = - 1;
				
			switch (switchType.kind())
			{
				case TCKind.tk_short: 
					short b = ins.read_short();
					write_short(b);
					for (uint i = 0; i < tc.member_count(); i++)
					{
						if (i != default_index && b == tc.member_label(i).extract_short())
						{
							used_index = ( int ) (i);
							break;
						}
					}
					break;
					
					
				case TCKind.tk_ushort: 
					ushort s = ins.read_ushort();
					write_ushort(s);
					for (uint i = 0; i < tc.member_count(); i++)
					{
						if (i != default_index && s == tc.member_label(i).extract_ushort())
						{
							used_index = ( int ) (i);
							break;
						}
					}
					break;
					
					
				case TCKind.tk_long: 
					int l = ins.read_long();
					write_long(l);
					for (uint i = 0; i < tc.member_count(); i++)
					{
						if (i != default_index && l == tc.member_label(i).extract_long())
						{
							used_index = ( int ) (i);
							break;
						}
					}
					break;
					
					
				case TCKind.tk_ulong: 
					uint ul = ins.read_ulong();
					write_ulong(ul);
					for (uint i = 0; i < tc.member_count(); i++)
					{
						if (i != default_index && (ul == tc.member_label(i).extract_ulong()))
						{
							used_index = ( int ) (i);
							break;
						}
					}
					break;
					
					
				case TCKind.tk_longlong: 
					long sl = ins.read_longlong();
					write_longlong(sl);
					for (uint i = 0; i < tc.member_count(); i++)
					{
						if (i != default_index && sl == tc.member_label(i).extract_longlong())
						{
							used_index = ( int ) (i);
							break;
						}
					}
					break;
					
					
				case TCKind.tk_ulonglong: 
					ulong sul = ins.read_ulonglong();
					write_ulonglong(sul);
					for (uint i = 0; i < tc.member_count(); i++)
					{
						if (i != default_index && sul == tc.member_label(i).extract_ulonglong())
						{
							used_index = ( int ) (i);
							break;
						}
					}
					break;
					
					
				case TCKind.tk_boolean: 
					bool bl = ins.read_boolean();
					write_boolean(bl);
					for (uint i = 0; i < tc.member_count(); i++)
					{
						if (i != default_index && bl == tc.member_label(i).extract_boolean())
						{
							used_index = ( int ) (i);
							break;
						}
					}
					break;
					
				case TCKind.tk_enum: 
					int e = ins.read_long();
					write_long(e);
					for (uint i = 0; i < tc.member_count(); i++)
					{
						if (i != default_index)
						{
							// Enum labels are read as a long from the label's own stream instead
							// of through an extract method.
							int li = tc.member_label(i).create_input_stream().read_long();
							if (e == li)
							{
								used_index = ( int ) (i);
								break;
							}
						}
					}
					break;

				case TCKind.tk_char: 
					char c = ins.read_char();
					write_char(c);
					for (uint i = 0; i < tc.member_count(); i++)
					{
						if (i != default_index && c == tc.member_label(i).extract_char())
						{
							used_index = ( int ) (i);
							break;
						}
					}
					break;
					
				default: 
					throw new MARSHAL("Invalid union discriminator type: " + switchType);
			}
				
			if (used_index != - 1)
			{
				write_AnyValue(tc.member_type(( uint ) used_index), ins);
			}
			else if (default_index != - 1)
			{
				write_AnyValue(tc.member_type(( uint ) default_index), ins);
			}
		}

		/// <summary>
		/// Re-encodes one value of type tc from ins into this stream, so the output uses this
		/// stream's byte order and code sets, not those of the source.
		/// </summary>
		public void  write_AnyValue(TypeCode tc, Dralevik.CORBA.portable.InputStream ins)
		{
			if (tc == null)
				throw new BAD_PARAM("TypeCode is null");

			//
			// recursive type code
			//
			if (((TypeCodeImpl) tc).is_recursive())
			{
				// A recursive placeholder only names its id; the full TypeCode must already be
				// registered by write_TypeCode or write_any on this stream, otherwise MARSHAL is
				// raised.
				TypeCode tcRecursive = (TypeCode) m_oRecursiveTCMap[tc.id()];
				if (tcRecursive == null)
				{
					throw new MARSHAL("Recursive TypeCode not found for " + tc.id());
				}
				
				write_AnyValue(tcRecursive, ins);
			}

			switch (tc.kind())
			{
				case TCKind.tk_boolean: 
					write_boolean(ins.read_boolean());
					break;

				case TCKind.tk_char: 
					write_char(ins.read_char());
					break;

				case TCKind.tk_wchar: 
					write_wchar(ins.read_wchar());
					break;

				case TCKind.tk_octet: 
					write_octet(ins.read_octet());
					break;
					
				case TCKind.tk_short: 
					write_short(ins.read_short());
					break;
					
				case TCKind.tk_ushort: 
					write_ushort(ins.read_ushort());
					break;
					
				case TCKind.tk_long: 
					write_long(ins.read_long());
					break;
					
				case TCKind.tk_ulong: 
					write_ulong(ins.read_ulong());
					break;
					
				case TCKind.tk_float: 
					write_float(ins.read_float());
					break;
					
				case TCKind.tk_double: 
					write_double(ins.read_double());
					break;
					
				case TCKind.tk_longlong: 
					write_longlong(ins.read_longlong());
					break;

				case TCKind.tk_ulonglong: 
					write_ulonglong(ins.read_ulonglong());
					break;

				case TCKind.tk_any: 
					write_any(ins.read_any());
					break;
					
				case TCKind.tk_TypeCode: 
					write_TypeCode(ins.read_TypeCode());
					break;
					
				case TCKind.tk_Principal: 
					throw new NO_IMPLEMENT();
					
				case TCKind.tk_objref: 
					write_Object(ins.read_Object());
					break;
					
				case TCKind.tk_string: 
					write_string(ins.read_string());
					break;
					
				case TCKind.tk_wstring: 
					write_wstring(ins.read_wstring());
					break;
					
				case TCKind.tk_array: 
				{
					// Array lengths come from the TypeCode, so no count is copied; sequences,
					// below, copy their count first.
					int iLen = ( int ) (tc.length());
					for (int i = 0; i < iLen; i++)
					{
						write_AnyValue(tc.content_type(), ins);
					}
					break;
				}
					
					
				case TCKind.tk_sequence: 
				{
					int l = ins.read_long();
					write_long(l);
					TypeCode content = tc.content_type();
					for (int i = 0; i < l; i++)
					{
						write_AnyValue(content, ins);
					}
					break;
				}


				case TCKind.tk_except: 
					// An exception value begins with its repository id string, followed by the
					// members in order.
					write_string(ins.read_string());
					for (uint l_ui = 0; l_ui < tc.member_count(); l_ui++)
					{
						write_AnyValue(tc.member_type(l_ui), ins);
					}
					break;
					
				case TCKind.tk_struct: 
					for (uint l_ui = 0; l_ui < tc.member_count(); l_ui++)
					{
						write_AnyValue(tc.member_type(l_ui), ins);
					}
					break;
					
					
				case TCKind.tk_enum: 
					write_long(ins.read_long());
					break;
					
				case TCKind.tk_union: 
					write_value_case_union(tc, ins);
					break;
					
				case TCKind.tk_null: 
				case TCKind.tk_void: 
					break;
					
				case TCKind.tk_alias: 
					write_AnyValue(tc.content_type() , ins);
					break;

				case TCKind.tk_value: 
					write_value(ins.read_value((string) null), ( string ) null);
					break;
					
				case TCKind.tk_value_box: 
				{
					// The ORB supplies the boxed helper by repository id, and the same helper is
					// used for reading and writing.
					BoxedValueHelper l_oBH = m_oORB.retrieve_boxed_value_helper(tc.id());
					write_value(ins.read_value(l_oBH), l_oBH);
					break;
				}
					
					
				case TCKind.tk_abstract_interface: 
				{
					// Copies the boolean tag first: true means an object reference follows, false
					// means a value.
					bool l_b = ins.read_boolean();
					write_boolean(l_b);
					if (l_b)
					{
						write_Object(ins.read_Object());
					}
					else
					{
						write_value(ins.read_value((string) null), ( string ) null);
					}
					break;
				}

				default: 
					throw new MARSHAL("Cannot handle TypeCode with kind " + tc.kind());
			}
		}

		/// <summary>
		/// Returns an empty list unless the connection exists, has not yet sent code set
		/// information and the ORB does not suppress it. Otherwise it returns one CodeSets context
		/// built in a separate stream, so that context's alignment starts at its own byte-order
		/// octet.
		/// </summary>
		protected Dralevik.IOP.ServiceContext[] CreateServiceContextList(ORBImpl a_oOrb, ObjectBaseImpl a_oObj, bool a_bBigEndianess)
		{
			Dralevik.IOP.ServiceContext[] l_aSc = new Dralevik.IOP.ServiceContext[0];

			// First determine if there is any role for a CodeSet request
			if ((a_oObj.object_reference().Connection != null) &&
				(a_oObj.object_reference().Connection.CodeSetWasSent==false) &&
				(!this.ORB.prop.m_bSuppressCodeset) )
			{
				l_aSc = new Dralevik.IOP.ServiceContext[1];

				// Create encoding info for CodeSet info.
				CONV_FRAME.CodeSetContext l_oCSC = new CONV_FRAME.CodeSetContext( a_oObj.object_reference().Connection.CharCodeSet, a_oObj.object_reference().Connection.WcharCodeSet);
				CDRCodecOutStream l_oOutStr = new CDRCodecOutStream(a_oOrb, a_bBigEndianess);
		
				if (a_bBigEndianess)
				{
					l_oOutStr.write_octet(PDUTool.BIG_ENDIAN);
				}
				else
				{
					l_oOutStr.write_octet(1);
				}
		
				CONV_FRAME.CodeSetContextHelper.write(l_oOutStr, l_oCSC);
				Dralevik.IOP.ServiceContext l_oCSCOnt = new Dralevik.IOP.ServiceContext(Dralevik.IOP.CodeSets.value, l_oOutStr.getBuffer().getStream( 0 ) );
				l_aSc[0] = l_oCSCOnt;	      
				
				// Marks this stream as carrying code set information once the context has been
				// built.
				m_bHasCodeSetInfo = true;
			}
			
			return l_aSc;
		}
		
		/// <summary>
		/// Writes only the value's state, with no value tag or header. CustomValue is checked
		/// first, so a type that is both custom and streamable is written through marshal.
		/// </summary>
		public override void write_value(object a_oValue)
		{
			if (a_oValue is Dralevik.CORBA.portable.CustomValue)
			{
				DataOutputStream l_oOut = new DataOutputStreamImpl(this);
				((Dralevik.CORBA.portable.CustomValue) a_oValue).marshal(l_oOut);
			}
			else if (a_oValue is Dralevik.CORBA.portable.StreamableValue)
			{
				((Dralevik.CORBA.portable.StreamableValue) a_oValue)._write(this);
			}
			else
			{
				throw new BAD_PARAM("Unsupported Type: " + a_oValue.GetType().FullName);
			}
		}
		
		/// <summary>
		/// A null value is written as a 0 tag, and strings are boxed through the shared
		/// WStringValueHelper. Custom and streamable values get a header, one chunk of state and an
		/// end tag. Arrays go through ValueArrayHelper, and any other type needs a ValueCreator
		/// registered under its full type name, or BAD_PARAM is raised.
		/// </summary>
		public override void write_value(object a_oValue, string rep_id)
		{
			if (a_oValue == null)
			{
				write_long(0);
				return ;
			}
			
			if (a_oValue is string)
			{
				write_value(a_oValue, c_o_string_helper);
				return ;
			}

			bool l_bStreamableValue = a_oValue is StreamableValue;
			bool l_bCustomValue = a_oValue is CustomValue;

			// If value_is_new returns false it has already written the null tag or the
			// indirection, so nothing more is written here.
			if (l_bStreamableValue || l_bCustomValue)
			{
				// only write out new value
				if (value_is_new(a_oValue))
				{
					
					string[] rep_ids = null;
					
					if (l_bStreamableValue)
					{
						rep_ids = ((Dralevik.CORBA.portable.StreamableValue) a_oValue)._truncatable_ids();
					}
					if (l_bCustomValue)
					{
						rep_ids = ((Dralevik.CORBA.portable.CustomValue) a_oValue)._truncatable_ids();
					}
					
					// Truncatable ids win over the given repository id; with neither,
					// write_rep_ids writes a tag with no type information.
					if (rep_ids == null && rep_id != null)
					{
						rep_ids = new string[1] {rep_id};
					}
					
					// The header goes after value_is_new has aligned the cursor, so the value tag
					// lands at the position recorded for later indirections.
					write_rep_ids(rep_ids, (string) null);
					StartChunk();
					write_value(a_oValue);
					EndValue();
				}
			}
			else
			{
				System.Type l_oType = a_oValue.GetType();
				
				//
				// If the value is an array, create an ArrayValueHelper and use that.
				//
				if (l_oType.IsArray)
				{
					Array l_aArray = (Array) a_oValue;
					ValueArrayHelper l_oValueArrayHelper = new ValueArrayHelper(l_aArray, m_oORB);
					write_value(a_oValue, l_oValueArrayHelper);
				}
				else
				{
					//
					// Search for a suitable ValueCreator.
					//
					String l_strType = l_oType.FullName;
					
					Dralevik.CORBA.portable.ValueCreator l_oValCreator = m_oORB.lookup_value_creator(l_strType);
					if (l_oValCreator != null)
					{
						Dralevik.CORBA.portable.ValueBase l_oVB = l_oValCreator.create_value(a_oValue);
						write_value(l_oVB, (string) null);
					}
					else
					{
						throw new BAD_PARAM("Unsupported Type: " + l_strType);
					}
				}
			}
		}
		
		/// <summary>
		/// Boxed values are always written with a single repository id taken from the helper, then
		/// chunked like other values.
		/// </summary>
		public override void write_value(object a_oValue, Dralevik.CORBA.portable.BoxedValueHelper factory)
		{
			// only write out new values, otherwise write indirection tag
			if (value_is_new(a_oValue))
			{
				if (factory != null)
				{
					string[] rep_ids = new string[1];
					rep_ids[0] = factory.get_id();
					
					write_rep_ids(rep_ids, (string) null);
					StartChunk();
					factory.write_value(this, a_oValue);
					EndValue();
				}
				else
				{
					throw new BAD_PARAM();
				}
			}
		}
		
		/// <summary>
		/// A boolean says which form follows: true for an object reference, false for a value.
		/// </summary>
		public override void write_abstract_interface(object a_oObject)
		{
			if (a_oObject is Object)
			{
				write_boolean(true);
				write_Object((Object) a_oObject);
			}
			else
			{
				write_boolean(false);
				write_value(a_oObject, (string) null);
			}
		}
		
		
		/// <summary>
		/// Returns true only when the caller must write the value in full. A null writes the 0 tag,
		/// and a value already written writes -1 plus an offset from the offset field back to the
		/// first tag. Example: recorded 40, -1 written at 96, offset field at 100 gives -60.
		/// </summary>
		private bool value_is_new(object a_oValue)
		{
			if (a_oValue == null)
			{
				write_long(0);
				return false;
			}
			
			// Mapped values are keyed by their wrapped data, so two wrappers around one object are
			// shared.
			if (a_oValue is Dralevik.CORBA.portable.MappedValue)
				a_oValue = ((Dralevik.CORBA.portable.MappedValue) a_oValue).Mapped_Data;
			
			object l_oPos = m_oValueMap[a_oValue];
			
			//
			// If we have not written the value yet...
			//
			if (l_oPos == null)
			{
				// StartValue closes any open chunk of the enclosing value before the nested value
				// tag begins.
				StartValue();
				// Make 4-byte aligned, prior to saving position
				m_oBuffer.alignWr(4);
				// Positions here are relative to the current buffer, not AbsPos as in TypeCode
				// indirections.
				m_oValueMap.Add(a_oValue, m_oBuffer.WriteCursorPos);
				return true;
			}
			// mark as a recursive or shared value.
			else
			{
				write_long(- 1);
				write_long(( (int) l_oPos ) - m_oBuffer.WriteCursorPos);
				return false;
			}
		}
		
		/// <summary>
		/// The first occurrence of an id is written in full; later ones become -1 plus an offset
		/// back to where its string length starts.
		/// </summary>
		private void  write_rep_id(String rep_id)
		{
			object l_oPos = m_oRepIdMap[rep_id];
			
			if (l_oPos == null)
			{
				// Align buffer to make sure that Indirections will work
				m_oBuffer.alignWr(4);
				
				// Store the Rep ID's absolute position in the stream for use in indirection 
				// and write it to the buffer
				int l_iPos = m_oBuffer.WriteCursorPos;
				m_oRepIdMap.Add(rep_id, l_iPos);
				write_string(rep_id);
			}
			else
			{
				write_long(- 1);
				write_long(( (int) l_oPos ) - m_oBuffer.WriteCursorPos);
			}
		}
		
		/// <summary>
		/// Writes the count and then each id through write_rep_id, so single ids inside a list are
		/// shared as well.
		/// </summary>
		private void write_rep_id_list(string[] rep_id_list)
		{
			object l_oPos = m_oRepIdListMap[rep_id_list];
			
			if (l_oPos == null)
			{
				// Align buffer to make sure that Indirections will work
				m_oBuffer.alignWr(4);
				
				// Store the Rep ID List's absolute position in the stream for use in indirection 
				// and write it to the buffer
				int l_iPos = m_oBuffer.WriteCursorPos;
				m_oRepIdListMap.Add(rep_id_list, l_iPos);
				
				write_ulong((uint) (rep_id_list.Length));
				for (int i = 0; i < rep_id_list.Length; i++)
				{
					write_rep_id(rep_id_list[i]);
				}
			}
			else
			{
				write_long(- 1);
				write_long(( (int) l_oPos ) - m_oBuffer.WriteCursorPos);
			}
		}
		
		
		private void write_codebase(string codebase)
		{
			object l_oPos = m_oCodeBaseMap[codebase];
			
			if (codebase == null)
			{
				// Align buffer to make sure that Indirections will work
				m_oBuffer.alignWr(4);
				
				// Store the Code Base's absolute position in the buffer for use in indirection
				int l_iPos = m_oBuffer.WriteCursorPos;
				m_oCodeBaseMap.Add(codebase, l_iPos);
			}
			else
			{
				write_long(- 1);
				write_long(( (int) l_oPos ) - m_oBuffer.WriteCursorPos);
			}
		}
		
		
		/// <summary>
		/// The value tag starts at 0x7fffff00 and always sets the chunked bit 0x08. A single id
		/// adds 0x02 and a list adds 0x06, e.g. one id with no codebase gives 0x7fffff0a. Both
		/// callers in this class pass a null codebase.
		/// </summary>
		private void write_rep_ids(string[] rep_ids, string codebase)
		{
			long i_vt = 0x7fffff00;
			
			//
			// Check if we have multiple repository IDs for value.
			//
			if (rep_ids != null)
			{
				//
				// Check if the code base is present.
				//
				if (codebase != null)
				{
					i_vt = i_vt | 0x01;
				}
				//
				// Check if we have multiple repository ids.
				//
				if (rep_ids.Length > 1)
				{
					i_vt = i_vt | 0x06;
				}
				else
				{
					i_vt = i_vt | 0x02;
				}
			}

			i_vt = i_vt | 0x08;

			write_long((int) i_vt);

			//
			// Write the code base if it present.
			//
			if ((i_vt & 0x01) == 0x01)
				write_codebase(codebase);

			//
			// Write the repository ID information.
			//
			if ((i_vt & 0x06) == 0x06)
			{
				write_rep_id_list(rep_ids);
			}
			else if ((i_vt & 0x02) == 0x02)
			{
				write_rep_id(rep_ids[0]);
			}
		}
		
		/// <summary>
		/// The nesting depth goes down for each new value, so the outermost value ends with tag -1,
		/// a nested one with -2, and so on.
		/// </summary>
		private void  StartValue()
		{
			//
			// Write out current chunk length prior to starting new value.
			//
			WriteChunkLength(false);

			m_iValueNestingDepth--;
		}
		
		/// <summary>
		/// The length is patched later by WriteChunkLength, measured from the position recorded
		/// here.
		/// </summary>
		private void  StartChunk()
		{
			//
			// Write out place holder for chunk length.
			//
			write_long(0);

			//
			// Keep track of chunk length offset position.
			//
			m_iChunkStartPos = m_oBuffer.WriteCursorPos;
		}
		
		/// <summary>
		/// Does nothing outside a value. Otherwise it closes the chunk, writes the negative depth
		/// as end tag and, if an outer value is still open, starts a new chunk for its remaining
		/// state.
		/// </summary>
		private void  EndValue()
		{
			if (m_iValueNestingDepth < 0)
			{
				//
				// Write out the current chunk length prior to adding the end tag.
				//
				WriteChunkLength(true);

				// An empty chunk directly after the previous end tag is removed along with that
				// end tag, so one end tag closes both levels. Example: inner tag -2 at 60, empty
				// chunk length at 64, cursor 68; the cursor goes back to 60 and -1 is written
				// there.
				if (m_iValueEndPos == m_oBuffer.WriteCursorPos - 4)
				{
					//
					// No new data in chunk, rewind buffer to ignore dummy chunk.
					//
					m_oBuffer.WriteCursorPos = (m_iValueEndPos - 4);
				}

				//
				// Write out the end tag value.
				//
				write_long(m_iValueNestingDepth);

				//
				// Keep track of end taga postion for update on end tag.
				// 
				m_iValueEndPos = m_oBuffer.WriteCursorPos;

				//
				// Decrement the end tag count.  Write out an empty chunk if not at the
				// end of the nested value chain.
				//
				m_iValueNestingDepth++;
				if (m_iValueNestingDepth < 0)
				{
					StartChunk();
				}
			}
		}
		
		/// <summary>
		/// Patches the open chunk's placeholder with the number of bytes written since it. If the
		/// chunk is empty and no end tag follows, the cursor is left on the placeholder, so the
		/// next write overwrites it. Example: placeholder at 20, start 24, cursor 24 gives cursor
		/// 20.
		/// </summary>
		private void WriteChunkLength(bool bValueEndTagFollows)
		{
			if (m_iChunkStartPos > 0)
			{
				int iPos = m_oBuffer.WriteCursorPos;
				m_oBuffer.WriteCursorPos = m_iChunkStartPos - 4;
					
				//
				// Calculate the chunk length.
				//
				int iChunkLen = iPos - m_iChunkStartPos;
					
				//
				// Only write out the chunk length if the chunk is either non-empty
				// or the value end tag follows.
				//
				if (iChunkLen > 0 || bValueEndTagFollows == true)
				{
					write_long(iChunkLen);
					m_oBuffer.WriteCursorPos = iPos;
				}
				m_iChunkStartPos = - 1;

			}
		}


		/// <summary>
		/// Saved outer state for one open encapsulation: the outer buffer, its byte order and the
		/// position just after the length placeholder.
		/// </summary>
		private class Encapsulation
		{
			public int m_iEncapsulationStartPoint;
			public Buffer m_oDefBuffer = null;
			public bool m_bDefBigEndianess = false;
		}

		/// <summary>
		/// Holds a record only during a Start or End call; the stack keeps the open encapsulations
		/// between calls.
		/// </summary>
		private Encapsulation m_oEncapsulation = null;
	}
}
