/*
 * Client-side proxy for a remote TypedProxyPullSupplier. Each call sends one request named after
 * the operation and retries it whole on RemarshalException. It converts the declared
 * AlreadyConnected or Disconnected replies into typed exceptions, reports other user exception ids
 * as MARSHAL, and always releases the reply stream. Arguments and results are marshalled in the
 * order the server skeleton's _invoke unmarshals them, so the two sides must change together.
 */
using System;
using Dralevik.CORBA.portable;
using Dralevik.CORBA;

namespace Dralevik.CosTypedEventChannelAdmin {
	public class _TypedProxyPullSupplierStub : ObjectImpl, TypedProxyPullSupplier {
		public override string[] _ids() {
			return ids;
		}

		/// <summary>
		/// Repository ids returned by _ids, most derived interface first.
		/// </summary>
		private string[] ids = {"IDL:omg.org/CosTypedEventChannelAdmin/TypedProxyPullSupplier:1.0", "IDL:omg.org/CosEventChannelAdmin/ProxyPullSupplier:1.0", "IDL:omg.org/CosEventComm/PullSupplier:1.0", "IDL:omg.org/CosTypedEventComm/TypedPullSupplier:1.0", "IDL:omg.org/CosEventComm/PullSupplier:1.0"};

		public void connect_pull_consumer(Dralevik.CosEventComm.PullConsumer a_pull_consumer) {
			InputStream _input = null;
			try {
				while(true) {
					try {
						OutputStream _output = _request("connect_pull_consumer", true);
						// The consumer reference is the only argument, written through
						// PullConsumerHelper.
						Dralevik.CosEventComm.PullConsumerHelper.write(_output, a_pull_consumer);
						_input = _invoke(_output);
						return;
					} catch(RemarshalException) {
					} catch(Dralevik.CORBA.portable.ApplicationException _exception) {
						String _exception_id = _exception.getId();
						// Only AlreadyConnected is declared for this operation; its body is
						// decoded from the exception's stream and thrown.
						if (_exception_id == "IDL:omg.org/CosEventChannelAdmin/AlreadyConnected:1.0") {
							throw Dralevik.CosEventChannelAdmin.AlreadyConnectedHelper.read(_exception.getInputStream());
						}
						throw new MARSHAL(_exception_id);
					}
				}
			} finally {
				_releaseReply(_input);
			}
		}

		public Dralevik.CORBA.Any pull() {
			InputStream _input = null;
			try {
				while(true) {
					try {
						OutputStream _output = _request("pull", true);
						_input = _invoke(_output);
						// The pulled event comes back as an Any.
						return _input.read_any();
					} catch(RemarshalException) {
					} catch(Dralevik.CORBA.portable.ApplicationException _exception) {
						String _exception_id = _exception.getId();
						// Disconnected is the only declared exception for pull and try_pull.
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

		public Dralevik.CORBA.Any try_pull(out bool a_has_event) {
			InputStream _input = null;
			try {
				while(true) {
					try {
						OutputStream _output = _request("try_pull", true);
						_input = _invoke(_output);
						// The result Any must be read before the out flag, matching the skeleton's
						// write order; the flag is assigned only when the reply is decoded.
						Dralevik.CORBA.Any _result = _input.read_any();
						a_has_event = _input.read_boolean();
						return _result;
					} catch(RemarshalException) {
					} catch(Dralevik.CORBA.portable.ApplicationException _exception) {
						String _exception_id = _exception.getId();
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

		public void disconnect_pull_supplier() {
			InputStream _input = null;
			try {
				while(true) {
					try {
						OutputStream _output = _request("disconnect_pull_supplier", true);
						_input = _invoke(_output);
						// The reply has no body, so nothing is read before returning.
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

		public Dralevik.CORBA.Object get_typed_supplier() {
			InputStream _input = null;
			try {
				while(true) {
					try {
						OutputStream _output = _request("get_typed_supplier", true);
						_input = _invoke(_output);
						// Returned as a plain CORBA object; no narrowing happens here.
						return _input.read_Object();
					} catch(RemarshalException) {
					} catch(Dralevik.CORBA.portable.ApplicationException _exception) {
						String _exception_id = _exception.getId();
						throw new MARSHAL(_exception_id);
					}
				}
			} finally {
				// Runs on return and on throw alike; _input stays null when _invoke did not
				// complete.
				_releaseReply(_input);
			}
		}
	}
}
