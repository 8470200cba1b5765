/*
 * Client-side proxy for a remote ConsumerAdmin. Each method builds a request through
 * ObjectImpl._request, sends it with _invoke, and reads the returned proxy supplier reference from
 * the reply with the matching helper. A RemarshalException makes the method call itself again to
 * resend. An ApplicationException is rethrown as MARSHAL carrying that exception's ID. The reply
 * stream is released in finally.
 */
namespace Dralevik.CosEventChannelAdmin {
using System;
    public class _ConsumerAdminStub
        : Dralevik.CORBA.portable.ObjectImpl,
          ConsumerAdmin
    {
        /// <summary>
        /// The IDs returned by _ids, naming the interface this reference is typed as.
        /// </summary>
        private String[] ids = {"IDL:omg.org/CosEventChannelAdmin/ConsumerAdmin:1.0"};
        public override String[] _ids ()
        {
            return this.ids;
        }

        public ProxyPushSupplier obtain_push_supplier ()
        {
            Dralevik.CORBA.portable.InputStream _in = null;
            try {
                // The second argument, true, asks for a reply, which the helper then reads the
                // reference from.
                Dralevik.CORBA.portable.OutputStream _out = this._request ("obtain_push_supplier", true);
                _in = _invoke (_out);
                return Dralevik.CosEventChannelAdmin.ProxyPushSupplierHelper.read (_in);
            } catch (Dralevik.CORBA.portable.RemarshalException) {
                // A retry builds a fresh request. Because _invoke threw, _in is still null when
                // this attempt's finally runs.
                return obtain_push_supplier ();
            } catch (Dralevik.CORBA.portable.ApplicationException _ex ) {
                // Neither operation declares user exceptions, so an application exception is
                // reported as MARSHAL with its ID.
                String _id = _ex.getId ();
                throw new Dralevik.CORBA.MARSHAL (_id);
            } finally {
                // Runs after the helper has finished reading _in, so the reply is released only
                // once the result is built.
                this._releaseReply (_in);
            } // end try/catch/finally
        } // obtain_push_supplier

        public ProxyPullSupplier obtain_pull_supplier ()
        {
            Dralevik.CORBA.portable.InputStream _in = null;
            try {
                Dralevik.CORBA.portable.OutputStream _out = this._request ("obtain_pull_supplier", true);
                _in = _invoke (_out);
                return Dralevik.CosEventChannelAdmin.ProxyPullSupplierHelper.read (_in);
            } catch (Dralevik.CORBA.portable.RemarshalException) {
                // Same retry as the push variant: a new request is issued by calling the method
                // again.
                return obtain_pull_supplier ();
            } catch (Dralevik.CORBA.portable.ApplicationException _ex ) {
                String _id = _ex.getId ();
                throw new Dralevik.CORBA.MARSHAL (_id);
            } finally {
                this._releaseReply (_in);
            } // end try/catch/finally
        } // obtain_pull_supplier

    } // class _ConsumerAdminStub
}
