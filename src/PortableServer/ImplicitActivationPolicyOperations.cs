/*
 * Adds a read-only ImplicitActivationPolicyValue to the base policy operations.
 */
using Dralevik.CORBA;

namespace Dralevik.PortableServer {
	public interface ImplicitActivationPolicyOperations : Dralevik.CORBA.PolicyOperations {
		ImplicitActivationPolicyValue value { get; }
	}
}
