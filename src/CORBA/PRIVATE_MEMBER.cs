using Dralevik.CORBA.portable;


namespace Dralevik.CORBA {

/** const */
public struct PRIVATE_MEMBER : IDLEntity {
	/// <summary>
	/// Paired with PUBLIC_MEMBER (1); the two must stay distinct.
	/// </summary>
	public const short value = 0;
}
} // End of namespace Dralevik.CORBA
