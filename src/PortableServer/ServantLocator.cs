/*
 * preinvoke returns a servant plus an out cookie that every implementation must assign; postinvoke
 * receives that cookie and servant for the same id, adapter and operation.
 */
namespace Dralevik.PortableServer {
	public interface ServantLocator : Dralevik.PortableServer.ServantManager {
		Servant preinvoke (
			byte[] oid,
			Dralevik.PortableServer.POA adapter,
			string operation,
			out object the_cookie);

		void postinvoke (
			byte[] oid,
			Dralevik.PortableServer.POA adapter,
			string operation,
			object  the_cookie,
			Dralevik.PortableServer.Servant the_servant);
	}
}
