/*
 * Extends CORBA Current with getters for the POA, object id, reference and servant.
 */
using System;
using Dralevik.CORBA;

namespace Dralevik.PortableServer {
	public interface Current : Dralevik.CORBA.Current {
		POA get_POA();
		byte[] get_object_id();
		Dralevik.CORBA.Object get_reference();
		Servant get_servant();
	}
}
