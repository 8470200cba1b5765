using Dralevik.CORBA.portable;


namespace Dralevik.CORBA {

/** const */
public struct PUBLIC_MEMBER : IDLEntity {
	/// <summary>
	/// Paired with PRIVATE_MEMBER (0); a const, so callers compile this value in.
	/// </summary>
	public const short value = 1;
}
} // End of namespace Dralevik.CORBA
