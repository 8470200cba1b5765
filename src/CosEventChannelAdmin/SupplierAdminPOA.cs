/*
 * Server-side skeleton for the SupplierAdmin interface. _invoke takes the operation name, calls
 * obtain_push_consumer or obtain_pull_consumer, and writes the returned proxy consumer reference
 * into a normal reply with its helper. A subclass or the tie overrides the two virtual methods,
 * whose defaults return null. _this narrows Servant's object reference to SupplierAdmin.
 */
namespace Dralevik.CosEventChannelAdmin {
using System;
    public abstract class SupplierAdminPOA
        : Dralevik.PortableServer.Servant,
          SupplierAdminOperations,
          Dralevik.CORBA.portable.InvokeHandler
    {
        public override String[] _all_interfaces (Dralevik.PortableServer.POA poa,byte[] objectId)
        {
            return ids;
        }

        /// <summary>
        /// The single repository ID this servant reports to the POA.
        /// </summary>
        private String[] ids = {  "IDL:omg.org/CosEventChannelAdmin/SupplierAdmin:1.0"};

        public SupplierAdmin _this()
        {
            return SupplierAdminHelper.narrow(_this_object());
        }

        public SupplierAdmin _this(Dralevik.CORBA.ORB orb)
        {
            return SupplierAdminHelper.narrow(_this_object(orb));
        }

        /// <summary>
        /// The default returns null. Override it, or use the tie, to hand out real proxies.
        /// </summary>
        public virtual ProxyPushConsumer obtain_push_consumer()  {
            return null;
        }

        public virtual ProxyPullConsumer obtain_pull_consumer()  {
            return null;
        }

        public Dralevik.CORBA.portable.OutputStream _invoke(string method, Dralevik.CORBA.portable.InputStream ins, Dralevik.CORBA.portable.ResponseHandler resh)
        {
            Dralevik.CORBA.portable.OutputStream _out = null;
            // Single pass: each matched branch breaks after writing its reply, and an unmatched
            // name throws.
            while(true)
            {
                // Exact, case-sensitive name match. Neither operation reads anything from ins.
                if ((method == "obtain_push_consumer"))  {
                    Dralevik.CosEventChannelAdmin.ProxyPushConsumer _result = this.obtain_push_consumer();
                    _out = resh.createReply();
                    Dralevik.CosEventChannelAdmin.ProxyPushConsumerHelper.write(_out, _result);
                    break;
                }
                if ((method == "obtain_pull_consumer"))  {
                    Dralevik.CosEventChannelAdmin.ProxyPullConsumer _result = this.obtain_pull_consumer();
                    _out = resh.createReply();
                    Dralevik.CosEventChannelAdmin.ProxyPullConsumerHelper.write(_out, _result);
                    break;
                }
                // Unknown names raise BAD_OPERATION.
                throw new Dralevik.CORBA.BAD_OPERATION();
            } // end while
            return _out;
        } // _invoke
    } // class SupplierAdminPOA
}
