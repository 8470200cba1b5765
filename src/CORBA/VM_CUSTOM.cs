using Dralevik.CORBA.portable;


namespace Dralevik.CORBA {

/** const */
public struct VM_CUSTOM : IDLEntity {
	/// <summary>
	/// A const: callers embed 1 at compile time and need rebuilding on change.
	/// </summary>
	public const short value = 1;	
}
} // End of namespace Dralevik.CORBA
