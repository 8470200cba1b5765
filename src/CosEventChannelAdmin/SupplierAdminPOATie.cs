/*
 * Tie form of the SupplierAdmin skeleton. It forwards obtain_push_consumer and
 * obtain_pull_consumer to a SupplierAdminOperations delegate, which can be replaced through
 * _delegate, so the base _invoke ends up calling that delegate. A POA passed to the constructor
 * replaces the default POA.
 */
namespace Dralevik.CosEventChannelAdmin {

    public class SupplierAdminPOATie
        :  SupplierAdminPOA {

        /// <summary>
        /// Target of both forwarded calls. It must be set before dispatch.
        /// </summary>
        private SupplierAdminOperations _impl = null;
        private Dralevik.PortableServer.POA _poa_tie = null;
        
        public SupplierAdminPOATie(SupplierAdminOperations impl)
        {
            _impl = impl;
        }
        
        public SupplierAdminPOATie(SupplierAdminOperations impl, Dralevik.PortableServer.POA poa)
        {
            _impl = impl;
            _poa_tie = poa;
        }
        
        public SupplierAdminOperations _delegate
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
        /// A constructor POA wins. Otherwise the delegate lookup is used, then the root POA.
        /// </summary>
        public override Dralevik.PortableServer.POA _default_POA()
        {
            if (_poa_tie != null)
                return _poa_tie;
            else
                return base._default_POA();
        }

        public override ProxyPushConsumer obtain_push_consumer ()
        {
            return _impl.obtain_push_consumer();
        }

        public override ProxyPullConsumer obtain_pull_consumer ()
        {
            return _impl.obtain_pull_consumer();
        }

    } // SupplierAdminPOATie

}
