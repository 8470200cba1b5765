/*
 * Client-side proxy for a remote TypedSupplierAdmin that obtains typed and untyped proxy
 * consumers. The typed calls send the interface name as a Key and map their declared exception,
 * InterfaceNotSupported or NoSuchImplementation, to a typed throw. Every method resends on
 * RemarshalException, reports any other user exception id as MARSHAL, and releases the reply
 * stream in finally.
 */
using System;
using Dralevik.CORBA.portable;
using Dralevik.CORBA;

namespace Dralevik.CosTypedEventChannelAdmin {
	public class _TypedSupplierAdminStub : ObjectImpl, TypedSupplierAdmin {
		public override string[] _ids() {
			return ids;
		}

		/// <summary>
		/// Repository ids returned by _ids: the typed admin id first, then its untyped base.
		/// </summary>
		private string[] ids = {"IDL:omg.org/CosTypedEventChannelAdmin/TypedSupplierAdmin:1.0", "IDL:omg.org/CosEventChannelAdmin/SupplierAdmin:1.0"};

		/// <summary>
		/// Obtains a typed push consumer for the interface named by a_supported_interface; the
		/// reply is decoded through TypedProxyPushConsumerHelper.
		/// </summary>
		public TypedProxyPushConsumer obtain_typed_push_consumer(string a_supported_interface) {
			InputStream _input = null;
			try {
				// An empty RemarshalException handler sends control back here to rebuild and
				// resend the request.
				while(true) {
					try {
						OutputStream _output = _request("obtain_typed_push_consumer", true);
						KeyHelper.write(_output, a_supported_interface);
						_input = _invoke(_output);
						return TypedProxyPushConsumerHelper.read(_input);
					} catch(RemarshalException) {
					} catch(Dralevik.CORBA.portable.ApplicationException _exception) {
						String _exception_id = _exception.getId();
						if (_exception_id == "IDL:omg.org/CosTypedEventChannelAdmin/InterfaceNotSupported:1.0") {
							throw InterfaceNotSupportedHelper.read(_exception.getInputStream());
						}
						// Any user exception other than InterfaceNotSupported is reported as
						// MARSHAL carrying its id.
						throw new MARSHAL(_exception_id);
					}
				}
			} finally {
				_releaseReply(_input);
			}
		}

		/// <summary>
		/// The result comes back typed only as a ProxyPullConsumer, and NoSuchImplementation is the
		/// declared exception.
		/// </summary>
		public Dralevik.CosEventChannelAdmin.ProxyPullConsumer obtain_typed_pull_consumer(string a_uses_interface) {
			InputStream _input = null;
			try {
				while(true) {
					try {
						OutputStream _output = _request("obtain_typed_pull_consumer", true);
						KeyHelper.write(_output, a_uses_interface);
						_input = _invoke(_output);
						return Dralevik.CosEventChannelAdmin.ProxyPullConsumerHelper.read(_input);
					} catch(RemarshalException) {
					} catch(Dralevik.CORBA.portable.ApplicationException _exception) {
						String _exception_id = _exception.getId();
						if (_exception_id == "IDL:omg.org/CosTypedEventChannelAdmin/NoSuchImplementation:1.0") {
							throw NoSuchImplementationHelper.read(_exception.getInputStream());
						}
						throw new MARSHAL(_exception_id);
					}
				}
			} finally {
				_releaseReply(_input);
			}
		}

		/// <summary>
		/// There are no arguments and no declared user exceptions, so any user exception reply
		/// becomes MARSHAL.
		/// </summary>
		public Dralevik.CosEventChannelAdmin.ProxyPushConsumer obtain_push_consumer() {
			InputStream _input = null;
			try {
				while(true) {
					try {
						OutputStream _output = _request("obtain_push_consumer", true);
						_input = _invoke(_output);
						return Dralevik.CosEventChannelAdmin.ProxyPushConsumerHelper.read(_input);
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

		public Dralevik.CosEventChannelAdmin.ProxyPullConsumer obtain_pull_consumer() {
			InputStream _input = null;
			try {
				while(true) {
					try {
						OutputStream _output = _request("obtain_pull_consumer", true);
						_input = _invoke(_output);
						return Dralevik.CosEventChannelAdmin.ProxyPullConsumerHelper.read(_input);
					} catch(RemarshalException) {
					} catch(Dralevik.CORBA.portable.ApplicationException _exception) {
						String _exception_id = _exception.getId();
						throw new MARSHAL(_exception_id);
					}
				}
			} finally {
				// Runs on every exit; _input is null if _invoke did not complete.
				_releaseReply(_input);
			}
		}
	}
}
