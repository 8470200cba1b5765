using Dralevik.CORBA.portable;


namespace Dralevik.CORBA {

/** const */
public struct BAD_POLICY_VALUE : IDLEntity {
	/// <summary>
	/// Follows BAD_POLICY_TYPE (2); UNSUPPORTED_POLICY_VALUE is 4.
	/// </summary>
	public const short value = 3;	
}
} // End of namespace Dralevik.CORBA
