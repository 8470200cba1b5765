/*
 * Adds a read-only ThreadPolicyValue to the base policy operations.
 */
using Dralevik.CORBA;

namespace Dralevik.PortableServer {
	public interface ThreadPolicyOperations : Dralevik.CORBA.PolicyOperations {
		ThreadPolicyValue value { get; }
	}
}
