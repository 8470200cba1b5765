/*
 * Writes any SystemException generically and reads one back as the matching concrete subclass.
 * write sends the repository id taken from s.ID, the minor code and the completion status as a
 * long. read takes the same three fields in the same order, picks a subclass by comparing the id
 * with a fixed list of repository ids, and builds it with the caller's reason. An id that is not
 * in the list produces a plain SystemException.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using System;
namespace Dralevik.CORBA
{
	/// <summary>
	/// Holds static helpers only, and because the class is internal it is reached only from within
	/// this assembly.
	/// </summary>
	internal class SystemExceptionHelper
	{
		/// <summary>
		/// s is dereferenced without a null check, so callers must pass a non-null exception.
		/// </summary>
		public static void write(OutputStream outpStream, SystemException s) 
		{
			// The id comes from s.ID, whereas the per-type helpers each write their own constant.
			outpStream.write_string(s.ID);
			outpStream.write_ulong(s.minor);
			outpStream.write_long((int)s.completed);
		}
		public static SystemException read(InputStream inpStream) 
		{
			// Uses an empty reason, so every exception read through this overload carries "" as
			// its reason.
			return read(inpStream, "");
		}
		/// <summary>
		/// The reason is not on the wire; it comes from the caller and is passed to whichever
		/// constructor the switch chooses.
		/// </summary>
		public static SystemException read(InputStream inpStream, string a_strReason)
		{
			SystemException _system_exception = null;
			string _id = inpStream.read_string();
			// The minor code is read as a signed long and cast to uint, so in an unchecked context
			// a wire value of -1 becomes 4294967295.
			uint _minor = (uint)inpStream.read_long();
			// The long is cast to CompletionStatus without a range check, so an unexpected number
			// passes through as an undeclared enum value.
			CompletionStatus _completed = (CompletionStatus)inpStream.read_long();

   			// Matching is on the exact id string, including its ":1.0" suffix, and any other
   			// spelling falls through to default.
   			switch (_id) 
			{
	  			case "IDL:omg.org/CORBA/UNKNOWN:1.0":
					_system_exception = new UNKNOWN(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/BAD_PARAM:1.0":
					_system_exception = new BAD_PARAM(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/NO_MEMORY:1.0":
					_system_exception = new NO_MEMORY(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/IMP_LIMIT:1.0":
					_system_exception = new IMP_LIMIT(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/COMM_FAILURE:1.0":
					_system_exception = new COMM_FAILURE(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/INV_OBJREF:1.0":
					_system_exception = new INV_OBJREF(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/NO_PERMISSION:1.0":
					_system_exception = new NO_PERMISSION(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/INTERNAL:1.0":
					_system_exception = new INTERNAL(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/MARSHAL:1.0":
					_system_exception = new MARSHAL(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/INITIALIZE:1.0":
					_system_exception = new INITIALIZE(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/NO_IMPLEMENT:1.0":
					_system_exception = new NO_IMPLEMENT(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/BAD_TYPECODE:1.0":
					_system_exception = new BAD_TYPECODE(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/BAD_OPERATION:1.0":
					_system_exception = new BAD_OPERATION(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/NO_RESOURCES:1.0":
					_system_exception = new NO_RESOURCES(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/NO_RESPONSE:1.0":
					_system_exception = new NO_RESPONSE(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/PERSIST_STORE:1.0":
					_system_exception = new PERSIST_STORE(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/BAD_INV_ORDER:1.0":
					_system_exception = new BAD_INV_ORDER(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/TRANSIENT:1.0":
					_system_exception = new TRANSIENT(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/FREE_MEM:1.0":
					_system_exception = new FREE_MEM(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/INV_IDENT:1.0":
					_system_exception = new INV_IDENT(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/INV_FLAG:1.0":
					_system_exception = new INV_FLAG(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/INTF_REPOS:1.0":
					_system_exception = new INTF_REPOS(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/BAD_CONTEXT:1.0":
					_system_exception = new BAD_CONTEXT(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/OBJ_ADAPTER:1.0":
					_system_exception = new OBJ_ADAPTER(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/DATA_CONVERSION:1.0":
					_system_exception = new DATA_CONVERSION(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/OBJECT_NOT_EXIST:1.0":
					_system_exception = new OBJECT_NOT_EXIST(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/TRANSACTION_REQUIRED:1.0":
					_system_exception = new TRANSACTION_REQUIRED(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/INVALID_TRANSACTION:1.0":
					_system_exception = new INVALID_TRANSACTION(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/TRANSACTION_ROLLEDBACK:1.0":
					_system_exception = new TRANSACTION_ROLLEDBACK(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/INV_POLICY:1.0":
					_system_exception = new INV_POLICY(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/CODESET_INCOMPATIBLE:1.0":
					_system_exception = new CODESET_INCOMPATIBLE(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/TRANSACTION_MODE:1.0":
					_system_exception = new TRANSACTION_MODE(a_strReason, _minor, _completed);
					break;
	  			case "IDL:omg.org/CORBA/TRANSACTION_UNAVAILABLE:1.0":
					_system_exception = new TRANSACTION_UNAVAILABLE(a_strReason, _minor, _completed);
					break;
				default:
					// An unrecognised id is not kept. The message joins the minor code, the status
					// name and the reason; for example, minor 5, COMPLETED_MAYBE and reason
					// "timeout" give "5COMPLETED_MAYBE Reason:timeout".
					_system_exception = new SystemException(_minor.ToString() + _completed.ToString() + " Reason:" + a_strReason);
					break;
	
   			}
   			// Every branch, default included, assigns an instance, so the result is never null.
   			return _system_exception;
		}
	}
} // namespace Dralevik.CORBA
