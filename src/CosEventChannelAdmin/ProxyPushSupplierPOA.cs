/*
 * Server-side skeleton for ProxyPushSupplier, also registered as a CosEventComm PushSupplier, to
 * which a consumer connects so that events can be pushed to it. For connect_push_consumer, _invoke
 * reads the PushConsumer reference argument, then calls the virtual method. If that method throws
 * AlreadyConnected or TypeError, the exception becomes an exception reply.
 * disconnect_push_supplier has no arguments and no declared exceptions. The default bodies do
 * nothing.
 */
namespace Dralevik.CosEventChannelAdmin {
using System;
    public abstract class ProxyPushSupplierPOA
        : Dralevik.PortableServer.Servant,
          ProxyPushSupplierOperations,
          Dralevik.CosEventComm.PushSupplierOperations,
          Dralevik.CORBA.portable.InvokeHandler
    {
        public override String[] _all_interfaces (Dralevik.PortableServer.POA poa,byte[] objectId)
        {
            return ids;
        }

        /// <summary>
        /// The proxy ID comes first, then the PushSupplier base ID.
        /// </summary>
        private String[] ids = {  "IDL:omg.org/CosEventChannelAdmin/ProxyPushSupplier:1.0",
        "IDL:omg.org/CosEventComm/PushSupplier:1.0"};

        public ProxyPushSupplier _this()
        {
            return ProxyPushSupplierHelper.narrow(_this_object());
        }

        public ProxyPushSupplier _this(Dralevik.CORBA.ORB orb)
        {
            return ProxyPushSupplierHelper.narrow(_this_object(orb));
        }

        /// <summary>
        /// The default bodies do nothing. A subclass or the tie supplies the behaviour.
        /// </summary>
        public virtual void connect_push_consumer(Dralevik.CosEventComm.PushConsumer a_push_consumer)  {
        }
        public virtual void disconnect_push_supplier()  {
        }

        public Dralevik.CORBA.portable.OutputStream _invoke(string method, Dralevik.CORBA.portable.InputStream ins, Dralevik.CORBA.portable.ResponseHandler resh)
        {
            Dralevik.CORBA.portable.OutputStream _out = null;
            while(true)
            {
                // Only the two declared user exceptions are caught. Anything else propagates out
                // of _invoke to the ORB.
                if ((method == "connect_push_consumer"))  {
                    try {
                        Dralevik.CosEventComm.PushConsumer a_push_consumer = Dralevik.CosEventComm.PushConsumerHelper.read(ins);
                        this.connect_push_consumer(a_push_consumer);
                        _out = resh.createReply();
                    } catch (Dralevik.CosEventChannelAdmin.AlreadyConnected _ex) {
                        _out = resh.createExceptionReply();
                        Dralevik.CosEventChannelAdmin.AlreadyConnectedHelper.write(_out, _ex);
                    } catch (Dralevik.CosEventChannelAdmin.TypeError _ex) {
                        _out = resh.createExceptionReply();
                        Dralevik.CosEventChannelAdmin.TypeErrorHelper.write(_out, _ex);
                    } // end catch
                    break;
                }
                if ((method == "disconnect_push_supplier"))  {
                    this.disconnect_push_supplier();
                    _out = resh.createReply();
                    break;
                }
                // Unmatched names raise BAD_OPERATION.
                throw new Dralevik.CORBA.BAD_OPERATION();
            } // end while
            return _out;
        } // _invoke
    } // class ProxyPushSupplierPOA
}
