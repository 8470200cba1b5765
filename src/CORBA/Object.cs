/*
 * Declares the operations that each object reference offers: type checks, equivalence, hashing,
 * duplicate and release, dynamic requests, and IOR printing.
 */
using System.Runtime.InteropServices;


namespace Dralevik.CORBA {

[ComVisible(true)]
public interface Object {
	bool		_is_a(string a_strRepositoryIdentifier);
	bool		_is_equivalent(Object a_oOtherObj);
	bool		_non_existent();
	int		_hash(int a_iMaximum);
	Object		_duplicate();
	void		_release();
	Request		_request(string a_strOperation);

	void printIOR();
}

} // End of namespace Dralevik.CORBA
