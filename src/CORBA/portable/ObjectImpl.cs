using System;

namespace Dralevik.CORBA.portable
{

	/// <summary>
	/// Overloads Dralevik.CORBA.Object with some methods which should be externally hidden. 
	/// </summary>
	public abstract class ObjectImpl : Dralevik.CORBA.Object
	{			
		/// <summary>
		/// Set only through _set_delegate. Every forwarding method below reads it through
		/// _get_delegate.
		/// </summary>
		private Delegate __delegate;

		/// <summary>
		/// Gets a string of Repository Identifiers.
		/// </summary>
		/// <returns></returns>
		abstract public string[] _ids();

		/// <summary>
		/// Internal method.
		/// 
		/// Retrieves the Delegate for this ObjectImpl.
		/// </summary>
		/// <returns></returns>
		public Delegate _get_delegate()
		{
			// Until a delegate is set, or after it is set to null, every forwarding call throws
			// BAD_OPERATION.
			if (__delegate == null) {
				throw new Dralevik.CORBA.BAD_OPERATION();
			}
			return __delegate;
		}

		/// <summary>
		/// Internal method.
		/// 
		/// Defines the ORB delegate for this ObjectImpl.
		/// </summary>
		/// <param name="oDele"></param>
		public void _set_delegate(Delegate oDele)
		{
			// Null is accepted here, and the failure surfaces on the next forwarding call.
			__delegate = oDele;
		}

		/// <summary>
		/// Internal method. 
		/// 
		/// Debuges the IOR.
		/// </summary>
		public void printIOR() 
		{
			_get_delegate().printIOR(this);
		}

		/// <summary>
		/// Internal method.
		/// 
		/// Indicates whether this CORBA.Object is a reference to the specified interface.
		/// </summary>
		/// <param name="repositoryIdentifier">The Repository Identifier to be tested for.</param>
		/// <returns>Whether the Object supports the Repository Identifier.</returns>
		public bool _is_a(string repositoryIdentifier) 
		{
			return _get_delegate().is_a(this, repositoryIdentifier);
		}

		/// <summary>
		/// Indicates whether this Dralevik.CORBA.Object reference is a reference to the CORBA object
		/// identified by another Dralevik.CORBA.Object object reference.
		/// </summary>
		/// <param name="other">The Object to test against.</param>
		/// <returns>Whether the other Object is equivalent.</returns>
		public bool _is_equivalent(Dralevik.CORBA.Object other) 
		{
			return _get_delegate().is_equivalent(this, other);
		}

		/// <summary>
		/// Internal method.
		/// </summary>
		/// <returns></returns>
		public bool _non_existent() 
		{
			return _get_delegate().non_existent(this);
		}

		/// <summary>
		/// Internal method.
		/// </summary>
		/// <param name="maximum"></param>
		/// <returns></returns>
		public int _hash(int maximum) 
		{
			// What maximum means is left to the delegate; Delegate.hashCode passes 0.
			return _get_delegate().hash(this, maximum);
		}

		/// <summary>
		/// Internal method.
		/// </summary>
		/// <returns></returns>
		public Dralevik.CORBA.Object _duplicate() 
		{
			return _get_delegate().duplicate(this);
		}

		/// <summary>
		/// Internal method.
		/// </summary>
		public void _release() 
		{
			_get_delegate().release(this);
		}

		/// <summary>
		/// Internal method.
		/// </summary>
		/// <param name="operation">The Operation to request to.</param>
		/// <returns></returns>
		public Dralevik.CORBA.Request _request(string operation) 
		{
			return _get_delegate().request(this, operation);
		}

		/// <summary>
		/// Stream-based request. With the base Delegate this throws NO_IMPLEMENT.
		/// </summary>
		public OutputStream _request(string operation, bool responseExpected) 
		{
			return _get_delegate().request(this, operation, responseExpected);
		}

		public InputStream _invoke(OutputStream output) 
		{
			return _get_delegate().invoke(this, output);
		}

		public void _releaseReply(InputStream input) 
		{
			_get_delegate().releaseReply(this, input);
		}

		/// <summary>
		/// Delegate.is_local is not virtual, so this always returns false.
		/// </summary>
		public bool _is_local()
		{
			return _get_delegate().is_local(this);
		}

	}
}
