/*
 * Delegation servant for the typed event channel. Request dispatch comes from
 * TypedEventChannelPOA, and the three operations are forwarded to a TypedEventChannelOperations
 * object that can be replaced through _delegate.
 */
using Dralevik.CORBA;
using Dralevik.CosEventChannelAdmin;
namespace Dralevik.CosTypedEventChannelAdmin
{
  public class TypedEventChannelPOATie : TypedEventChannelPOA
  {
    /// <summary>
    /// Forwarding target; while it is null, each call throws NullReferenceException.
    /// </summary>
    private TypedEventChannelOperations _impl = null;
    private Dralevik.PortableServer.POA _poa_tie = null;

    public TypedEventChannelPOATie(TypedEventChannelOperations impl)
    {
      _impl = impl;
    }

    public TypedEventChannelPOATie(TypedEventChannelOperations impl, Dralevik.PortableServer.POA poa)
    {
      _impl = impl;
      _poa_tie = poa;
    }

    public TypedEventChannelOperations _delegate 
    {
      set { _impl = value; }
      get { return _impl; }
    }

    public override Dralevik.PortableServer.POA _default_POA()
    {
      // Prefers the POA passed to the two-argument constructor; otherwise the base class default
      // is used.
      if (_poa_tie != null) {
	return _poa_tie;
      }
      return base._default_POA();
    }


    public override TypedConsumerAdmin for_consumers() 
    {
      return _impl.for_consumers();
    }

    public override TypedSupplierAdmin for_suppliers() 
    {
      return _impl.for_suppliers();
    }

    public override void destroy() 
    {
      _impl.destroy();
    }

  }

} // namespace Dralevik.CosTypedEventChannelAdmin
