/*
 * Base class for the object-reference operations that an Object passes to its delegate, each
 * taking the Object it acts for as self. Subclasses must supply the abstract members. The
 * stream-based request, invoke and orb throw NO_IMPLEMENT unless they are overridden, releaseReply
 * does nothing, and is_local, toString, hashCode and equals are non-virtual defaults.
 */
using System;

using Dralevik.CORBA.Impl;

namespace Dralevik.CORBA.portable
{
	public abstract class Delegate
	{
		public abstract Object duplicate( Object self );
		public abstract void release( Object self );
		public abstract bool is_a( Object self, System.String repository_id );
		public abstract bool non_existent( Object self );
		public abstract bool is_equivalent( Object self, Object rhs );
		public abstract void printIOR( Object self );
		public abstract int hash( Object self, int max );
		public abstract Request request( Object self, System.String operation );

		public virtual OutputStream request( Object self, System.String operation, bool responseExpected ){
			throw new NO_IMPLEMENT();
		}
		public virtual InputStream invoke( Object self, OutputStream outStream ){
			throw new NO_IMPLEMENT();
		}
		
		public virtual void  releaseReply( Object self, InputStream inpStream ){}
		
		public virtual ORB orb( Object self ){
			throw new NO_IMPLEMENT();
		}
		
		public System.Boolean is_local( Object self ){
			return false;
		}
		
		public System.String toString( Object self ){
			return "???:" + self.ToString();
		}
		
		public int hashCode( Object self ){
			// Passes 0 as the maximum to self._hash.
			return self._hash( 0 );
		}
		
		public bool equals( Object self, System.Object obj ){
			return ( self == obj );
		}
	}
}
