/*
 * Adds a getter for a typed supplier object reference to pull supplier operations.
 */
using System;
using Dralevik.CORBA;
using Dralevik.CosEventComm;

namespace Dralevik.CosTypedEventComm {
	public interface TypedPullSupplierOperations : PullSupplierOperations {
		Dralevik.CORBA.Object get_typed_supplier();
	}
}
