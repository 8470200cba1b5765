using Dralevik.CORBA;
namespace Dralevik.CORBA
{
	/// <summary>
	/// Builds the TypeCode of a CORBA system exception: exception a_strName { ulong minor; CompletionStatus completed; }.
	/// Each system exception helper's create_type calls it with its own lock object and _active flag.
	/// </summary>
	internal static class SystemExceptionTypeCode
	{
		/// <summary>
		/// Builds the shared two-member TypeCode. a_oLock must be the same object on every call for
		/// one helper, because it guards a_bActive. a_bActive is passed by ref so the flag read and
		/// written here is the helper's own static field, not a copy. a_strId becomes both the
		/// TypeCode id and the target of any recursive TypeCode. a_strName is the IDL exception
		/// name.
		/// </summary>
		internal static TypeCode create(object a_oLock, ref bool a_bActive, string a_strId, string a_strName)
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(a_oLock)
			{
				// Monitor locks are reentrant, so a nested call on this thread while the TypeCode
				// is being built enters the lock again and sees the flag set. It then gets a
				// recursive TypeCode that refers to a_strId instead of recursing without end.
				if (a_bActive) return _orb.create_recursive_tc(a_strId);
				a_bActive = true;
				// Member order is minor, then completed, which fixes the marshalled layout.
				// CompletionStatusHelper.type() runs while the flag is set.
				_tc = _orb.create_exception_tc(a_strId, a_strName, new StructMember[] {
					new StructMember("minor", _orb.get_primitive_tc(TCKind.tk_ulong), null),
					new StructMember("completed", CompletionStatusHelper.type(), null) });
				// Cleared before the lock is released, so a later call builds normally instead of
				// receiving a recursive TypeCode.
				a_bActive = false;
			}
			return _tc;
		}
	}

	public partial class BAD_CONTEXTHelper
	{
		/// <summary>
		/// Each helper locks on its own Type, so different helpers never block each other. The name
		/// argument must match the exception's IDL name, and _id and _active are that helper's own
		/// statics.
		/// </summary>
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(BAD_CONTEXTHelper), ref _active, _id, "BAD_CONTEXT"); }
	}

	public partial class BAD_INV_ORDERHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(BAD_INV_ORDERHelper), ref _active, _id, "BAD_INV_ORDER"); }
	}

	public partial class CODESET_INCOMPATIBLEHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(CODESET_INCOMPATIBLEHelper), ref _active, _id, "CODESET_INCOMPATIBLE"); }
	}

	public partial class DATA_CONVERSIONHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(DATA_CONVERSIONHelper), ref _active, _id, "DATA_CONVERSION"); }
	}

	public partial class FREE_MEMHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(FREE_MEMHelper), ref _active, _id, "FREE_MEM"); }
	}

	public partial class INTF_REPOSHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(INTF_REPOSHelper), ref _active, _id, "INTF_REPOS"); }
	}

	public partial class INVALID_TRANSACTIONHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(INVALID_TRANSACTIONHelper), ref _active, _id, "INVALID_TRANSACTION"); }
	}

	public partial class INV_FLAGHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(INV_FLAGHelper), ref _active, _id, "INV_FLAG"); }
	}

	public partial class INV_IDENTHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(INV_IDENTHelper), ref _active, _id, "INV_IDENT"); }
	}

	public partial class INV_POLICYHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(INV_POLICYHelper), ref _active, _id, "INV_POLICY"); }
	}

	public partial class NO_RESOURCESHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(NO_RESOURCESHelper), ref _active, _id, "NO_RESOURCES"); }
	}

	public partial class NO_RESPONSEHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(NO_RESPONSEHelper), ref _active, _id, "NO_RESPONSE"); }
	}

	public partial class OBJECT_NOT_EXISTHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(OBJECT_NOT_EXISTHelper), ref _active, _id, "OBJECT_NOT_EXIST"); }
	}

	public partial class OBJ_ADAPTERHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(OBJ_ADAPTERHelper), ref _active, _id, "OBJ_ADAPTER"); }
	}

	public partial class PERSIST_STOREHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(PERSIST_STOREHelper), ref _active, _id, "PERSIST_STORE"); }
	}

	public partial class TRANSACTION_MODEHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(TRANSACTION_MODEHelper), ref _active, _id, "TRANSACTION_MODE"); }
	}

	public partial class TRANSACTION_REQUIREDHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(TRANSACTION_REQUIREDHelper), ref _active, _id, "TRANSACTION_REQUIRED"); }
	}

	public partial class TRANSACTION_ROLLEDBACKHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(TRANSACTION_ROLLEDBACKHelper), ref _active, _id, "TRANSACTION_ROLLEDBACK"); }
	}

	public partial class TRANSACTION_UNAVAILABLEHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(TRANSACTION_UNAVAILABLEHelper), ref _active, _id, "TRANSACTION_UNAVAILABLE"); }
	}

	public partial class TRANSIENTHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(TRANSIENTHelper), ref _active, _id, "TRANSIENT"); }
	}

	public partial class BAD_OPERATIONHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(BAD_OPERATIONHelper), ref _active, _id, "BAD_OPERATION"); }
	}

	public partial class BAD_PARAMHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(BAD_PARAMHelper), ref _active, _id, "BAD_PARAM"); }
	}

	public partial class BAD_TYPECODEHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(BAD_TYPECODEHelper), ref _active, _id, "BAD_TYPECODE"); }
	}

	public partial class COMM_FAILUREHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(COMM_FAILUREHelper), ref _active, _id, "COMM_FAILURE"); }
	}

	public partial class IMP_LIMITHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(IMP_LIMITHelper), ref _active, _id, "IMP_LIMIT"); }
	}

	public partial class INITIALIZEHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(INITIALIZEHelper), ref _active, _id, "INITIALIZE"); }
	}

	public partial class INTERNALHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(INTERNALHelper), ref _active, _id, "INTERNAL"); }
	}

	public partial class INV_OBJREFHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(INV_OBJREFHelper), ref _active, _id, "INV_OBJREF"); }
	}

	public partial class MARSHALHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(MARSHALHelper), ref _active, _id, "MARSHAL"); }
	}

	public partial class NO_IMPLEMENTHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(NO_IMPLEMENTHelper), ref _active, _id, "NO_IMPLEMENT"); }
	}

	public partial class NO_MEMORYHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(NO_MEMORYHelper), ref _active, _id, "NO_MEMORY"); }
	}

	public partial class NO_PERMISSIONHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(NO_PERMISSIONHelper), ref _active, _id, "NO_PERMISSION"); }
	}

	public partial class UNKNOWNHelper
	{
		public static TypeCode create_type() { return SystemExceptionTypeCode.create(typeof(UNKNOWNHelper), ref _active, _id, "UNKNOWN"); }
	}
}
