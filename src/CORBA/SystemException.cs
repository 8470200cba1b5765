/*
 * Base class for CORBA system exceptions, holding a minor code, a completion status and an ID
 * string.
 */
namespace Dralevik.CORBA
{
	
	public class SystemException : System.ApplicationException
	{
		public uint minor;
		public CompletionStatus completed; 
		
		/// <summary>
		/// No constructor sets this; it stays null until ID is assigned.
		/// </summary>
		protected string strID;
		
		public SystemException():base()
		{
			this.minor = 0;
			// Constructors that take no status use minor 0 and COMPLETED_MAYBE.
			this.completed = CompletionStatus.COMPLETED_MAYBE;
		}
		public  SystemException(string reason) : base(reason)
		{
			this.minor = 0;
			this.completed = CompletionStatus.COMPLETED_MAYBE;
		}
		public  SystemException(uint minor, CompletionStatus completed)
		{
			this.minor = minor;
			this.completed = completed;
		}
		public SystemException(string reason, uint minor, CompletionStatus completed) : base(reason)
		{
			this.minor = minor;
			this.completed = completed;
		}

		public string ID
		{
			get
			{
				return strID;
			}
			
			set 
			{
				strID = value;
			}			
		}
	}
}
