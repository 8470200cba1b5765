/*
 * Client-side proxy for a remote EventChannel. for_consumers and for_suppliers send an
 * argument-less request and read an admin reference from the reply. destroy sends its request and
 * reads nothing back. In every method a RemarshalException is handled by calling the same method
 * again, and an ApplicationException is converted to MARSHAL with the exception's ID. The reply
 * stream is released in finally.
 */
namespace Dralevik.CosEventChannelAdmin {
using System;
    public class _EventChannelStub
        : Dralevik.CORBA.portable.ObjectImpl,
          EventChannel
    {
        /// <summary>
        /// The IDs returned by _ids for this typed reference.
        /// </summary>
        private String[] ids = {"IDL:omg.org/CosEventChannelAdmin/EventChannel:1.0"};
        public override String[] _ids ()
        {
            return this.ids;
        }

        public ConsumerAdmin for_consumers ()
        {
            Dralevik.CORBA.portable.InputStream _in = null;
            try {
                // true requests a reply, from which ConsumerAdminHelper reads the returned
                // reference.
                Dralevik.CORBA.portable.OutputStream _out = this._request ("for_consumers", true);
                _in = _invoke (_out);
                return Dralevik.CosEventChannelAdmin.ConsumerAdminHelper.read (_in);
            } catch (Dralevik.CORBA.portable.RemarshalException) {
                // The request is resent by recursion. Each call builds its own output stream.
                return for_consumers ();
            } catch (Dralevik.CORBA.portable.ApplicationException _ex ) {
                String _id = _ex.getId ();
                // No user exceptions are declared for these operations, so any application
                // exception becomes MARSHAL with its ID.
                throw new Dralevik.CORBA.MARSHAL (_id);
            } finally {
                this._releaseReply (_in);
            } // end try/catch/finally
        } // for_consumers

        public SupplierAdmin for_suppliers ()
        {
            Dralevik.CORBA.portable.InputStream _in = null;
            try {
                Dralevik.CORBA.portable.OutputStream _out = this._request ("for_suppliers", true);
                _in = _invoke (_out);
                return Dralevik.CosEventChannelAdmin.SupplierAdminHelper.read (_in);
            } catch (Dralevik.CORBA.portable.RemarshalException) {
                return for_suppliers ();
            } catch (Dralevik.CORBA.portable.ApplicationException _ex ) {
                String _id = _ex.getId ();
                throw new Dralevik.CORBA.MARSHAL (_id);
            } finally {
                this._releaseReply (_in);
            } // end try/catch/finally
        } // for_suppliers

        public void destroy ()
        {
            Dralevik.CORBA.portable.InputStream _in = null;
            try {
                Dralevik.CORBA.portable.OutputStream _out = this._request ("destroy", true);
                // The reply carries no body, but _invoke is still needed to send the request and
                // raise any failure.
                _in = _invoke (_out);
            } catch (Dralevik.CORBA.portable.RemarshalException) {
                // The recursive call returns nothing, so this attempt ends when the resent request
                // completes.
                destroy ();
            } catch (Dralevik.CORBA.portable.ApplicationException _ex ) {
                String _id = _ex.getId ();
                throw new Dralevik.CORBA.MARSHAL (_id);
            } finally {
                // _in is null if _invoke threw. Otherwise it is the empty reply, released here.
                this._releaseReply (_in);
            } // end try/catch/finally
        } // destroy

    } // class _EventChannelStub
}
