/*
 * incarnate returns a servant for an object id and adapter; etherealize takes a servant back along
 * with two flags, one for cleanup in progress and one for remaining activations.
 */
namespace Dralevik.PortableServer {
	public interface ServantActivator : Dralevik.PortableServer.ServantManager {
		Servant incarnate (
			byte[] oid,
			Dralevik.PortableServer.POA adapter);

		void etherealize (
			byte[] oid,
			Dralevik.PortableServer.POA adapter,
			Dralevik.PortableServer.Servant serv,
			bool cleanup_in_progress,
			bool remaining_activations );
	}
}
