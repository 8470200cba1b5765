/*
 * Client-side proxy for a remote TypedEventChannel that fetches its consumer and supplier admins
 * or destroys the channel. Each call resends on RemarshalException. Because none of these
 * operations declares a user exception, any user exception reply becomes MARSHAL carrying its id.
 * The reply stream is released in finally on every exit.
 */
using System;
using Dralevik.CORBA.portable;
using Dralevik.CORBA;

namespace Dralevik.CosTypedEventChannelAdmin {
	public class _TypedEventChannelStub : ObjectImpl, TypedEventChannel {
		public override string[] _ids() {
			return ids;
		}

		private string[] ids = {"IDL:omg.org/CosTypedEventChannelAdmin/TypedEventChannel:1.0"};

		public TypedConsumerAdmin for_consumers() {
			InputStream _input = null;
			try {
				// A RemarshalException falls into an empty handler, and the loop sends a fresh
				// request.
				while(true) {
					try {
						OutputStream _output = _request("for_consumers", true);
						_input = _invoke(_output);
						return TypedConsumerAdminHelper.read(_input);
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

		public TypedSupplierAdmin for_suppliers() {
			InputStream _input = null;
			try {
				while(true) {
					try {
						OutputStream _output = _request("for_suppliers", true);
						_input = _invoke(_output);
						return TypedSupplierAdminHelper.read(_input);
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

		/// <summary>
		/// The reply carries no result, so the call simply returns once _invoke completes.
		/// </summary>
		public void destroy() {
			InputStream _input = null;
			try {
				while(true) {
					try {
						OutputStream _output = _request("destroy", true);
						_input = _invoke(_output);
						return;
					} catch(RemarshalException) {
					} catch(Dralevik.CORBA.portable.ApplicationException _exception) {
						String _exception_id = _exception.getId();
						throw new MARSHAL(_exception_id);
					}
				}
			} finally {
				// _input is null if _invoke threw before producing a reply.
				_releaseReply(_input);
			}
		}
	}
}
