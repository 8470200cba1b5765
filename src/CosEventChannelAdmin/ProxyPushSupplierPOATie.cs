/*
 * Tie form of the ProxyPushSupplier skeleton. It forwards connect_push_consumer and
 * disconnect_push_supplier to a ProxyPushSupplierOperations delegate, while the base _invoke
 * handles marshalling and maps AlreadyConnected and TypeError to exception replies. A POA given to
 * the constructor becomes the default POA.
 */
namespace Dralevik.CosEventChannelAdmin {

    public class ProxyPushSupplierPOATie
        :  ProxyPushSupplierPOA {

        /// <summary>
        /// Replaceable through _delegate. Every forwarded call goes to whichever delegate is
        /// current.
        /// </summary>
        private ProxyPushSupplierOperations _impl = null;
        private Dralevik.PortableServer.POA _poa_tie = null;
        
        public ProxyPushSupplierPOATie(ProxyPushSupplierOperations impl)
        {
            _impl = impl;
        }
        
        public ProxyPushSupplierPOATie(ProxyPushSupplierOperations impl, Dralevik.PortableServer.POA poa)
        {
            _impl = impl;
            _poa_tie = poa;
        }
        
        public ProxyPushSupplierOperations _delegate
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
        /// The constructor's POA takes precedence. When it is null, Servant's lookup decides.
        /// </summary>
        public override Dralevik.PortableServer.POA _default_POA()
        {
            if (_poa_tie != null)
                return _poa_tie;
            else
                return base._default_POA();
        }

        /// <summary>
        /// Exceptions from the delegate are not caught here. They reach the base _invoke unchanged.
        /// </summary>
        public override void connect_push_consumer (Dralevik.CosEventComm.PushConsumer a_push_consumer)
        {
            _impl.connect_push_consumer(a_push_consumer);
        }

        public override void disconnect_push_supplier ()
        {
            _impl.disconnect_push_supplier();
        }

    } // ProxyPushSupplierPOATie

}
