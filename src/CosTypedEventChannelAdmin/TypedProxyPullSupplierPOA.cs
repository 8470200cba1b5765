/*
 * Server-side skeleton for a typed proxy pull supplier. A servant subclass overrides the virtual
 * operations, and _invoke maps each incoming operation name to one of them. It unmarshals the
 * arguments from the request stream and marshals the result, or a declared user exception, into
 * the reply. The base operations do nothing and return null or false, so a subclass that leaves
 * one out answers with empty results.
 */
using System;
using Dralevik.PortableServer;

namespace Dralevik.CosTypedEventChannelAdmin {
	public abstract class TypedProxyPullSupplierPOA : Dralevik.PortableServer.Servant, TypedProxyPullSupplierOperations, Dralevik.CORBA.portable.InvokeHandler {
		public override string[] _all_interfaces(POA poa, byte[] objectId) {
			return ids;
		}

		/// <summary>
		/// Repository ids returned by _all_interfaces for this servant, most derived interface
		/// first.
		/// </summary>
		private string[] ids = {"IDL:omg.org/CosTypedEventChannelAdmin/TypedProxyPullSupplier:1.0", "IDL:omg.org/CosEventChannelAdmin/ProxyPullSupplier:1.0", "IDL:omg.org/CosEventComm/PullSupplier:1.0", "IDL:omg.org/CosTypedEventComm/TypedPullSupplier:1.0", "IDL:omg.org/CosEventComm/PullSupplier:1.0"};

		public TypedProxyPullSupplier _this() {
			return TypedProxyPullSupplierHelper.narrow(_this_object());
		}

		public TypedProxyPullSupplier _this(Dralevik.CORBA.ORB orb) {
			return TypedProxyPullSupplierHelper.narrow(_this_object(orb));
		}

		public virtual void connect_pull_consumer(Dralevik.CosEventComm.PullConsumer a_pull_consumer) {
		}

		public virtual Dralevik.CORBA.Any pull() {
			return null;
		}

		public virtual Dralevik.CORBA.Any try_pull(out bool a_has_event) {
			a_has_event = default(bool);
			return null;
		}

		public virtual void disconnect_pull_supplier() {
		}

		public virtual Dralevik.CORBA.Object get_typed_supplier() {
			return null;
		}

		/// <summary>
		/// The while(true) loop only gives each branch a break target; it never repeats. A name
		/// that matches no branch falls through to BAD_OPERATION.
		/// </summary>
		public Dralevik.CORBA.portable.OutputStream _invoke(String method, Dralevik.CORBA.portable.InputStream ins, Dralevik.CORBA.portable.ResponseHandler resh) {
			Dralevik.CORBA.portable.OutputStream _output = null;
			while(true) {
				if (method == "connect_pull_consumer") {
					try {
						Dralevik.CosEventComm.PullConsumer a_pull_consumer = Dralevik.CosEventComm.PullConsumerHelper.read(ins);
						connect_pull_consumer(a_pull_consumer);
						_output = resh.createReply();
					} catch(Dralevik.CosEventChannelAdmin.AlreadyConnected _ex) {
						// The declared AlreadyConnected exception goes back to the caller as an
						// exception reply instead of leaving _invoke.
						_output = resh.createExceptionReply();
						Dralevik.CosEventChannelAdmin.AlreadyConnectedHelper.write(_output, _ex);
					}
					break;
				}
				if (method == "pull") {
					try {
						Dralevik.CORBA.Any r = pull();
						// The normal reply is created only after pull returns, so a Disconnected
						// thrown by it produces only the exception reply.
						_output = resh.createReply();
						_output.write_any(r);
					} catch(Dralevik.CosEventComm.Disconnected _ex) {
						_output = resh.createExceptionReply();
						Dralevik.CosEventComm.DisconnectedHelper.write(_output, _ex);
					}
					break;
				}
				if (method == "try_pull") {
					try {
						bool a_has_event;
						Dralevik.CORBA.Any r = try_pull(out a_has_event);
						_output = resh.createReply();
						// The Any result is written first and the out flag second; the stub's
						// try_pull reads them in this same order.
						_output.write_any(r);
						_output.write_boolean(a_has_event);
					} catch(Dralevik.CosEventComm.Disconnected _ex) {
						_output = resh.createExceptionReply();
						Dralevik.CosEventComm.DisconnectedHelper.write(_output, _ex);
					}
					break;
				}
				if (method == "disconnect_pull_supplier") {
					// This operation declares no user exception, so nothing is caught and any
					// exception it throws leaves _invoke.
					disconnect_pull_supplier();
					_output = resh.createReply();
					break;
				}
				if (method == "get_typed_supplier") {
					Dralevik.CORBA.Object r = get_typed_supplier();
					_output = resh.createReply();
					// The reference is written as a plain CORBA object, and null is what the base
					// implementation returns.
					_output.write_Object(r);
					break;
				}
				throw new Dralevik.CORBA.BAD_OPERATION();
			}
			return _output;
		}
	}
}
