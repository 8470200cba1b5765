/*
 * Tie form of the EventChannel skeleton. Each operation is forwarded to an EventChannelOperations
 * delegate held in _impl, which can be replaced at run time through _delegate. When a POA is given
 * to the constructor, _default_POA returns that POA instead of asking the base Servant.
 */
namespace Dralevik.CosEventChannelAdmin {

    public class EventChannelPOATie
        :  EventChannelPOA {

        /// <summary>
        /// Must be set before any operation is dispatched, because every forwarded call goes
        /// through it.
        /// </summary>
        private EventChannelOperations _impl = null;
        private Dralevik.PortableServer.POA _poa_tie = null;
        
        public EventChannelPOATie(EventChannelOperations impl)
        {
            _impl = impl;
        }
        
        public EventChannelPOATie(EventChannelOperations impl, Dralevik.PortableServer.POA poa)
        {
            _impl = impl;
            _poa_tie = poa;
        }
        
        public EventChannelOperations _delegate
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
        /// Without a constructor POA this falls back to Servant._default_POA, which asks the
        /// delegate and otherwise uses the ORB's root POA.
        /// </summary>
        public override Dralevik.PortableServer.POA _default_POA()
        {
            if (_poa_tie != null)
                return _poa_tie;
            else
                return base._default_POA();
        }

        public override ConsumerAdmin for_consumers ()
        {
            return _impl.for_consumers();
        }

        public override SupplierAdmin for_suppliers ()
        {
            return _impl.for_suppliers();
        }

        public override void destroy ()
        {
            _impl.destroy();
        }

    } // EventChannelPOATie

}
