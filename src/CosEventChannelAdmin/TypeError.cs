/*
 * Exception the connect calls of the proxy stubs throw when a reply carries the TypeError id; it
 * holds only an optional reason.
 */
using System;

namespace Dralevik.CosEventChannelAdmin
{
	[Serializable]
	public class TypeError : Dralevik.CORBA.UserException
	{
		public TypeError() : base()
		{
		}

		public TypeError(String _reason) : base(_reason)
		{
		}
	}

}
