/*
 * Server-side skeleton for the EventChannel interface. _invoke dispatches for_consumers,
 * for_suppliers and destroy by name to virtual methods that a subclass or the tie overrides. Admin
 * results are written into a normal reply by the ConsumerAdmin or SupplierAdmin helper, and
 * destroy, which has no result, gets an empty reply. The default bodies return null or do nothing.
 * _this narrows Servant's object reference to EventChannel.
 */
namespace Dralevik.CosEventChannelAdmin {
using System;
    public abstract class EventChannelPOA
        : Dralevik.PortableServer.Servant,
          EventChannelOperations,
          Dralevik.CORBA.portable.InvokeHandler
    {
        public override String[] _all_interfaces (Dralevik.PortableServer.POA poa,byte[] objectId)
        {
            return ids;
        }

        /// <summary>
        /// The single repository ID reported when the POA asks which interfaces this servant can be
        /// activated for.
        /// </summary>
        private String[] ids = {  "IDL:omg.org/CosEventChannelAdmin/EventChannel:1.0"};

        public EventChannel _this()
        {
            return EventChannelHelper.narrow(_this_object());
        }

        public EventChannel _this(Dralevik.CORBA.ORB orb)
        {
            return EventChannelHelper.narrow(_this_object(orb));
        }

        /// <summary>
        /// The default returns null. A subclass or the tie is expected to return a real admin
        /// object.
        /// </summary>
        public virtual ConsumerAdmin for_consumers()  {
            return null;
        }

        public virtual SupplierAdmin for_suppliers()  {
            return null;
        }

        public virtual void destroy()  {
        }

        public Dralevik.CORBA.portable.OutputStream _invoke(string method, Dralevik.CORBA.portable.InputStream ins, Dralevik.CORBA.portable.ResponseHandler resh)
        {
            Dralevik.CORBA.portable.OutputStream _out = null;
            // Single-pass dispatch: each branch breaks once its reply is built, and falling past
            // all three branches throws.
            while(true)
            {
                if ((method == "for_consumers"))  {
                    Dralevik.CosEventChannelAdmin.ConsumerAdmin _result = this.for_consumers();
                    _out = resh.createReply();
                    Dralevik.CosEventChannelAdmin.ConsumerAdminHelper.write(_out, _result);
                    break;
                }
                if ((method == "for_suppliers"))  {
                    Dralevik.CosEventChannelAdmin.SupplierAdmin _result = this.for_suppliers();
                    _out = resh.createReply();
                    Dralevik.CosEventChannelAdmin.SupplierAdminHelper.write(_out, _result);
                    break;
                }
                // destroy still creates a reply, with no body, so the remote request completes.
                if ((method == "destroy"))  {
                    this.destroy();
                    _out = resh.createReply();
                    break;
                }
                // Names that match none of the three operations raise BAD_OPERATION.
                throw new Dralevik.CORBA.BAD_OPERATION();
            } // end while
            return _out;
        } // _invoke
    } // class EventChannelPOA
}
