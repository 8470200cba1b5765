using System;
using Dralevik.CORBA;
using Dralevik.IOP;
namespace Dralevik.GIOP
{
 public partial class ReplyHeader_1_0Helper
 {
 private static bool _active=false;
 /**
  * Internal type id declaration
  */
 private static String _id = "IDL:omg.org/GIOP/ReplyHeader_1_0:1.0";

 private static TypeCode _typeCode = null;

 /**
  * Return the Dralevik.GIOP.ReplyHeader_1_0 repository id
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
  * Insert Dralevik.GIOP.ReplyHeader_1_0 into an Any
  */
 public static void insert(Any a, ReplyHeader_1_0 s)
 {
  a.type(type());
  write(a.create_output_stream(), s);
 }
 /**
  * Extract Dralevik.GIOP.ReplyHeader_1_0 from an Any
  */
 public static ReplyHeader_1_0 extract(Any a) {
  return read(a.create_input_stream());
 }

 /**
  * Write Dralevik.GIOP.ReplyHeader_1_0 to an output stream
  */
 public static void write(CORBA.portable.OutputStream outpStream, ReplyHeader_1_0 s) {
  if ((object)s == null) {
  throw new Dralevik.CORBA.BAD_PARAM();
  }
  // In this version the service context list comes first, ahead of request_id. ReplyHeader_1_2
  // moves it to the end, so the two layouts are not interchangeable.
  ServiceContextListHelper.write(outpStream, s.service_context);
  outpStream.write_ulong( s.request_id);
  ReplyStatusType_1_2Helper.write(outpStream, s.reply_status);
 }
 /**
  * Read Dralevik.GIOP.ReplyHeader_1_0 from an input stream
  */
 public static ReplyHeader_1_0 read(CORBA.portable.InputStream inpStream)
 {
  // Reads the same three fields in the same order as write. Swapping steps would misread the
  // context list.
  ReplyHeader_1_0 _s = new ReplyHeader_1_0();
_s.service_context = ServiceContextListHelper.read(inpStream);
  _s.request_id = inpStream.read_ulong();
_s.reply_status = ReplyStatusType_1_2Helper.read(inpStream);
  return _s;
 }
 }
}
