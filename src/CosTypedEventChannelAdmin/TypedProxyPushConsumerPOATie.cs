/*
 * Delegation servant for the typed proxy push consumer. Dispatch comes from
 * TypedProxyPushConsumerPOA, and the push, connect and disconnect calls and the typed-consumer
 * lookup are forwarded to a TypedProxyPushConsumerOperations object.
 */
using System;
using Dralevik.CORBA;
using Dralevik.CosEventComm;
namespace Dralevik.CosTypedEventChannelAdmin
{
  public class TypedProxyPushConsumerPOATie : TypedProxyPushConsumerPOA
  {
    /// <summary>
    /// Forwarding target, replaceable through _delegate; while it is null, each call throws
    /// NullReferenceException.
    /// </summary>
    private TypedProxyPushConsumerOperations _impl = null;
    private Dralevik.PortableServer.POA _poa_tie = null;

    public TypedProxyPushConsumerPOATie(TypedProxyPushConsumerOperations impl)
    {
      _impl = impl;
    }

    public TypedProxyPushConsumerPOATie(TypedProxyPushConsumerOperations impl, Dralevik.PortableServer.POA poa)
    {
      _impl = impl;
      _poa_tie = poa;
    }

    public TypedProxyPushConsumerOperations _delegate 
    {
      set { _impl = value; }
      get { return _impl; }
    }

    public override Dralevik.PortableServer.POA _default_POA()
    {
      // A POA given at construction wins; otherwise the base class chooses.
      if (_poa_tie != null) {
	return _poa_tie;
      }
      return base._default_POA();
    }


    public override void connect_push_supplier(PushSupplier a_push_supplier) 
    {
      _impl.connect_push_supplier(a_push_supplier);
    }

    public override void push(Any a_data) 
    {
      // Any exception the target throws passes back unchanged to the caller.
      _impl.push(a_data);
    }

    public override void disconnect_push_consumer() 
    {
      _impl.disconnect_push_consumer();
    }

    public override Dralevik.CORBA.Object get_typed_consumer() 
    {
      return _impl.get_typed_consumer();
    }

  }

} // namespace Dralevik.CosTypedEventChannelAdmin
