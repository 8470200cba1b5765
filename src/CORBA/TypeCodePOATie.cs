/*
 * Tie-style servant that inherits TypeCodePOA's request dispatch but forwards each overridden
 * operation to a separate TypeCodeOperations object, so the real implementation does not have to
 * derive from the servant class. The delegate is set through a constructor or the _delegate
 * property and can be replaced later. An optional POA passed to the constructor becomes the
 * default POA.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.TypeCodePackage;
using Dralevik.PortableServer;
namespace Dralevik.CORBA {
  /// <summary>
  /// Summary description for TypeCodePOATie.
  /// </summary>
    public class TypeCodePOATie : TypeCodePOA
    {

        /// <summary>
        /// Every forwarding method dereferences this field, so if the delegate is null the first
        /// forwarded call fails with a NullReferenceException.
        /// </summary>
        private Dralevik.CORBA.TypeCodeOperations _impl = null;
        /// <summary>
        /// Stays null when the single-argument constructor is used, which makes _default_POA fall
        /// back to the base class.
        /// </summary>
        private POA _poa_tie = null;
      
        public TypeCodePOATie(Dralevik.CORBA.TypeCodeOperations impl)
        {
            _impl = impl;
        }
        public TypeCodePOATie(Dralevik.CORBA.TypeCodeOperations impl, Dralevik.PortableServer.POA poa)
        {
            _impl = impl;
            _poa_tie = poa;
        }
        public Dralevik.CORBA.TypeCodeOperations _delegate
        {
          get { return _impl; }
          // Replacing the delegate affects every later request, because each forwarding method
          // reads the field at call time.
          set { _impl = value; }
        }
        public override Dralevik.PortableServer.POA _default_POA()
        {
			// A POA given at construction takes precedence; otherwise the base Servant decides.
			if (_poa_tie != null)
				return _poa_tie;
			else
                return base._default_POA();
        }
    /// <summary>
    /// Only the operations overridden here reach the delegate; any others keep TypeCodePOA's
    /// default return values.
    /// </summary>
    public override bool equal(TypeCode a_tc)
    {
            return _impl.equal(a_tc);
    }

    public override Dralevik.CORBA.TCKind kind()
    {
            return _impl.kind();
    }

    public override bool equivalent(TypeCode a_tc)
    {
            return _impl.equivalent(a_tc);
    }

    public override TypeCode get_compact_typecode()
    {
            return _impl.get_compact_typecode();
    }

    public override string id()
    {
            // BadKind or Bounds thrown by the delegate pass through unchanged, which lets the base
            // _invoke turn them into exception replies.
            return _impl.id();
    }

    public override string name()
    {
            return _impl.name();
    }

    public override uint member_count()
    {
            return _impl.member_count();
    }

    public override string member_name(uint a_index)
    {
            return _impl.member_name(a_index);
    }

    public override TypeCode member_type(uint a_index)
    {
            return _impl.member_type(a_index);
    }

    public override Dralevik.CORBA.Any member_label(uint a_index)
    {
            return _impl.member_label(a_index);
    }

    public override TypeCode discriminator_type()
    {
            return _impl.discriminator_type();
    }

    public override int default_index()
    {
            return _impl.default_index();
    }

    public override uint length()
    {
            return _impl.length();
    }

    public override TypeCode content_type()
    {
            return _impl.content_type();
    }

    public override short fixed_scale()
    {
            return _impl.fixed_scale();
    }

    public override ushort fixed_digits()
    {
            return _impl.fixed_digits();
    }

    } // class TypeCodePOATie
 }  
