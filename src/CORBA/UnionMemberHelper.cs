/*
 * Marshals a UnionMember as name, case label, TypeCode and type_def reference, in that order. read
 * builds a new UnionMember from the same sequence.
 */
namespace Dralevik.CORBA
{
	public partial class UnionMemberHelper
	{
		private static bool _active = false;
		
		private static string  _id = "IDL:omg.org/CORBA/UnionMember:1.0";
		
		public static string id()
		{
			return _id;
		}
		
		private static TypeCode _typeCode = null;
		public static TypeCode type()
		{
			if (_typeCode == null)
			{
				_typeCode = create_type();
			}
			return _typeCode;
		}
		public static void insert(Any a, UnionMember s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}
		
		public static UnionMember extract(Any a)
		{
			return read(a.create_input_stream());
		}
		
		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, UnionMember s)
		{
			// A reference null check that no == overload can change; null throws BAD_PARAM before
			// anything is written.
			if ((object)s == null)
			{
				throw new BAD_PARAM();
			}
			
			IdentifierHelper.write(outpStream, s.name);
			// The label goes as a full Any, so its own TypeCode travels with it and read_any
			// restores both.
			outpStream.write_any(s.label);
			TypeCodeHelper.write(outpStream, s.type);
			IDLTypeHelper.write(outpStream, s.type_def);
		}
		
		public static UnionMember read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			UnionMember __union = new UnionMember();
			__union.name = IdentifierHelper.read(inpStream);
			__union.label = inpStream.read_any();
			__union.type = TypeCodeHelper.read(inpStream);
			__union.type_def = IDLTypeHelper.read(inpStream);
			return __union;
		}
	}
}
