using Dralevik.CORBA.portable;


namespace Dralevik.CORBA {

/** const */
public struct UNSUPPORTED_POLICY : IDLEntity {
	/// <summary>
	/// Sits between BAD_POLICY (0) and BAD_POLICY_TYPE (2).
	/// </summary>
	public const short value = 1;	
}
} // End of namespace Dralevik.CORBA
