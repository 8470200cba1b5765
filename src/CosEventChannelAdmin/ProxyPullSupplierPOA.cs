/*
 * Server-side skeleton for ProxyPullSupplier, also registered as a CosEventComm PullSupplier,
 * through which a remote consumer connects and pulls events as CORBA Any values. _invoke matches
 * the operation name, reads connect_pull_consumer's reference argument from the request, calls the
 * virtual method and writes any results into the reply. AlreadyConnected and Disconnected thrown
 * by the calls become exception replies. The default bodies return null, report no event, or do
 * nothing.
 */
namespace Dralevik.CosEventChannelAdmin {
using System;
    public abstract class ProxyPullSupplierPOA
        : Dralevik.PortableServer.Servant,
          ProxyPullSupplierOperations,
          Dralevik.CosEventComm.PullSupplierOperations,
          Dralevik.CORBA.portable.InvokeHandler
    {
        public override String[] _all_interfaces (Dralevik.PortableServer.POA poa,byte[] objectId)
        {
            return ids;
        }

        /// <summary>
        /// Two IDs: the admin proxy interface first, then the CosEventComm base interface it
        /// extends.
        /// </summary>
        private String[] ids = {  "IDL:omg.org/CosEventChannelAdmin/ProxyPullSupplier:1.0",
        "IDL:omg.org/CosEventComm/PullSupplier:1.0"};

        public ProxyPullSupplier _this()
        {
            return ProxyPullSupplierHelper.narrow(_this_object());
        }

        public ProxyPullSupplier _this(Dralevik.CORBA.ORB orb)
        {
            return ProxyPullSupplierHelper.narrow(_this_object(orb));
        }

        public virtual void connect_pull_consumer(Dralevik.CosEventComm.PullConsumer a_pull_consumer)  {
        }
        /// <summary>
        /// The default returns null. The skeleton writes whatever pull returns with write_any.
        /// </summary>
        public virtual Dralevik.CORBA.Any pull()  {
            return null;
        }

        /// <summary>
        /// An out parameter must be assigned on every path, so the default sets the flag to false
        /// alongside its null result.
        /// </summary>
        public virtual Dralevik.CORBA.Any try_pull(out bool a_has_event)  {
            a_has_event = false;
            return null;
        }

        public virtual void disconnect_pull_supplier()  {
        }

        public Dralevik.CORBA.portable.OutputStream _invoke(string method, Dralevik.CORBA.portable.InputStream ins, Dralevik.CORBA.portable.ResponseHandler resh)
        {
            Dralevik.CORBA.portable.OutputStream _out = null;
            while(true)
            {
                // Only AlreadyConnected is declared for this operation, so a TypeError-style catch
                // is absent here, unlike the consumer proxies.
                if ((method == "connect_pull_consumer"))  {
                    try {
                        Dralevik.CosEventComm.PullConsumer a_pull_consumer = Dralevik.CosEventComm.PullConsumerHelper.read(ins);
                        this.connect_pull_consumer(a_pull_consumer);
                        _out = resh.createReply();
                    } catch (Dralevik.CosEventChannelAdmin.AlreadyConnected _ex) {
                        _out = resh.createExceptionReply();
                        Dralevik.CosEventChannelAdmin.AlreadyConnectedHelper.write(_out, _ex);
                    } // end catch
                    break;
                }
                // pull takes no arguments, and its Any result is written straight to the stream
                // with write_any instead of through a helper.
                if ((method == "pull"))  {
                    try {
                        Dralevik.CORBA.Any _result = this.pull();
                        _out = resh.createReply();
                        _out.write_any (_result);
                    } catch (Dralevik.CosEventComm.Disconnected _ex) {
                        _out = resh.createExceptionReply();
                        Dralevik.CosEventComm.DisconnectedHelper.write(_out, _ex);
                    } // end catch
                    break;
                }
                // The reply body is the returned Any followed by the boolean flag, in that order.
                // With the default body that is a null Any followed by false.
                if ((method == "try_pull"))  {
                    try {
                        bool a_has_event;
                        Dralevik.CORBA.Any _result = this.try_pull(out a_has_event);
                        _out = resh.createReply();
                        _out.write_any ( _result );
                        _out.write_boolean (a_has_event);
                    } catch (Dralevik.CosEventComm.Disconnected _ex) {
                        _out = resh.createExceptionReply();
                        Dralevik.CosEventComm.DisconnectedHelper.write(_out, _ex);
                    } // end catch
                    break;
                }
                // disconnect_pull_supplier declares no exceptions here, so it has no catch.
                if ((method == "disconnect_pull_supplier"))  {
                    this.disconnect_pull_supplier();
                    _out = resh.createReply();
                    break;
                }
                // Unmatched names raise BAD_OPERATION.
                throw new Dralevik.CORBA.BAD_OPERATION();
            } // end while
            return _out;
        } // _invoke
    } // class ProxyPullSupplierPOA
}
