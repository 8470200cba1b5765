/*
 * Tie form of the ProxyPushConsumer skeleton. It forwards connect_push_supplier, push and
 * disconnect_push_consumer to a ProxyPushConsumerOperations delegate. The base _invoke does all
 * the marshalling and exception mapping, so the delegate deals only with plain arguments and
 * return values. A POA passed to the constructor replaces the default POA lookup.
 */
namespace Dralevik.CosEventChannelAdmin {

    public class ProxyPushConsumerPOATie
        :  ProxyPushConsumerPOA {

        /// <summary>
        /// Swappable through _delegate. It must be non-null before dispatch, because each forwarded
        /// call dereferences it.
        /// </summary>
        private ProxyPushConsumerOperations _impl = null;
        private Dralevik.PortableServer.POA _poa_tie = null;
        
        public ProxyPushConsumerPOATie(ProxyPushConsumerOperations impl)
        {
            _impl = impl;
        }
        
        public ProxyPushConsumerPOATie(ProxyPushConsumerOperations impl, Dralevik.PortableServer.POA poa)
        {
            _impl = impl;
            _poa_tie = poa;
        }
        
        public ProxyPushConsumerOperations _delegate
        {
            get
            {
                return _impl;
            }
            set
            {
                _impl = value;
            }
        }
        
        /// <summary>
        /// The constructor's POA is used first. Otherwise the base class asks the delegate, or
        /// falls back to the root POA.
        /// </summary>
        public override Dralevik.PortableServer.POA _default_POA()
        {
            if (_poa_tie != null)
                return _poa_tie;
            else
                return base._default_POA();
        }

        public override void connect_push_supplier (Dralevik.CosEventComm.PushSupplier a_push_supplier)
        {
            _impl.connect_push_supplier(a_push_supplier);
        }

        /// <summary>
        /// The Any read from the request is handed to the delegate as it is.
        /// </summary>
        public override void push (Dralevik.CORBA.Any a_data)
        {
            _impl.push(a_data);
        }

        public override void disconnect_push_consumer ()
        {
            _impl.disconnect_push_consumer();
        }

    } // ProxyPushConsumerPOATie

}
