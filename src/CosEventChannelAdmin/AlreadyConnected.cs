/*
 * Exception the proxy stubs throw when a connect reply carries the AlreadyConnected id; it holds
 * only an optional reason.
 */
using System;

namespace Dralevik.CosEventChannelAdmin
{
	[Serializable]
	public class AlreadyConnected : Dralevik.CORBA.UserException
	{
		public AlreadyConnected() : base()
		{
		}

		public AlreadyConnected(String _reason) : base(_reason)
		{
		}
	}

}
