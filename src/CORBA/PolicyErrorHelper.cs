/*
 * Marshals the PolicyError exception as its repository id string followed by the reason code,
 * which goes through PolicyErrorCodeHelper. insert and extract wrap the same layout in an Any.
 */
namespace Dralevik.CORBA
{
	public partial class PolicyErrorHelper
	{
		private static bool _active = false;

		private static string  _id = "IDL:omg.org/CORBA/PolicyError:1.0";
		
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
		
		public static void insert(Any a, PolicyError s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}
		
		public static PolicyError extract(Any a)
		{
			return read(a.create_input_stream());
		}
		
		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, PolicyError s)
		{
			// Null throws BAD_PARAM before anything is written, so the stream gets no partial
			// record.
			if (s == null)
			{
				throw new BAD_PARAM();
			}
			outpStream.write_string(id());
			PolicyErrorCodeHelper.write(outpStream, s.reason);
		}
		public static PolicyError read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			// Discards the leading id string, leaving the stream at the reason code.
			inpStream.read_string();
			return new PolicyError
			                   {
				                   reason = PolicyErrorCodeHelper.read(inpStream)
				                   								};
		}
	}
}
