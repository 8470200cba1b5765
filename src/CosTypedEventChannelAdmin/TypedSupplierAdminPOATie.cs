/*
 * Delegation servant for the typed supplier admin. Dispatch is inherited from
 * TypedSupplierAdminPOA, and each of the four operations is forwarded unchanged to a
 * TypedSupplierAdminOperations object, so the implementation need not derive from a servant class.
 */
using Dralevik.CORBA;
using Dralevik.CosEventChannelAdmin;
namespace Dralevik.CosTypedEventChannelAdmin
{
  public class TypedSupplierAdminPOATie : TypedSupplierAdminPOA
  {
    /// <summary>
    /// Target of every forwarded call, replaceable through _delegate; while it is null, each call
    /// throws NullReferenceException.
    /// </summary>
    private TypedSupplierAdminOperations _impl = null;
    /// <summary>
    /// Optional POA from the two-argument constructor; while it is null, _default_POA falls back to
    /// the base class.
    /// </summary>
    private Dralevik.PortableServer.POA _poa_tie = null;

    public TypedSupplierAdminPOATie(TypedSupplierAdminOperations impl)
    {
      _impl = impl;
    }

    public TypedSupplierAdminPOATie(TypedSupplierAdminOperations impl, Dralevik.PortableServer.POA poa)
    {
      _impl = impl;
      _poa_tie = poa;
    }

    public TypedSupplierAdminOperations _delegate 
    {
      set { _impl = value; }
      get { return _impl; }
    }

    public override Dralevik.PortableServer.POA _default_POA()
    {
      // The constructor-supplied POA takes precedence over the base class default.
      if (_poa_tie != null) {
	return _poa_tie;
      }
      return base._default_POA();
    }


    public override TypedProxyPushConsumer obtain_typed_push_consumer(string a_supported_interface) 
    {
      return _impl.obtain_typed_push_consumer(a_supported_interface);
    }

    public override ProxyPullConsumer obtain_typed_pull_consumer(string a_uses_interface) 
    {
      return _impl.obtain_typed_pull_consumer(a_uses_interface);
    }

    public override ProxyPushConsumer obtain_push_consumer() 
    {
      return _impl.obtain_push_consumer();
    }

    public override ProxyPullConsumer obtain_pull_consumer() 
    {
      return _impl.obtain_pull_consumer();
    }

  }

} // namespace Dralevik.CosTypedEventChannelAdmin
