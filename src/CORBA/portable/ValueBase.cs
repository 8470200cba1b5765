namespace Dralevik.CORBA.portable {

/** public interface ValueBase  ... */
public interface ValueBase: IDLEntity {
	/// <summary>
	/// Returns an array of repository id strings, so callers may get several.
	/// </summary>
	string[] _truncatable_ids();
}
}
