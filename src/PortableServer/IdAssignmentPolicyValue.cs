/*
 * By declaration order, USER_ID is 0 and SYSTEM_ID is 1; the default is USER_ID.
 */
namespace Dralevik.PortableServer {
	public enum IdAssignmentPolicyValue {
		USER_ID,
		SYSTEM_ID,
	}
}
