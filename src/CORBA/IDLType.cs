using System.Runtime.InteropServices;


namespace Dralevik.CORBA {

/** public interface IDLType ... */
[ComVisible(true)]
public interface IDLTypeOperations : IRObjectOperations
{
	/** Returns the typecode. */
	TypeCode type { get; }
} 
/** IDL signature interface IDLType */
public interface IDLType : IDLTypeOperations, IRObject, portable.IDLEntity
{
}

} // End of namespace Dralevik.CORBA
