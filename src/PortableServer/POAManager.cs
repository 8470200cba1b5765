/*
 * Declares a manager whose activate, hold_requests, discard_requests and deactivate move it
 * between the State values that get_state reports.
 */
using System;
using Dralevik.CORBA;

namespace Dralevik.PortableServer {
	public interface POAManager : Dralevik.CORBA.Object {
		void activate();

		void hold_requests(
			bool wait_for_completion);

		void discard_requests(
			bool wait_for_completion);

		void deactivate(
			bool etherealize_objects,
			bool wait_for_completion);

		Dralevik.PortableServer.POAManagerPackage.State get_state();

		string get_id();
	}
}
