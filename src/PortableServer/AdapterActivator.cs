/*
 * Declares a callback that takes a parent POA and a child adapter name and returns a bool.
 */
namespace Dralevik.PortableServer {
	public interface AdapterActivator {
		bool unknown_adapter(
		 POA parent,
		 string name);
	}
}
