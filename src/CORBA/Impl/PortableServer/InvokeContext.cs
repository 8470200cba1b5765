/*
 * Bundles the ORB, POA, servant, object id and reference for a dispatched call.
 */
using System;
using Dralevik.PortableServer;


namespace Dralevik.CORBA.Impl.PortableServer {

interface InvokeContext
{
	ORBImpl ORB { get; }
	Dralevik.PortableServer.POA POA { get; }
	Dralevik.PortableServer.Servant Servant { get; }
	byte[] ObjId { get; }
	Object ObjRef { get; }
}
}
