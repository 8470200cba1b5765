/*
 * Holds the repository id of a user exception reply and the input stream it arrived with.
 */
using System;

namespace Dralevik.CORBA.portable
{
	public class ApplicationException : System.Exception
	{
		private string _id;

		private InputStream _is;

		public ApplicationException(string id, InputStream inpStream)
		{
			_id = id;
			_is = inpStream;
		}

		public string getId()
		{
			return _id;
		}

		public InputStream getInputStream()
		{
			return _is;
		}
	}
}
