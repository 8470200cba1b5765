/*
 * UNIQUE_ID is 0 and MULTIPLE_ID is 1; reordering them would change the stored integers.
 */
namespace Dralevik.PortableServer {
	public enum IdUniquenessPolicyValue {
		UNIQUE_ID,
		MULTIPLE_ID,
	}
}
