using Dralevik.CORBA.portable;


namespace Dralevik.CORBA {

/** const */
public struct BAD_POLICY_TYPE : IDLEntity {
	/// <summary>
	/// A const is compiled into callers; changing it needs them rebuilt.
	/// </summary>
	public const short value = 2;	
}
} // End of namespace Dralevik.CORBA
