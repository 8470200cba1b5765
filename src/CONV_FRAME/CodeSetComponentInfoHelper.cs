/*
 * Converts a CodeSetComponentInfo to and from CORBA streams and Any values. insert stamps the Any
 * with the TypeCode cached by type and writes into the Any's output stream, and extract reads back
 * from its input stream. Both fields go through CodeSetComponentHelper, ForCharData first and
 * ForWcharData second, and read must keep that order to decode what write produced.
 */
namespace Dralevik.CONV_FRAME
{

public partial class CodeSetComponentInfoHelper 
{
	private static string  _id = "IDL:omg.org/CONV_FRAME/CodeSetComponentInfo:1.0";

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

	public static void insert(Dralevik.CORBA.Any a, /*in*/ CodeSetComponentInfo s)
    {
        a.type(type());
        write(a.create_output_stream(), s);
    }

    public static CodeSetComponentInfo extract(Dralevik.CORBA.Any a)
    {
        return read(a.create_input_stream());
    }

    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, /*in*/ CodeSetComponentInfo s)
    {
		// Casting to object makes this a plain reference check that no overloaded == can change,
		// so null is rejected with BAD_PARAM before anything is written.
		if ((object)s == null)
	     {
	        throw new Dralevik.CORBA.BAD_PARAM();
	     }
	    CodeSetComponentHelper.write(outpStream, s.ForCharData);
	    CodeSetComponentHelper.write(outpStream, s.ForWcharData);
    }

    public static CodeSetComponentInfo read(Dralevik.CORBA.portable.InputStream inpStream)
    {
        CodeSetComponentInfo value = new CodeSetComponentInfo();
        value.ForCharData = CodeSetComponentHelper.read(inpStream);
        value.ForWcharData = CodeSetComponentHelper.read(inpStream);
        return value;
    }

}  

}
