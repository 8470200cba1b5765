/*
 * Adapts any TypedPullSupplierOperations object into a servant. Each overridden operation forwards
 * its arguments, including try_pull's out flag, to the delegate in _impl, so the base class's
 * _invoke ends up calling that delegate. The delegate can be swapped through _delegate, and a POA
 * given at construction takes the place of the default one.
 */
using System;
using Dralevik;
using Dralevik.CosEventComm;

namespace Dralevik.CosTypedEventComm {

public class TypedPullSupplierPOATie : TypedPullSupplierPOA
{
    // Constructors

    public TypedPullSupplierPOATie(TypedPullSupplierOperations impl)
    {
        _impl = impl;
    }

    public TypedPullSupplierPOATie(TypedPullSupplierOperations impl, Dralevik.PortableServer.POA poa)
    {
        _impl = impl;
        _poa_tie = poa;
    }

    // Get and set the servant

    public TypedPullSupplierOperations _delegate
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
	// When no POA was passed to the constructor, the base class's default POA is used.
	if (_poa_tie != null)
	{
		return _poa_tie;
	}
	else
	{
		return base._default_POA();
	}
    }
    
    
    public override Dralevik.CORBA.Object get_typed_supplier()
    {
        return _impl.get_typed_supplier();
    }

    public override Dralevik.CORBA.Any pull()
    {
        return _impl.pull();
    }

    public override Dralevik.CORBA.Any try_pull(out bool a_has_event)
    {
        return _impl.try_pull(out a_has_event);
    }

    public override void disconnect_pull_supplier()
    {
        _impl.disconnect_pull_supplier();
    }

    TypedPullSupplierOperations _impl = null;

    Dralevik.PortableServer.POA _poa_tie = null;
}

}
