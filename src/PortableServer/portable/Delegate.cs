/*
 * Declares per-servant services in which every method takes the servant as its first argument and
 * returns the servant's ORB, reference, adapter, object id or default adapter. The contract also
 * answers is_a against a type id string and reports non_existent.
 */
using System;
using Dralevik.CORBA;

namespace Dralevik.PortableServer.portable {
	public interface Delegate {
		Dralevik.CORBA.ORB orb (
			Dralevik.PortableServer.Servant a_oServant );
		Dralevik.CORBA.Object this_object (
			Dralevik.PortableServer.Servant a_oServant);
		Dralevik.PortableServer.POA poa (
			Dralevik.PortableServer.Servant a_oServant );
		byte[] object_id (
			Dralevik.PortableServer.Servant a_oServant );
		Dralevik.PortableServer.POA default_POA (
			Dralevik.PortableServer.Servant a_oServant );
		bool is_a (
			Dralevik.PortableServer.Servant a_oServant,
			string a_strId );
		bool non_existent (
			Dralevik.PortableServer.Servant a_oServant );
	}
}
