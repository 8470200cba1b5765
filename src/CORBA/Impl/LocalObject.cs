namespace Dralevik.CORBA.Impl
{
	/**
	* This is the base class for all implementations of local
	* objects. The methods of the <code>Object</code>
	* interface have a local implementation in this class.
	*/

	internal class LocalObject : Object
	{
		/**
		* Does nothing for local objects.
		*/
		public void printIOR()
		{
		}

		/**
		 *  Is this object of an equivalent or derived RepID as this interface.     
		 * 
		 *  @param repositoryIdentifier  The type to test.
		 *  @return Always false for local objects.
		 */
		public bool _is_a(string repositoryIdentifier)
		{
			// Never matches any repository id, not even its own.
			return false;
		}    
		/**
		 *  Is this object an equivalent RepID as this object.     
		 * 
		 *  @param other Object to test.
		 *  @return True if other is this object.
		 */
		public bool _is_equivalent(Object other)
		{
			// Only the same instance counts as equivalent.
			return (this == other);
		}
		/**
		 *  Does this object no longer exist. 
		 * 
		 *  @return True if object no longer exists.
		 */
		public bool _non_existent()
		{
			return false;
		}
		/**
		 *  Hashes an object.
		 * 
		 *  @param maximum A maximum hash bucket.
		 *  @return The maximum.
		 */
		public int _hash(int maximum)
		{
			// Returns maximum unchanged, so every local object hashes to the same value.
			return maximum;
		}
		/**
		 *  Get a new reference to this object. Added for compliance to OMG IDL to Java Mapping 1.2 
		 *  @return Reference to this object.
		 */
		public Object _duplicate()
		{
			// No copy is made; the same instance is returned.
			return this;
		}
		/**
		 *  Release all resources associated with this object.
		 */
		public void _release()
		{
		}
		/**
		 *  Create a request for the given method name.
		 * 
		 *  @param operation method name to create request for.
		 *  @return Always null for local objects.
		 */
		public Request _request(string operation)
		{
			// Callers must handle null, since local objects offer no request.
			return null;
		}
	}
}
