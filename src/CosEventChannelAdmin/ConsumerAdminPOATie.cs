/*
 * Tie form of the ConsumerAdmin skeleton. Instead of being subclassed, it holds a
 * ConsumerAdminOperations delegate and forwards both operations to it, so the base _invoke ends up
 * calling the delegate. A POA passed to the constructor replaces the default POA used when a
 * reference is created.
 */
namespace Dralevik.CosEventChannelAdmin {

    public class ConsumerAdminPOATie
        :  ConsumerAdminPOA {

        /// <summary>
        /// Receives every forwarded call and can be swapped later through _delegate.
        /// </summary>
        private ConsumerAdminOperations _impl = null;
        private Dralevik.PortableServer.POA _poa_tie = null;
        
        public ConsumerAdminPOATie(ConsumerAdminOperations impl)
        {
            _impl = impl;
        }
        
        public ConsumerAdminPOATie(ConsumerAdminOperations impl, Dralevik.PortableServer.POA poa)
        {
            _impl = impl;
            _poa_tie = poa;
        }
        
        public ConsumerAdminOperations _delegate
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
        /// A POA given to the constructor wins. Otherwise Servant looks the POA up through its
        /// delegate, or falls back to the ORB's root POA.
        /// </summary>
        public override Dralevik.PortableServer.POA _default_POA()
        {
            if (_poa_tie != null)
                return _poa_tie;
            else
                return base._default_POA();
        }

        public override ProxyPushSupplier obtain_push_supplier ()
        {
            return _impl.obtain_push_supplier();
        }

        public override ProxyPullSupplier obtain_pull_supplier ()
        {
            return _impl.obtain_pull_supplier();
        }

    } // ConsumerAdminPOATie

}
