using System;
using Dralevik.CORBA;
namespace Dralevik.GIOP
{
 /// <summary>
 /// Helper for the LocateStatusType_1_2 enum, marshalled as a 32-bit long. LocateReplyHeader_1_0
 /// and _1_2 use its TypeCode for locate_status.
 /// </summary>
 public class LocateStatusType_1_2Helper
 {
 /**
  * Internal type id declaration
  */
 private static String _id = "IDL:omg.org/GIOP/LocateStatusType_1_2:1.0";

 private static TypeCode _typeCode = null;

 /**
  * Return the Dralevik.GIOP.LocateStatusType_1_2 repository id
  */
 public static String id()
 {
  return _id;
 }
 public static TypeCode type()
 {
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
  // Member order must follow the enum's ordinals, because an enum TypeCode names values by
  // position.
  String[] _members = new String[6];
  _members[0] = "UNKNOWN_OBJECT"  ;
  _members[1] = "OBJECT_HERE"  ;
  _members[2] = "OBJECT_FORWARD"  ;
  _members[3] = "OBJECT_FORWARD_PERM"  ;
  _members[4] = "LOC_SYSTEM_EXCEPTION"  ;
  _members[5] = "LOC_NEEDS_ADDRESSING_MODE"  ;
  return _ORB.ORB().create_enum_tc(id(), "LocateStatusType_1_2", _members);
 }

 /**
  * Insert Dralevik.GIOP.LocateStatusType_1_2 into an Any
  */
 public static void insert(Any a, LocateStatusType_1_2 s)
 {
  a.type(type());
  write(a.create_output_stream(), s);
 }
 /**
  * Extract Dralevik.GIOP.LocateStatusType_1_2 from an Any
  */
 public static LocateStatusType_1_2 extract(Any a) {
  return read(a.create_input_stream());
 }

 /**
  * Write Dralevik.GIOP.LocateStatusType_1_2 to an output stream
  */
 public static void write(CORBA.portable.OutputStream outpStream, LocateStatusType_1_2 s) {
  outpStream.write_long( (Int32) s);                }
 /**
  * Read Dralevik.GIOP.LocateStatusType_1_2 from an input stream
  */
 public static LocateStatusType_1_2 read(CORBA.portable.InputStream inpStream) {
  // The long is cast directly, so an out-of-range value is not rejected here.
  return (LocateStatusType_1_2)inpStream.read_long();
 }
 }
}
