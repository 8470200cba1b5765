/*
 * Adds a read-only ServantRetentionPolicyValue to the base policy operations.
 */
using Dralevik.CORBA;

namespace Dralevik.PortableServer {
	public interface ServantRetentionPolicyOperations : Dralevik.CORBA.PolicyOperations {
		ServantRetentionPolicyValue value { get; }
	}
}
