using Dralevik.CORBA.portable;


namespace Dralevik.CORBA {

/** const */
public struct UNSUPPORTED_POLICY_VALUE : IDLEntity {
	/// <summary>
	/// Highest of the policy error codes here, after BAD_POLICY_VALUE (3).
	/// </summary>
	public const short value = 4;	
}
} // End of namespace Dralevik.CORBA
