/*
 * Server-side skeleton for a typed proxy push consumer. _invoke decodes each incoming request by
 * operation name, calls the matching virtual method, and builds a normal reply. For the declared
 * AlreadyConnected and Disconnected exceptions it builds an exception reply instead. The base
 * methods are empty, and get_typed_consumer returns null until a subclass overrides it.
 */
using System;
using Dralevik.PortableServer;

namespace Dralevik.CosTypedEventChannelAdmin {
	public abstract class TypedProxyPushConsumerPOA : Dralevik.PortableServer.Servant, TypedProxyPushConsumerOperations, Dralevik.CORBA.portable.InvokeHandler {
		public override string[] _all_interfaces(POA poa, byte[] objectId) {
			return ids;
		}

		/// <summary>
		/// Repository ids returned by _all_interfaces, most derived interface first.
		/// </summary>
		private string[] ids = {"IDL:omg.org/CosTypedEventChannelAdmin/TypedProxyPushConsumer:1.0", "IDL:omg.org/CosEventChannelAdmin/ProxyPushConsumer:1.0", "IDL:omg.org/CosEventComm/PushConsumer:1.0", "IDL:omg.org/CosTypedEventComm/TypedPushConsumer:1.0", "IDL:omg.org/CosEventComm/PushConsumer:1.0"};

		public TypedProxyPushConsumer _this() {
			return TypedProxyPushConsumerHelper.narrow(_this_object());
		}

		public TypedProxyPushConsumer _this(Dralevik.CORBA.ORB orb) {
			return TypedProxyPushConsumerHelper.narrow(_this_object(orb));
		}

		public virtual void connect_push_supplier(Dralevik.CosEventComm.PushSupplier a_push_supplier) {
		}

		public virtual void push(Dralevik.CORBA.Any a_data) {
		}

		public virtual void disconnect_push_consumer() {
		}

		public virtual Dralevik.CORBA.Object get_typed_consumer() {
			return null;
		}

		public Dralevik.CORBA.portable.OutputStream _invoke(String method, Dralevik.CORBA.portable.InputStream ins, Dralevik.CORBA.portable.ResponseHandler resh) {
			Dralevik.CORBA.portable.OutputStream _output = null;
			// Used as a block with break targets, not as a loop; each matched operation breaks out
			// after building its reply.
			while(true) {
				if (method == "connect_push_supplier") {
					try {
						Dralevik.CosEventComm.PushSupplier a_push_supplier = Dralevik.CosEventComm.PushSupplierHelper.read(ins);
						connect_push_supplier(a_push_supplier);
						_output = resh.createReply();
					} catch(Dralevik.CosEventChannelAdmin.AlreadyConnected _ex) {
						_output = resh.createExceptionReply();
						Dralevik.CosEventChannelAdmin.AlreadyConnectedHelper.write(_output, _ex);
					}
					break;
				}
				if (method == "push") {
					try {
						// The event arrives as a single Any argument and is read before push runs,
						// so a Disconnected from push still yields an exception reply.
						Dralevik.CORBA.Any a_data = ins.read_any();
						push(a_data);
						_output = resh.createReply();
					} catch(Dralevik.CosEventComm.Disconnected _ex) {
						_output = resh.createExceptionReply();
						Dralevik.CosEventComm.DisconnectedHelper.write(_output, _ex);
					}
					break;
				}
				if (method == "disconnect_push_consumer") {
					// No user exception is declared here, so any exception thrown by the servant
					// leaves _invoke unhandled.
					disconnect_push_consumer();
					_output = resh.createReply();
					break;
				}
				if (method == "get_typed_consumer") {
					Dralevik.CORBA.Object r = get_typed_consumer();
					_output = resh.createReply();
					_output.write_Object(r);
					break;
				}
				// Reached only when the name matches none of the four operations above.
				throw new Dralevik.CORBA.BAD_OPERATION();
			}
			return _output;
		}
	}
}
