/*
 * Describes one code set entry: a native code set id plus an optional list of conversion code set
 * ids. The helper writes the native id, then a signed long count, then each conversion id through
 * CodeSetIdHelper, and reads them back in that same order. insert and extract run the same write
 * and read over an Any's streams, and insert first stamps the Any with the cached type code.
 */
using Dralevik.CORBA.portable;
using Dralevik.CORBA;

//
// IDL:omg.org/CONV_FRAME/CodeSetComponent:1.0
//

namespace Dralevik.CONV_FRAME
{
	public struct CodeSetComponent:IDLEntity
	{
		/**
		* <code>public uint native_code_set</code>
		*/
		public uint native_code_set;

		/**
		* <code>public uint[] conversion_code_sets</code>
		*/
		public uint[] conversion_code_sets;

		public CodeSetComponent( uint native_code_set, uint[] conversion_code_sets)
		{
			this.native_code_set = native_code_set;
			this.conversion_code_sets = conversion_code_sets;
		}
	}

	public partial class CodeSetComponentHelper
	{
		private static bool _active =  false;
		private static string _id = "IDL:omg.org/CONV_FRAME/CodeSetComponent:1.0";
		private static TypeCode _typeCode = null;
		public static string id()
		{
			return _id;
		}
		public static TypeCode type()
		{
			if (_typeCode == null)
			{
				_typeCode = create_type();
			}
			return _typeCode;
		}

		public static void insert(Dralevik.CORBA.Any a,CodeSetComponent s)
		{
			a.type(type());
			write(a.create_output_stream(),s);
		}
		public static CodeSetComponent extract(Dralevik.CORBA.Any a)
		{
			return read(a.create_input_stream());
		}

		public static void write(Dralevik.CORBA.portable.OutputStream outpStream,CodeSetComponent s)
		{
			if ((object)s == null)
			{
				throw new BAD_PARAM();
			}
			CodeSetIdHelper.write(outpStream,s.native_code_set);
			// A null conversion list and an empty one both go out as a count of 0.
			if (s.conversion_code_sets == null)
			{
				outpStream.write_long(0);
			}
			else
			{
				outpStream.write_long(s.conversion_code_sets.Length);
				for (int i=0;i < s.conversion_code_sets.Length;i++)
				{
					CodeSetIdHelper.write(outpStream,s.conversion_code_sets[i]);
				}
			}
		}
		public static CodeSetComponent read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			CodeSetComponent _result = new CodeSetComponent();
			_result.native_code_set = CodeSetIdHelper.read(inpStream);
			int _len = inpStream.read_long();
			// A count of 0 reads back as null, not as an empty array, so a list written empty
			// returns as null and readers must null-check conversion_code_sets.
			if (_len == 0)
			{
			 _result.conversion_code_sets = null;
			}
			else
			{
				_result.conversion_code_sets = new uint[_len];
				for (int _idx0=0;_idx0 < _len;_idx0++)
				{
					_result.conversion_code_sets[_idx0] = CodeSetIdHelper.read(inpStream);
				}
			}
			return _result;
		}
	}
}
