/*
 * Client-side proxy for a remote TypedConsumerAdmin. Each method opens a request named after the
 * operation, writes its arguments, invokes it, and decodes the returned reference. A
 * RemarshalException makes it resend the whole request. A declared user exception reply becomes
 * its typed exception, and any other user exception id becomes MARSHAL. The reply stream is
 * released in a finally block.
 */
using System;
using Dralevik.CORBA.portable;
using Dralevik.CORBA;

namespace Dralevik.CosTypedEventChannelAdmin {
	public class _TypedConsumerAdminStub : ObjectImpl, TypedConsumerAdmin {
		public override string[] _ids() {
			return ids;
		}

		/// <summary>
		/// Repository ids returned by _ids: the typed admin id first, then its untyped base.
		/// </summary>
		private string[] ids = {"IDL:omg.org/CosTypedEventChannelAdmin/TypedConsumerAdmin:1.0", "IDL:omg.org/CosEventChannelAdmin/ConsumerAdmin:1.0"};

		public TypedProxyPullSupplier obtain_typed_pull_supplier(string a_supported_interface) {
			InputStream _input = null;
			try {
				// Retry loop: RemarshalException is caught with an empty handler, so control
				// returns here and the request is rebuilt and sent again. Every other exit is a
				// return or a throw.
				while(true) {
					try {
						// The true argument asks for a reply to this request.
						OutputStream _output = _request("obtain_typed_pull_supplier", true);
						// The interface name is marshalled as a Key through KeyHelper.
						KeyHelper.write(_output, a_supported_interface);
						_input = _invoke(_output);
						return TypedProxyPullSupplierHelper.read(_input);
					} catch(RemarshalException) {
					} catch(Dralevik.CORBA.portable.ApplicationException _exception) {
						String _exception_id = _exception.getId();
						if (_exception_id == "IDL:omg.org/CosTypedEventChannelAdmin/InterfaceNotSupported:1.0") {
							throw InterfaceNotSupportedHelper.read(_exception.getInputStream());
						}
						// Any user exception id other than the declared one is reported as
						// MARSHAL, carrying that id.
						throw new MARSHAL(_exception_id);
					}
				}
			} finally {
				// Runs on every exit, return or throw; _input is still null if _invoke did not
				// complete.
				_releaseReply(_input);
			}
		}

		/// <summary>
		/// The declared exception is NoSuchImplementation, and the result comes back typed only as
		/// a ProxyPushSupplier.
		/// </summary>
		public Dralevik.CosEventChannelAdmin.ProxyPushSupplier obtain_typed_push_supplier(string a_uses_interface) {
			InputStream _input = null;
			try {
				while(true) {
					try {
						OutputStream _output = _request("obtain_typed_push_supplier", true);
						KeyHelper.write(_output, a_uses_interface);
						_input = _invoke(_output);
						return Dralevik.CosEventChannelAdmin.ProxyPushSupplierHelper.read(_input);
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
		/// There are no arguments and no declared user exceptions, so every user exception reply
		/// becomes MARSHAL.
		/// </summary>
		public Dralevik.CosEventChannelAdmin.ProxyPushSupplier obtain_push_supplier() {
			InputStream _input = null;
			try {
				while(true) {
					try {
						OutputStream _output = _request("obtain_push_supplier", true);
						_input = _invoke(_output);
						return Dralevik.CosEventChannelAdmin.ProxyPushSupplierHelper.read(_input);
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

		public Dralevik.CosEventChannelAdmin.ProxyPullSupplier obtain_pull_supplier() {
			InputStream _input = null;
			try {
				while(true) {
					try {
						OutputStream _output = _request("obtain_pull_supplier", true);
						_input = _invoke(_output);
						return Dralevik.CosEventChannelAdmin.ProxyPullSupplierHelper.read(_input);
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
