/*
 * Adds a read-only IdAssignmentPolicyValue to the base policy operations.
 */
using Dralevik.CORBA;

namespace Dralevik.PortableServer {
	public interface IdAssignmentPolicyOperations : Dralevik.CORBA.PolicyOperations {
		IdAssignmentPolicyValue value { get; }
	}
}
