/*
 * Declares a naming context. It can bind, rebind, resolve and unbind objects or contexts by
 * compound name, create or destroy contexts, and list bindings.
 */
using Dralevik.CORBA;

namespace Dralevik.CosNaming {


/** NamingContext interface  
 */
public interface NamingContextOperations
{
	void		bind(NameComponent[] a_n, Dralevik.CORBA.Object a_obj);
	void		rebind(NameComponent[] a_n, Dralevik.CORBA.Object a_obj);
	void		bind_context(
		NameComponent[] a_n, NamingContext a_nc);
	void		rebind_context(
		NameComponent[] a_n, NamingContext a_nc);
	Dralevik.CORBA.Object	resolve(NameComponent[] a_n);
	void		unbind(NameComponent[] a_n);
	NamingContext	new_context();
	NamingContext	bind_new_context(NameComponent[] a_n);
	void		destroy();
	/// <summary>
	/// Returns up to a_how_many bindings directly, and returns an iterator for any bindings that
	/// remain.
	/// </summary>
	void		list(uint a_how_many, out Binding[] a_bl, out BindingIterator a_bi);
} // End of interface 


}
