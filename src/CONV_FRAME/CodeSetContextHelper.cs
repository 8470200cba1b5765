/*
 * Converts a CodeSetContext to and from CORBA streams and Any values. insert stamps the Any with
 * the TypeCode cached by type and then writes into the Any's output stream, and extract reads from
 * its input stream. The two code set ids go through CodeSetIdHelper, char_data before wchar_data,
 * and read decodes them in that same order.
 */
namespace Dralevik.CONV_FRAME
{

public partial class CodeSetContextHelper 
{
	private static string  _id = "IDL:omg.org/CONV_FRAME/CodeSetContext:1.0";

	private static Dralevik.CORBA.TypeCode _typeCode = null;
	private static bool _active = false;

	public static string id()
	{
		return _id;
	}

	public static Dralevik.CORBA.TypeCode type()
	{
		if (_typeCode == null)
		{
			_typeCode = create_type();
		}

		return _typeCode;
	}

	public static void insert(Dralevik.CORBA.Any a, /*in*/ CodeSetContext s)
    {
        a.type(type());
        write(a.create_output_stream(), s);
    }

    public static CodeSetContext extract(Dralevik.CORBA.Any a)
    {
        return read(a.create_input_stream());
    }

    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, /*in*/ CodeSetContext s)
    {
		// The object cast keeps this a reference check; a null context raises BAD_PARAM before
		// either id is written.
		if ((object)s == null)
	     {
	        throw new Dralevik.CORBA.BAD_PARAM();
	     }
	    CodeSetIdHelper.write(outpStream, s.char_data);
	    CodeSetIdHelper.write(outpStream, s.wchar_data);
    }

    public static CodeSetContext read(Dralevik.CORBA.portable.InputStream inpStream)
    {
        CodeSetContext value = new CodeSetContext();
        value.char_data = CodeSetIdHelper.read(inpStream);
        value.wchar_data = CodeSetIdHelper.read(inpStream);
        return value;
    }

}  

}
