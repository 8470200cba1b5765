/*
 * Adds a getter for a typed consumer object reference to push consumer operations.
 */
using System;
using Dralevik.CORBA;
using Dralevik.CosEventComm;

namespace Dralevik.CosTypedEventComm {
	public interface TypedPushConsumerOperations : PushConsumerOperations {
		Dralevik.CORBA.Object get_typed_consumer();
	}
}
