using Dralevik.CORBA;
namespace Dralevik.CORBA
{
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
