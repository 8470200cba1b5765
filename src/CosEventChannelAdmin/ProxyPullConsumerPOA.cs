/*
 * Server-side skeleton for ProxyPullConsumer, which its ID list also declares as a CosEventComm
 * PullConsumer. For connect_pull_supplier, _invoke reads the PullSupplier reference from the
 * request stream, then calls the virtual method. If that method throws AlreadyConnected or
 * TypeError, _invoke turns the exception into an exception reply. disconnect_pull_consumer takes
 * no arguments and gets a plain reply when it returns.
 */
namespace Dralevik.CosEventChannelAdmin {
using System;
    public abstract class ProxyPullConsumerPOA
        : Dralevik.PortableServer.Servant,
          ProxyPullConsumerOperations,
          Dralevik.CosEventComm.PullConsumerOperations,
          Dralevik.CORBA.portable.InvokeHandler
    {
        public override String[] _all_interfaces (Dralevik.PortableServer.POA poa,byte[] objectId)
        {
            return ids;
        }

        /// <summary>
        /// The most-derived ID comes first, then the inherited PullConsumer ID, so the POA can
        /// activate this servant for either interface.
        /// </summary>
        private String[] ids = {  "IDL:omg.org/CosEventChannelAdmin/ProxyPullConsumer:1.0",
        "IDL:omg.org/CosEventComm/PullConsumer:1.0"};

        public ProxyPullConsumer _this()
        {
            return ProxyPullConsumerHelper.narrow(_this_object());
        }

        public ProxyPullConsumer _this(Dralevik.CORBA.ORB orb)
        {
            return ProxyPullConsumerHelper.narrow(_this_object(orb));
        }

        /// <summary>
        /// The default bodies do nothing. Override them, or use the tie, to give them behaviour.
        /// </summary>
        public virtual void connect_pull_supplier(Dralevik.CosEventComm.PullSupplier a_pull_supplier)  {
        }
        public virtual void disconnect_pull_consumer()  {
        }

        public Dralevik.CORBA.portable.OutputStream _invoke(string method, Dralevik.CORBA.portable.InputStream ins, Dralevik.CORBA.portable.ResponseHandler resh)
        {
            Dralevik.CORBA.portable.OutputStream _out = null;
            while(true)
            {
                // Only AlreadyConnected and TypeError are caught here. Any other exception,
                // including one raised while reading the argument, propagates out of _invoke.
                if ((method == "connect_pull_supplier"))  {
                    try {
                        Dralevik.CosEventComm.PullSupplier a_pull_supplier = Dralevik.CosEventComm.PullSupplierHelper.read(ins);
                        this.connect_pull_supplier(a_pull_supplier);
                        _out = resh.createReply();
                    } catch (Dralevik.CosEventChannelAdmin.AlreadyConnected _ex) {
                        // The call threw before createReply ran, so a new exception reply is
                        // started and the helper marshals the exception into it.
                        _out = resh.createExceptionReply();
                        Dralevik.CosEventChannelAdmin.AlreadyConnectedHelper.write(_out, _ex);
                    } catch (Dralevik.CosEventChannelAdmin.TypeError _ex) {
                        _out = resh.createExceptionReply();
                        Dralevik.CosEventChannelAdmin.TypeErrorHelper.write(_out, _ex);
                    } // end catch
                    break;
                }
                if ((method == "disconnect_pull_consumer"))  {
                    this.disconnect_pull_consumer();
                    _out = resh.createReply();
                    break;
                }
                // Unmatched names raise BAD_OPERATION.
                throw new Dralevik.CORBA.BAD_OPERATION();
            } // end while
            return _out;
        } // _invoke
    } // class ProxyPullConsumerPOA
}
