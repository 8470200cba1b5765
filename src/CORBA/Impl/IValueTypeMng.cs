/*
 * Declares two string-keyed registries: value factories by id and value creators by type name.
 * Each has register, register-default-from-an-assembly, unregister and lookup. It also offers
 * lookups for value definitions and for boxed value helpers.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA.Impl {

interface IValueTypeMng
{
	Object get_value_def(string repid);

	ValueFactory register_value_factory(string a_strId, ValueFactory oFactory);
	ValueFactory register_value_default_factory(string a_strId, string a_strAssembly);
	void unregister_value_factory(string a_strId);
	ValueFactory lookup_value_factory(string a_strId);


	ValueCreator register_value_creator(string a_str_type, ValueCreator o_creator);
	ValueCreator register_value_default_creator(string a_str_type, string a_strAssembly);
	void unregister_value_creator(string a_str_type);
	ValueCreator lookup_value_creator(string a_str_type);

	Dralevik.CORBA.portable.BoxedValueHelper retrieve_boxed_value_helper(
		string a_strId);
}
}
