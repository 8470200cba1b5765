/*
 * Server-side skeleton for ProxyPushConsumer, also registered as a CosEventComm PushConsumer,
 * through which a supplier connects and pushes events into the channel. _invoke reads each
 * operation's argument from the request stream: a PushSupplier reference for
 * connect_push_supplier, or an Any for push. It then calls the matching virtual method and creates
 * the reply afterwards. AlreadyConnected and Disconnected raised by those calls are written as
 * exception replies. The default bodies do nothing.
 */
namespace Dralevik.CosEventChannelAdmin {
using System;
    public abstract class ProxyPushConsumerPOA
        : Dralevik.PortableServer.Servant,
          ProxyPushConsumerOperations,
          Dralevik.CosEventComm.PushConsumerOperations,
          Dralevik.CORBA.portable.InvokeHandler
    {
        public override String[] _all_interfaces (Dralevik.PortableServer.POA poa,byte[] objectId)
        {
            return ids;
        }

        /// <summary>
        /// The admin proxy ID comes first, followed by the inherited PushConsumer ID.
        /// </summary>
        private String[] ids = {  "IDL:omg.org/CosEventChannelAdmin/ProxyPushConsumer:1.0",
        "IDL:omg.org/CosEventComm/PushConsumer:1.0"};

        public ProxyPushConsumer _this()
        {
            return ProxyPushConsumerHelper.narrow(_this_object());
        }

        public ProxyPushConsumer _this(Dralevik.CORBA.ORB orb)
        {
            return ProxyPushConsumerHelper.narrow(_this_object(orb));
        }

        public virtual void connect_push_supplier(Dralevik.CosEventComm.PushSupplier a_push_supplier)  {
        }
        /// <summary>
        /// The default push discards the event it receives.
        /// </summary>
        public virtual void push(Dralevik.CORBA.Any a_data)  {
        }
        public virtual void disconnect_push_consumer()  {
        }

        public Dralevik.CORBA.portable.OutputStream _invoke(string method, Dralevik.CORBA.portable.InputStream ins, Dralevik.CORBA.portable.ResponseHandler resh)
        {
            Dralevik.CORBA.portable.OutputStream _out = null;
            while(true)
            {
                // Only AlreadyConnected is caught for this operation. Other exceptions leave
                // _invoke and go to the ORB.
                if ((method == "connect_push_supplier"))  {
                    try {
                        Dralevik.CosEventComm.PushSupplier a_push_supplier = Dralevik.CosEventComm.PushSupplierHelper.read(ins);
                        this.connect_push_supplier(a_push_supplier);
                        _out = resh.createReply();
                    } catch (Dralevik.CosEventChannelAdmin.AlreadyConnected _ex) {
                        _out = resh.createExceptionReply();
                        Dralevik.CosEventChannelAdmin.AlreadyConnectedHelper.write(_out, _ex);
                    } // end catch
                    break;
                }
                // The Any is read with read_any directly, since push takes a plain Any rather than
                // a helper-typed argument.
                if ((method == "push"))  {
                    try {
                        Dralevik.CORBA.Any a_data = ins.read_any();
                        this.push(a_data);
                        _out = resh.createReply();
                    } catch (Dralevik.CosEventComm.Disconnected _ex) {
                        _out = resh.createExceptionReply();
                        Dralevik.CosEventComm.DisconnectedHelper.write(_out, _ex);
                    } // end catch
                    break;
                }
                // disconnect_push_consumer declares no exceptions and therefore has no catch.
                if ((method == "disconnect_push_consumer"))  {
                    this.disconnect_push_consumer();
                    _out = resh.createReply();
                    break;
                }
                // Unmatched names raise BAD_OPERATION.
                throw new Dralevik.CORBA.BAD_OPERATION();
            } // end while
            return _out;
        } // _invoke
    } // class ProxyPushConsumerPOA
}
