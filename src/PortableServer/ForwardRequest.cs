/*
 * User exception naming the reference a request should go to instead. The first two constructors
 * pass the ForwardRequest repository id as the message, with any reason appended directly after
 * it.
 */
using System;
using Dralevik.CORBA.portable;

namespace Dralevik.PortableServer
{
public sealed class ForwardRequest : Dralevik.CORBA.UserException
{
    public Dralevik.CORBA.Object forward_reference;
		
		public ForwardRequest() : base(Dralevik.PortableServer.ForwardRequestHelper.id())
		{
			
		}
		
		public ForwardRequest(string _reason, Dralevik.CORBA.Object forward_reference) : base(Dralevik.PortableServer.ForwardRequestHelper.id() + "" + _reason)
		{
			this.forward_reference = forward_reference;
		}

		public ForwardRequest(Dralevik.CORBA.Object forward_reference)
		{
			this.forward_reference = forward_reference;
		}
} // class ForwardRequest
}
