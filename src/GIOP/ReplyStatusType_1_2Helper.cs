using System;
using Dralevik.CORBA;
namespace Dralevik.GIOP
{
 /// <summary>
 /// Marshals the GIOP reply status enum; on the wire it is a single 32-bit integer.
 /// </summary>
 public class ReplyStatusType_1_2Helper
 {
 /**
  * Internal type id declaration
  */
 private static String _id = "IDL:omg.org/GIOP/ReplyStatusType_1_2:1.0";

 private static TypeCode _typeCode = null;

 /**
  * Return the Dralevik.GIOP.ReplyStatusType_1_2 repository id
  */
 public static String id()
 {
  return _id;
 }
 public static TypeCode type()
 {
  // Built on first use and cached; later calls return the same TypeCode.
  if (_typeCode == null) {
   _typeCode = create_type();
  }
  return _typeCode;
 }
 /**
  * Create the TypeCode
  */
 public static TypeCode create_type()
 {
  // Array index is the ordinal the enum TypeCode assigns, so this order must match the numeric
  // values write sends.
  String[] _members = new String[6];
  _members[0] = "NO_EXCEPTION"  ;
  _members[1] = "USER_EXCEPTION"  ;
  _members[2] = "SYSTEM_EXCEPTION"  ;
  _members[3] = "LOCATION_FORWARD"  ;
  _members[4] = "LOCATION_FORWARD_PERM"  ;
  _members[5] = "NEEDS_ADDRESSING_MODE"  ;
  return _ORB.ORB().create_enum_tc(id(), "ReplyStatusType_1_2", _members);
 }

 /**
  * Insert Dralevik.GIOP.ReplyStatusType_1_2 into an Any
  */
 public static void insert(Any a, ReplyStatusType_1_2 s)
 {
  a.type(type());
  write(a.create_output_stream(), s);
 }
 /**
  * Extract Dralevik.GIOP.ReplyStatusType_1_2 from an Any
  */
 public static ReplyStatusType_1_2 extract(Any a) {
  return read(a.create_input_stream());
 }

 /**
  * Write Dralevik.GIOP.ReplyStatusType_1_2 to an output stream
  */
 public static void write(CORBA.portable.OutputStream outpStream, ReplyStatusType_1_2 s) {
  outpStream.write_long( (Int32) s);                }
 /**
  * Read Dralevik.GIOP.ReplyStatusType_1_2 from an input stream
  */
 public static ReplyStatusType_1_2 read(CORBA.portable.InputStream inpStream) {
  return (ReplyStatusType_1_2)inpStream.read_long();
 }
 }
}
