/*
 * Common base for the declared exceptions here, such as AlreadyConnected and TypeError, with an
 * optional reason text.
 */
using System;

namespace Dralevik.CORBA
{
  	[Serializable]
	public class UserException : System.ApplicationException
	{
		public UserException() : base()
		{
		}

		public UserException(String reason) : base(reason) 
		{
		}
	}

}
