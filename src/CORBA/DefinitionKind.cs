namespace Dralevik.CORBA {

/** enum DefinitionKind */
public enum DefinitionKind
{
	/// <summary>
	/// No explicit values: position sets the number, e.g. dk_Attribute is 2, dk_LocalInterface 25;
	/// inserting shifts every later member.
	/// </summary>
	dk_none, // not used in a real definition
	dk_all,
	dk_Attribute,
	dk_Constant,
	dk_Exception,
	dk_Interface,
	dk_Module,
	dk_Operation,
	dk_Typedef,
	dk_Alias,
	dk_Struct,
	dk_Union,
	dk_Enum,
	dk_Primitive,
	dk_String,
	dk_Sequence,
	dk_Array,
	dk_Repository,
	dk_Wstring,
	dk_Fixed,
	dk_Value,
	dk_ValueBox,
	dk_ValueMember,
	dk_Native,
	dk_AbstractInterface,
	dk_LocalInterface,
};

} // End of namespace Dralevik.CORBA
