/*
 * Declares how a boxed value is read, written and identified.
 */
namespace Dralevik.CORBA.portable {

/** public interface BoxedValueHelper ... */
public interface BoxedValueHelper
{
	object read_value(InputStream a_inpStream);
	void write_value(OutputStream output, object obj);
	string get_id();
}
}
