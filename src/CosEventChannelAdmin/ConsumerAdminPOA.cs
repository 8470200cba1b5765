/*
 * Server-side skeleton for the ConsumerAdmin interface. The ORB calls _invoke with an operation
 * name, and _invoke calls the matching virtual method and marshals the returned proxy supplier
 * reference into a normal reply. A subclass, or the tie class that forwards to a delegate,
 * overrides obtain_push_supplier and obtain_pull_supplier; the default bodies here return null.
 * _this narrows the reference built by Servant._this_object to the typed ConsumerAdmin interface.
 */
namespace Dralevik.CosEventChannelAdmin {
using System;
    public abstract class ConsumerAdminPOA
        : Dralevik.PortableServer.Servant,
          ConsumerAdminOperations,
          Dralevik.CORBA.portable.InvokeHandler
    {
        public override String[] _all_interfaces (Dralevik.PortableServer.POA poa,byte[] objectId)
        {
            return ids;
        }

        /// <summary>
        /// Holds only one repository ID, unlike the proxy skeletons, which also list their
        /// CosEventComm base ID.
        /// </summary>
        private String[] ids = {  "IDL:omg.org/CosEventChannelAdmin/ConsumerAdmin:1.0"};

        /// <summary>
        /// Servant._this_object falls back to the servant's ORB when no delegate is connected yet,
        /// so this also works before activation.
        /// </summary>
        public ConsumerAdmin _this()
        {
            return ConsumerAdminHelper.narrow(_this_object());
        }

        public ConsumerAdmin _this(Dralevik.CORBA.ORB orb)
        {
            return ConsumerAdminHelper.narrow(_this_object(orb));
        }

        /// <summary>
        /// The default body returns null. Override it, or use the tie, to hand out real proxies.
        /// </summary>
        public virtual ProxyPushSupplier obtain_push_supplier()  {
            return null;
        }

        public virtual ProxyPullSupplier obtain_pull_supplier()  {
            return null;
        }

        public Dralevik.CORBA.portable.OutputStream _invoke(string method, Dralevik.CORBA.portable.InputStream ins, Dralevik.CORBA.portable.ResponseHandler resh)
        {
            Dralevik.CORBA.portable.OutputStream _out = null;
            // This loop runs at most once. Each matched branch breaks out and an unmatched name
            // throws, so the loop only gives break somewhere to jump to.
            while(true)
            {
                // Names are compared by exact, case-sensitive string equality. Neither operation
                // takes arguments, so ins is never read.
                if ((method == "obtain_push_supplier"))  {
                    Dralevik.CosEventChannelAdmin.ProxyPushSupplier _result = this.obtain_push_supplier();
                    _out = resh.createReply();
                    Dralevik.CosEventChannelAdmin.ProxyPushSupplierHelper.write(_out, _result);
                    break;
                }
                if ((method == "obtain_pull_supplier"))  {
                    Dralevik.CosEventChannelAdmin.ProxyPullSupplier _result = this.obtain_pull_supplier();
                    _out = resh.createReply();
                    Dralevik.CosEventChannelAdmin.ProxyPullSupplierHelper.write(_out, _result);
                    break;
                }
                // An unknown operation name ends here with BAD_OPERATION instead of a reply.
                throw new Dralevik.CORBA.BAD_OPERATION();
            } // end while
            return _out;
        } // _invoke
    } // class ConsumerAdminPOA
}
