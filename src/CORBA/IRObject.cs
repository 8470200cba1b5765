using System.Runtime.InteropServices;


namespace Dralevik.CORBA {

/** public interface IRObject ... */
[ComVisible(true)]
public interface IRObjectOperations
{
	/** Returns the definition kind.
	 * @return DefinitionKind
	 */
	DefinitionKind def_kind { get; }
	/** Destroys the object. */
	void destroy();
}

/** IDL signature interface IRObject */
public interface IRObject : IRObjectOperations, Object, portable.IDLEntity
{
}

} // End of namespace Dralevik.CORBA
