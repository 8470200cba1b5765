/*
 * Marshals a ValueMember as seven fields in a fixed order, each through its own helper: name,
 * repository id, defining container id, version, TypeCode, type_def reference and access. read
 * fills a new ValueMember in exactly that order, so the two methods must change together.
 */
namespace Dralevik.CORBA
{
	public partial class ValueMemberHelper
	{
		private static bool _active = false;
		
		private static string  _id = "IDL:omg.org/CORBA/ValueMember:1.0";
		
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
		public static void  insert(Any a, ValueMember s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}
		
		public static ValueMember extract(Any a)
		{
			return read(a.create_input_stream());
		}
		
		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, ValueMember s)
		{
			// Null throws BAD_PARAM before any field is written.
			if ((object)s == null)
			{
				throw new BAD_PARAM();
			}
			IdentifierHelper.write(outpStream, s.name);
			// id and defined_in go through the same helper, so swapping their order in only one
			// method would exchange the two values without any error.
			RepositoryIdHelper.write(outpStream, s.id);
			RepositoryIdHelper.write(outpStream, s.defined_in);
			VersionSpecHelper.write(outpStream, s.version);
			TypeCodeHelper.write(outpStream, s.type);
			IDLTypeHelper.write(outpStream, s.type_def);
			VisibilityHelper.write(outpStream, s.access);
		}
		
		public static ValueMember read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			ValueMember __value = new ValueMember();
			__value.name = IdentifierHelper.read(inpStream);
			__value.id = RepositoryIdHelper.read(inpStream);
			__value.defined_in = RepositoryIdHelper.read(inpStream);
			__value.version = VersionSpecHelper.read(inpStream);
			__value.type = TypeCodeHelper.read(inpStream);
			__value.type_def = IDLTypeHelper.read(inpStream);
			__value.access = VisibilityHelper.read(inpStream);
			return __value;
		}
	}
}
