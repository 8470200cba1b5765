/*
 * Wraps a TypedPushConsumerOperations object as a servant by forwarding get_typed_consumer, push
 * and disconnect_push_consumer to the delegate held in _impl. _delegate reads or replaces that
 * delegate. _default_POA returns the POA given to the constructor when there is one, otherwise the
 * base class's POA.
 */
using System;
using Dralevik;
using Dralevik.CosEventComm;

namespace Dralevik.CosTypedEventComm {

public class TypedPushConsumerPOATie : TypedPushConsumerPOA
{
    // Constructors

    public TypedPushConsumerPOATie(TypedPushConsumerOperations impl)
    {
        _impl = impl;
    }

    public TypedPushConsumerPOATie(TypedPushConsumerOperations impl, Dralevik.PortableServer.POA poa)
    {
        _impl = impl;
        _poa_tie = poa;
    }

    // Get and set the servant

    public TypedPushConsumerOperations _delegate
    {
        get {
		return _impl;
	}
        set {
		_impl = value;
	}
    }
    
    public override Dralevik.PortableServer.POA _default_POA()
    {
	if (_poa_tie != null)
	{
		return _poa_tie;
	}
	else
	{
		return base._default_POA();
	}
    }
    
    
    public override Dralevik.CORBA.Object get_typed_consumer()
    {
        return _impl.get_typed_consumer();
    }

    public override void push(Dralevik.CORBA.Any a_data)
    {
        _impl.push(a_data);
    }

    public override void disconnect_push_consumer()
    {
        _impl.disconnect_push_consumer();
    }

    /// <summary>
    /// Set by either constructor or by _delegate; every forwarded call dereferences it, so it must
    /// be non-null when requests arrive.
    /// </summary>
    TypedPushConsumerOperations _impl = null;

    Dralevik.PortableServer.POA _poa_tie = null;
}

}
