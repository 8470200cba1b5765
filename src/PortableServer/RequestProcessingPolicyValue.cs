/*
 * Three modes numbered 0 to 2 in declaration order; the default is USE_ACTIVE_OBJECT_MAP_ONLY.
 */
namespace Dralevik.PortableServer {
	public enum RequestProcessingPolicyValue {
		USE_ACTIVE_OBJECT_MAP_ONLY,
		USE_DEFAULT_SERVANT,
		USE_SERVANT_MANAGER,
	}
}
