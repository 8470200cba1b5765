/*
 * Declares the ORB contract. It turns references into strings and back, reaches initial services,
 * and runs the run, shutdown and destroy lifecycle. It also builds TypeCodes for each IDL
 * construct. Besides the orb.idl operations it adds recursive TypeCode creation, a delegate hook,
 * value factory registration and control of debug output.
 */
using System.IO;
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA {

public interface ORB
{
	/** return the identifier of the orb */
	string id();
	string object_to_string(Object a_obj);
	Object string_to_object(string a_strIOR);
	string[] list_initial_services();
	Object resolve_initial_references(string a_strObjectName);
	void run();
	void shutdown(bool a_bWaitForCompletion);
	void destroy();

	// from Orb.idl
	Any		create_any();
	TypeCode	get_primitive_tc(TCKind a_tcKind);
	TypeCode	create_struct_tc(string a_strId, string a_strName, StructMember[] a_strucMembers);
	TypeCode	create_union_tc(string a_strId, string a_strName, TypeCode a_tcDiscriminatorType, UnionMember[] a_unMembers);
	TypeCode	create_enum_tc(string a_strId, string a_strName, string[] a_strMembers);
	TypeCode	create_alias_tc(string a_strId, string a_strName, TypeCode a_tcOriginalType);
	TypeCode	create_exception_tc(string a_strId, string a_strName, StructMember[] a_strucMembers);
	TypeCode	create_interface_tc(string a_strId, string a_strName);
	/// <summary>
	/// In the IDL mapping, a bound of 0 means the string is unbounded.
	/// </summary>
	TypeCode	create_string_tc(int a_iBound);
	TypeCode	create_wstring_tc(int a_iBound);
	TypeCode	create_sequence_tc(int a_iBound, TypeCode a_tcElementType);
        /// <summary>
        /// Refers to an enclosing type a_iOffset levels up instead of naming it, which lets a
        /// struct hold a sequence of itself.
        /// </summary>
        TypeCode	create_recursive_sequence_tc(int a_iBound, int a_iOffset);
	TypeCode	create_array_tc(int a_iLength, TypeCode a_tcElementType);
	TypeCode	create_native_tc(string a_strId, string a_strName);

	TypeCode create_abstract_interface_tc(
		string a_strId, string a_strName);
	TypeCode create_value_tc(string id, string name,
		short type_modifier, TypeCode concrete_base,
		ValueMember[] members);
	TypeCode create_value_box_tc(string id, string name,
		TypeCode boxed_type);

	TypeCode	create_fixed_tc(ushort a_sDigits, short a_sScale);
	// non orb.idl
	TypeCode	create_recursive_tc(string a_strId);
	void		set_delegate(object a_oWrapper);
	Object get_value_def(string repid);

	ValueFactory register_value_factory(string id,
		ValueFactory factory);
	ValueFactory register_value_default_factory(string id,
		string assembly);
	void unregister_value_factory(string id);
	ValueFactory lookup_value_factory(string id);

	/// <summary>
	/// initDebug starts debug output, and one overload takes the TextWriter to write to;
	/// setDebugLevel and deinitDebug change and end it.
	/// </summary>
	void initDebug();
	void initDebug(TextWriter streamWriter);
	void setDebugLevel(int iDebugLevel);
	void deinitDebug();
}

} // End of namespace Dralevik.CORBA
