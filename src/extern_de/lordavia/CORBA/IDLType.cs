using System.Runtime.InteropServices;


namespace Dralevik.CORBA {

/** public interface IDLType ... */
[ComVisible(true)]
public interface IDLTypeOperations : IRObjectOperations
{
	/** Returns the typecode. */
	TypeCode type { get; }
} 
} // End of namespace Dralevik.CORBA
