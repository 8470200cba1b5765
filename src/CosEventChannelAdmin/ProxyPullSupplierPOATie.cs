/*
 * Tie form of the ProxyPullSupplier skeleton. connect_pull_consumer, pull, try_pull and
 * disconnect_pull_supplier are forwarded to a ProxyPullSupplierOperations delegate. The base
 * _invoke marshals their results and maps AlreadyConnected and Disconnected into exception
 * replies. The delegate can be replaced through _delegate, and a POA passed to the constructor
 * becomes the default POA.
 */
namespace Dralevik.CosEventChannelAdmin {

    public class ProxyPullSupplierPOATie
        :  ProxyPullSupplierPOA {

        /// <summary>
        /// The current target of every forwarded call, set by the constructor or by the _delegate
        /// setter.
        /// </summary>
        private ProxyPullSupplierOperations _impl = null;
        private Dralevik.PortableServer.POA _poa_tie = null;
        
        public ProxyPullSupplierPOATie(ProxyPullSupplierOperations impl)
        {
            _impl = impl;
        }
        
        public ProxyPullSupplierPOATie(ProxyPullSupplierOperations impl, Dralevik.PortableServer.POA poa)
        {
            _impl = impl;
            _poa_tie = poa;
        }
        
        public ProxyPullSupplierOperations _delegate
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
        /// A POA from the constructor wins. Otherwise Servant's delegate lookup or root POA
        /// fallback applies.
        /// </summary>
        public override Dralevik.PortableServer.POA _default_POA()
        {
            if (_poa_tie != null)
                return _poa_tie;
            else
                return base._default_POA();
        }

        public override void connect_pull_consumer (Dralevik.CosEventComm.PullConsumer a_pull_consumer)
        {
            _impl.connect_pull_consumer(a_pull_consumer);
        }

        /// <summary>
        /// The delegate's Any is returned unchanged, and the base _invoke writes it with write_any.
        /// </summary>
        public override Dralevik.CORBA.Any pull ()
        {
            return _impl.pull();
        }

        /// <summary>
        /// The out flag is passed straight through, so the delegate alone decides whether an event
        /// was returned.
        /// </summary>
        public override Dralevik.CORBA.Any try_pull (out bool a_has_event)
        {
            return _impl.try_pull(out a_has_event);
        }

        public override void disconnect_pull_supplier ()
        {
            _impl.disconnect_pull_supplier();
        }

    } // ProxyPullSupplierPOATie

}
