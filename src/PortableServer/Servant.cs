namespace Dralevik.PortableServer {
using System;
    /// <summary>
    /// A programming language dependent implementation of a CORBA Object
    /// </summary>
    public abstract class Servant {
        /// <summary>
        /// Null until the servant is connected to an ORB; _get_delegate throws BAD_INV_ORDER while
        /// it is null.
        /// </summary>
        private Dralevik.PortableServer.portable.Delegate _delegate;

        /// <summary> Get the Interface Repository IDs of the interfaces which this
        /// CORBA object implements.  This is called by the POA 
        /// to determine the ids over which this object can be activated.
        /// </summary>
        public abstract string[] _all_interfaces(POA a_oPoa,byte[] a_oId);

        /// <summary> Obtain a reference to this CORBA object.
        /// </summary>
        public virtual Dralevik.CORBA.Object _this_object () {
            try {
                return _get_delegate().this_object(this);
            } catch (Dralevik.CORBA.BAD_INV_ORDER) {
                // _this_object with no args will throw this if the servant hasn't already
                // been connected with the ORB.
                return _this_object (_orb());
            }
        } // _this_object

        /// <summary>
        /// Obtain a reference to this CORBA Object using a given ORB
        /// </summary>
        public virtual Dralevik.CORBA.Object _this_object ( Dralevik.CORBA.ORB a_oOrb) {
            // Connects to a_oOrb only when no delegate is set; an existing delegate is kept.
            if (_delegate == null)
                a_oOrb.set_delegate(this);
            try {
                return _default_POA().servant_to_reference(this);
            } catch (InvalidCastException) {
                throw new Dralevik.CORBA.BAD_PARAM("POA Servant requires an instanceof Dralevik.CORBA.ORB");
            }
        } // _this_object

        /// <summary>
        /// Obtain the ORB with which this object is connected.
        /// If not connect right now, just return the singleton object.
        /// </summary>
        public Dralevik.CORBA.ORB _orb () {
            try {
                // Any exception, not only BAD_INV_ORDER, falls back to the singleton ORB.
                return _get_delegate().orb(this);
            } catch (Exception) {
                // we're not connected so just return the single ORB object
                // all should be well anyway, because if not then we can't connect
                // the object to anything.
            }
            return Dralevik.CORBA._ORB.ORB();
        } // _orb

        /// <summary> Obtain the POA with which this Servant is associated. </summary>
        public POA _poa () {
            // No fallback here: this throws BAD_INV_ORDER when not connected, as do _object_id,
            // _is_a and _non_existent.
            return _get_delegate().poa(this);
        } // _poa

        /// <summary> Obtain the servant's object id. </summary>
        public byte[] _object_id () {
            return _get_delegate().object_id(this);
        }

        /// <summary> Obtain the default POA. </summary>
        public virtual POA _default_POA () {
            try {
                // Any failure here falls back to the root POA of _orb().
                return _get_delegate().default_POA(this);
            } catch (Exception) {
            }
            // we're not connected or something else went wrong
            Dralevik.CORBA.Impl.ORBImpl orb = (Dralevik.CORBA.Impl.ORBImpl) _orb();
            return orb.getRootPOA();
        } // _default_POA

        /// <summary> Does the servant know about an interface that is identified by a given ID? </summary>
        public bool _is_a (string a_strId) {
            return _get_delegate().is_a(this, a_strId);
        } // _is_a

        public bool _non_existent () {
            return _get_delegate().non_existent(this);
        } // _non_existent

        public Dralevik.PortableServer.portable.Delegate _get_delegate() {
            if (_delegate == null)
                throw new Dralevik.CORBA.BAD_INV_ORDER("The Servant is not connected with an ORB");
            return _delegate;
        } // _get_delegate

        public void _set_delegate(Dralevik.PortableServer.portable.Delegate a_oDelegate) {
            // Passing null disconnects the servant; later calls then throw BAD_INV_ORDER or fall
            // back.
            _delegate = a_oDelegate;
        } // _set_delegate

    } // Servant
}
