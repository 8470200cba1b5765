/*
 * IMPLICIT_ACTIVATION is 0, so a defaulted value means implicit activation.
 */
namespace Dralevik.PortableServer {
	public enum ImplicitActivationPolicyValue {
		IMPLICIT_ACTIVATION,
		NO_IMPLICIT_ACTIVATION,
	}
}
