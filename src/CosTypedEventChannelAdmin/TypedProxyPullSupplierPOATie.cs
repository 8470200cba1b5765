/*
 * Delegation servant for the typed proxy pull supplier. Dispatch is inherited from
 * TypedProxyPullSupplierPOA, and every operation, including try_pull with its out flag, is
 * forwarded unchanged to a TypedProxyPullSupplierOperations object.
 */
using System;
using Dralevik.CORBA;
using Dralevik.CosEventComm;
namespace Dralevik.CosTypedEventChannelAdmin
{
  public class TypedProxyPullSupplierPOATie : TypedProxyPullSupplierPOA
  {
    /// <summary>
    /// Forwarding target, set by either constructor or through _delegate; while it is null, each
    /// call throws NullReferenceException.
    /// </summary>
    private TypedProxyPullSupplierOperations _impl = null;
    /// <summary>
    /// Optional POA from the two-argument constructor, used by _default_POA in preference to the
    /// base class default.
    /// </summary>
    private Dralevik.PortableServer.POA _poa_tie = null;

    public TypedProxyPullSupplierPOATie(TypedProxyPullSupplierOperations impl)
    {
      _impl = impl;
    }

    public TypedProxyPullSupplierPOATie(TypedProxyPullSupplierOperations impl, Dralevik.PortableServer.POA poa)
    {
      _impl = impl;
      _poa_tie = poa;
    }

    public TypedProxyPullSupplierOperations _delegate 
    {
      set { _impl = value; }
      get { return _impl; }
    }

    public override Dralevik.PortableServer.POA _default_POA()
    {
      if (_poa_tie != null) {
	return _poa_tie;
      }
      return base._default_POA();
    }


    public override void connect_pull_consumer(PullConsumer a_pull_consumer) 
    {
      _impl.connect_pull_consumer(a_pull_consumer);
    }

    public override Any pull() 
    {
      return _impl.pull();
    }

    /// <summary>
    /// The out parameter is passed straight through, so a_has_event holds whatever value the target
    /// assigns.
    /// </summary>
    public override Any try_pull(out bool a_has_event) 
    {
      return _impl.try_pull(out a_has_event);
    }

    public override void disconnect_pull_supplier() 
    {
      _impl.disconnect_pull_supplier();
    }

    /// <summary>
    /// Returns the target's typed supplier reference as is; no narrowing is done here.
    /// </summary>
    public override Dralevik.CORBA.Object get_typed_supplier() 
    {
      return _impl.get_typed_supplier();
    }

  }

} // namespace Dralevik.CosTypedEventChannelAdmin
