/*
 * Delegation servant for the typed consumer admin. It inherits request dispatch from
 * TypedConsumerAdminPOA and forwards each of the four operations unchanged to a separate
 * TypedConsumerAdminOperations object, so the implementation need not derive from a servant class.
 */
using Dralevik.CORBA;
using Dralevik.CosEventChannelAdmin;
namespace Dralevik.CosTypedEventChannelAdmin
{
  public class TypedConsumerAdminPOATie : TypedConsumerAdminPOA
  {
    /// <summary>
    /// Target of every forwarded call; _delegate can replace it later, and while it is null each
    /// forwarded call throws NullReferenceException.
    /// </summary>
    private TypedConsumerAdminOperations _impl = null;
    /// <summary>
    /// Optional POA from the two-argument constructor; while it is null, _default_POA falls back to
    /// the base class.
    /// </summary>
    private Dralevik.PortableServer.POA _poa_tie = null;

    public TypedConsumerAdminPOATie(TypedConsumerAdminOperations impl)
    {
      _impl = impl;
    }

    public TypedConsumerAdminPOATie(TypedConsumerAdminOperations impl, Dralevik.PortableServer.POA poa)
    {
      _impl = impl;
      _poa_tie = poa;
    }

    public TypedConsumerAdminOperations _delegate 
    {
      set { _impl = value; }
      get { return _impl; }
    }

    public override Dralevik.PortableServer.POA _default_POA()
    {
      // The POA passed to the constructor takes precedence over the base class default.
      if (_poa_tie != null) {
	return _poa_tie;
      }
      return base._default_POA();
    }


    public override TypedProxyPullSupplier obtain_typed_pull_supplier(string a_supported_interface) 
    {
      return _impl.obtain_typed_pull_supplier(a_supported_interface);
    }

    public override ProxyPushSupplier obtain_typed_push_supplier(string a_uses_interface) 
    {
      return _impl.obtain_typed_push_supplier(a_uses_interface);
    }

    public override ProxyPushSupplier obtain_push_supplier() 
    {
      return _impl.obtain_push_supplier();
    }

    public override ProxyPullSupplier obtain_pull_supplier() 
    {
      return _impl.obtain_pull_supplier();
    }

  }

} // namespace Dralevik.CosTypedEventChannelAdmin
