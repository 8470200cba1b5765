/*
 * Client-side proxy for a remote TypedProxyPushConsumer. connect_push_supplier, push,
 * disconnect_push_consumer and get_typed_consumer each build a request named after the operation,
 * marshal any argument, and invoke it. Each one resends on RemarshalException, turns the declared
 * AlreadyConnected or Disconnected reply into a typed exception, and reports other user exception
 * ids as MARSHAL. The reply stream is released in finally.
 */
using System;
using Dralevik.CORBA.portable;
using Dralevik.CORBA;

namespace Dralevik.CosTypedEventChannelAdmin {
	public class _TypedProxyPushConsumerStub : ObjectImpl, TypedProxyPushConsumer {
		public override string[] _ids() {
			return ids;
		}

		/// <summary>
		/// Repository ids returned by _ids, most derived interface first.
		/// </summary>
		private string[] ids = {"IDL:omg.org/CosTypedEventChannelAdmin/TypedProxyPushConsumer:1.0", "IDL:omg.org/CosEventChannelAdmin/ProxyPushConsumer:1.0", "IDL:omg.org/CosEventComm/PushConsumer:1.0", "IDL:omg.org/CosTypedEventComm/TypedPushConsumer:1.0", "IDL:omg.org/CosEventComm/PushConsumer:1.0"};

		public void connect_push_supplier(Dralevik.CosEventComm.PushSupplier a_push_supplier) {
			InputStream _input = null;
			try {
				// The loop repeats only after an empty RemarshalException handler; it then
				// rebuilds and resends the request.
				while(true) {
					try {
						OutputStream _output = _request("connect_push_supplier", true);
						// The supplier reference is written as the single argument.
						Dralevik.CosEventComm.PushSupplierHelper.write(_output, a_push_supplier);
						_input = _invoke(_output);
						return;
					} catch(RemarshalException) {
					} catch(Dralevik.CORBA.portable.ApplicationException _exception) {
						String _exception_id = _exception.getId();
						if (_exception_id == "IDL:omg.org/CosEventChannelAdmin/AlreadyConnected:1.0") {
							// The exception body is decoded from the exception's own stream, not
							// from _input.
							throw Dralevik.CosEventChannelAdmin.AlreadyConnectedHelper.read(_exception.getInputStream());
						}
						throw new MARSHAL(_exception_id);
					}
				}
			} finally {
				_releaseReply(_input);
			}
		}

		public void push(Dralevik.CORBA.Any a_data) {
			InputStream _input = null;
			try {
				while(true) {
					try {
						OutputStream _output = _request("push", true);
						// The event travels as one Any argument; the matching skeleton reads it
						// with read_any before calling push.
						_output.write_any(a_data);
						_input = _invoke(_output);
						return;
					} catch(RemarshalException) {
					} catch(Dralevik.CORBA.portable.ApplicationException _exception) {
						String _exception_id = _exception.getId();
						// Disconnected is the only user exception declared for push.
						if (_exception_id == "IDL:omg.org/CosEventComm/Disconnected:1.0") {
							throw Dralevik.CosEventComm.DisconnectedHelper.read(_exception.getInputStream());
						}
						throw new MARSHAL(_exception_id);
					}
				}
			} finally {
				_releaseReply(_input);
			}
		}

		public void disconnect_push_consumer() {
			InputStream _input = null;
			try {
				while(true) {
					try {
						OutputStream _output = _request("disconnect_push_consumer", true);
						// No result is read from the reply.
						_input = _invoke(_output);
						return;
					} catch(RemarshalException) {
					} catch(Dralevik.CORBA.portable.ApplicationException _exception) {
						String _exception_id = _exception.getId();
						throw new MARSHAL(_exception_id);
					}
				}
			} finally {
				_releaseReply(_input);
			}
		}

		public Dralevik.CORBA.Object get_typed_consumer() {
			InputStream _input = null;
			try {
				while(true) {
					try {
						OutputStream _output = _request("get_typed_consumer", true);
						_input = _invoke(_output);
						// The typed consumer comes back as a plain CORBA object, not narrowed
						// here.
						return _input.read_Object();
					} catch(RemarshalException) {
					} catch(Dralevik.CORBA.portable.ApplicationException _exception) {
						String _exception_id = _exception.getId();
						throw new MARSHAL(_exception_id);
					}
				}
			} finally {
				_releaseReply(_input);
			}
		}
	}
}
