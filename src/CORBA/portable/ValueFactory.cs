namespace Dralevik.CORBA.portable {

/** public interface ValueFactory ... */
public interface ValueFactory
{
	/// <summary>
	/// Builds a value from the stream; the result is an untyped object.
	/// </summary>
	object read_value(InputStream a_oInStream);
}
}
