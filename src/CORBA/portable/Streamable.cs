/*
 * Declares self-streaming types that also report their own TypeCode.
 */
namespace Dralevik.CORBA.portable {

/** public interface Streamable ... */
public interface Streamable
{
	void _read(InputStream inpStream);
	void _write(OutputStream outpStream);
	TypeCode _type();
}
}
