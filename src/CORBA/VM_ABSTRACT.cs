using Dralevik.CORBA.portable;


namespace Dralevik.CORBA {

/** const */
public struct VM_ABSTRACT : IDLEntity {
	/// <summary>
	/// Value modifier codes here run 0 to 3; keep them distinct.
	/// </summary>
	public const short value = 2;	
}
} // End of namespace Dralevik.CORBA
