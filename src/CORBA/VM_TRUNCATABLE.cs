using Dralevik.CORBA.portable;


namespace Dralevik.CORBA {

/** const */
public struct VM_TRUNCATABLE : IDLEntity {
	/// <summary>
	/// Highest value modifier code here, after VM_ABSTRACT (2).
	/// </summary>
	public const short value = 3;	
}
} // End of namespace Dralevik.CORBA
