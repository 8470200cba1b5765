/*
 * Adds conversions between names, strings and URLs, and resolution by string name.
 */
using Dralevik.CORBA;

namespace Dralevik.CosNaming {


/** NamingContextExt interface  
 */
public interface NamingContextExtOperations : NamingContextOperations
{
	string to_string(NameComponent[] a_n);
	NameComponent[] to_name(string a_sn);
	string to_url(string a_addr, string a_sn);
	CORBA.Object resolve_str(string a_n);
} // End of interface 


}
