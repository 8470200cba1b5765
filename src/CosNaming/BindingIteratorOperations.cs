namespace Dralevik.CosNaming {

/** BindingIterator interface  
 */
public interface BindingIteratorOperations
{
	/// <summary>
	/// Both return false when no binding was produced; next_n takes an unsigned count.
	/// </summary>
	bool next_one(out Binding a_b);
	bool next_n(uint a_how_many, out Binding[] a_bl);
	void destroy();
} // End of interface 

}
