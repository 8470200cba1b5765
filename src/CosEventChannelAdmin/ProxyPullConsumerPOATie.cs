/*
 * Tie form of the ProxyPullConsumer skeleton. It forwards connect_pull_supplier and
 * disconnect_pull_consumer to a ProxyPullConsumerOperations delegate. Exceptions thrown by the
 * delegate pass straight back to the base _invoke, which maps AlreadyConnected and TypeError to
 * exception replies. A POA given at construction becomes the default POA.
 */
namespace Dralevik.CosEventChannelAdmin {

    public class ProxyPullConsumerPOATie
        :  ProxyPullConsumerPOA {

        /// <summary>
        /// Can be replaced through _delegate. Each forwarded call uses whichever delegate is
        /// current at the moment of the call.
        /// </summary>
        private ProxyPullConsumerOperations _impl = null;
        private Dralevik.PortableServer.POA _poa_tie = null;
        
        public ProxyPullConsumerPOATie(ProxyPullConsumerOperations impl)
        {
            _impl = impl;
        }
        
        public ProxyPullConsumerPOATie(ProxyPullConsumerOperations impl, Dralevik.PortableServer.POA poa)
        {
            _impl = impl;
            _poa_tie = poa;
        }
        
        public ProxyPullConsumerOperations _delegate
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
        /// The constructor's POA takes precedence. When it is null, Servant's delegate lookup or
        /// root POA fallback is used.
        /// </summary>
        public override Dralevik.PortableServer.POA _default_POA()
        {
            if (_poa_tie != null)
                return _poa_tie;
            else
                return base._default_POA();
        }

        public override void connect_pull_supplier (Dralevik.CosEventComm.PullSupplier a_pull_supplier)
        {
            _impl.connect_pull_supplier(a_pull_supplier);
        }

        public override void disconnect_pull_consumer ()
        {
            _impl.disconnect_pull_consumer();
        }

    } // ProxyPullConsumerPOATie

}
