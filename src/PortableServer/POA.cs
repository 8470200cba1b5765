/*
 * Declares the object adapter contract: a tree of named child adapters, servant activation keyed
 * by byte array object ids, conversions among servants, ids and references, and one factory per
 * PortableServer policy value enum.
 */
using System;
using Dralevik.CORBA;

namespace Dralevik.PortableServer {
	public interface POA : Dralevik.CORBA.Object {
		/// <summary>
		/// Creates a named child under this adapter; the given manager runs it and the policy array
		/// configures it.
		/// </summary>
		POA create_POA(
		 string _adapter_name,
		 POAManager _a_POAManager,
		 Dralevik.CORBA.Policy[] _policies);

		POA find_POA(
		 string _adapter_name,
		 bool _activate_it);

		/// <summary>
		/// Destroys this adapter; the two flags choose whether servants are etherealized and
		/// whether the call waits for completion.
		/// </summary>
		void destroy(
		 bool _etherealize_objects,
		 bool _wait_for_completion);

		string the_name { get; }

		POA the_parent { get; }

		POA[] the_children { get; }

		POAManager the_POAManager { get; }

		POAManagerFactory the_POAManagerFactory { get; }

		Servant get_servant();

		void set_servant(
			Servant a_oServant);

		/// <summary>
		/// Returns the object id assigned to the servant, whereas activate_object_with_id uses an
		/// id the caller supplies.
		/// </summary>
		byte[] activate_object(
		 Servant a_oServant);

		void activate_object_with_id(
			byte[] a_oId,
			Servant a_oServant);

		void deactivate_object(
		 byte[] a_oId);

		Dralevik.CORBA.Object create_reference(
			string a_strIntf);

		Dralevik.CORBA.Object create_reference_with_id(
			byte[] a_oId,
			string a_strIntf);

		/// <summary>
		/// These six methods convert among a servant, an object id and a reference, three handles
		/// on one object.
		/// </summary>
		Servant id_to_servant(
			byte[] a_oId);

		Servant reference_to_servant(
			Dralevik.CORBA.Object oRef);

		Dralevik.CORBA.Object id_to_reference(
			byte[] a_oId);

		Dralevik.CORBA.Object servant_to_reference(
			Servant a_oServant);

		byte[] reference_to_id(
			Dralevik.CORBA.Object a_oObjRef);

		byte[] servant_to_id(
			Servant a_oServant);

		byte[] id { get; }

		ThreadPolicy create_thread_policy(
			ThreadPolicyValue _value);

		LifespanPolicy create_lifespan_policy(
			LifespanPolicyValue _value);

		IdUniquenessPolicy create_id_uniqueness_policy(
			IdUniquenessPolicyValue _value);

		IdAssignmentPolicy create_id_assignment_policy(
			IdAssignmentPolicyValue _value);

		ImplicitActivationPolicy create_implicit_activation_policy(
			ImplicitActivationPolicyValue _value);

		ServantRetentionPolicy create_servant_retention_policy(
			ServantRetentionPolicyValue _value);

		RequestProcessingPolicy create_request_processing_policy(
			RequestProcessingPolicyValue _value);
		
	}
}
