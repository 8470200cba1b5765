/*
 * Adds a read-only RequestProcessingPolicyValue to the base policy operations.
 */
using Dralevik.CORBA;

namespace Dralevik.PortableServer {
	public interface RequestProcessingPolicyOperations : Dralevik.CORBA.PolicyOperations {
		RequestProcessingPolicyValue value { get; }
	}
}
