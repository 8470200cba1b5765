using Dralevik.CORBA.portable;


namespace Dralevik.CORBA {

/** const */
public struct VM_NONE : IDLEntity {
	/// <summary>
	/// Zero, the lowest of the value modifier codes 0 to 3.
	/// </summary>
	public const short value = 0;	
}
} // End of namespace Dralevik.CORBA
