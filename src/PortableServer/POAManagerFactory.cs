/*
 * Creates managers from a string and a policy array, lists them, and finds one by string.
 */
using System;
using Dralevik.CORBA;


namespace Dralevik.PortableServer {
	public interface POAManagerFactory : Dralevik.CORBA.Object {
		POAManager create_POAManager(
			string id,
			Policy[] _policies);

		POAManager[] list();

		POAManager find(
			string Id);
	}
}
