using System.Runtime.InteropServices;


namespace Dralevik.CORBA {

[ComVisible(true)]
public interface PolicyOperations {
	/// <summary>
	/// Unsigned 32-bit, the same type PolicyTypeHelper reads and writes.
	/// </summary>
	uint		policy_type { get; }
	Policy		copy();
	void		destroy();
} // End of interface PolicyOperations
/** IDL signature interface Policy */
public interface Policy : PolicyOperations, Object, portable.IDLEntity
{
}

} // End of namespace Dralevik.CORBA
