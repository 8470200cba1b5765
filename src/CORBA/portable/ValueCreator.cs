namespace Dralevik.CORBA.portable {

/** public interface ValueCreator ... */
public interface ValueCreator
{
	/// <summary>
	/// Wraps an arbitrary .NET object into a ValueBase.
	/// </summary>
	ValueBase create_value(object dotnetted);
}
}
