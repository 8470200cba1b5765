/*
 * Client-side proxy for a remote SupplierAdmin. Each method sends an argument-less request through
 * _request and _invoke, then reads the returned proxy consumer reference from the reply with the
 * matching helper. A RemarshalException makes the method call itself again. An
 * ApplicationException is rethrown as MARSHAL with the exception's ID. The reply stream is
 * released in finally.
 */
namespace Dralevik.CosEventChannelAdmin {
using System;
    public class _SupplierAdminStub
        : Dralevik.CORBA.portable.ObjectImpl,
          SupplierAdmin
    {
        /// <summary>
        /// The IDs reported by _ids for this typed reference.
        /// </summary>
        private String[] ids = {"IDL:omg.org/CosEventChannelAdmin/SupplierAdmin:1.0"};
        public override String[] _ids ()
        {
            return this.ids;
        }

        public ProxyPushConsumer obtain_push_consumer ()
        {
            Dralevik.CORBA.portable.InputStream _in = null;
            try {
                // true asks for a reply, which ProxyPushConsumerHelper then reads the reference
                // from.
                Dralevik.CORBA.portable.OutputStream _out = this._request ("obtain_push_consumer", true);
                _in = _invoke (_out);
                return Dralevik.CosEventChannelAdmin.ProxyPushConsumerHelper.read (_in);
            } catch (Dralevik.CORBA.portable.RemarshalException) {
                // Resends by calling the method again with a new request. _in from the failed
                // attempt is still null here.
                return obtain_push_consumer ();
            } catch (Dralevik.CORBA.portable.ApplicationException _ex ) {
                String _id = _ex.getId ();
                // The operation declares no user exceptions, so an application exception is turned
                // into MARSHAL carrying its ID.
                throw new Dralevik.CORBA.MARSHAL (_id);
            } finally {
                this._releaseReply (_in);
            } // end try/catch/finally
        } // obtain_push_consumer

        public ProxyPullConsumer obtain_pull_consumer ()
        {
            Dralevik.CORBA.portable.InputStream _in = null;
            try {
                Dralevik.CORBA.portable.OutputStream _out = this._request ("obtain_pull_consumer", true);
                _in = _invoke (_out);
                return Dralevik.CosEventChannelAdmin.ProxyPullConsumerHelper.read (_in);
            } catch (Dralevik.CORBA.portable.RemarshalException) {
                // Same retry path as obtain_push_consumer, issuing a fresh request.
                return obtain_pull_consumer ();
            } catch (Dralevik.CORBA.portable.ApplicationException _ex ) {
                String _id = _ex.getId ();
                throw new Dralevik.CORBA.MARSHAL (_id);
            } finally {
                // Releases the reply after the helper has read the result, or releases null when
                // no reply arrived.
                this._releaseReply (_in);
            } // end try/catch/finally
        } // obtain_pull_consumer

    } // class _SupplierAdminStub
}
