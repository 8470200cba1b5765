using System;
using Dralevik.CORBA;
using Dralevik.IOP;
namespace Dralevik.GIOP
{
 public partial class ReplyHeader_1_2Helper
 {
 private static bool _active=false;
 /**
  * Internal type id declaration
  */
 private static String _id = "IDL:omg.org/GIOP/ReplyHeader_1_2:1.0";

 private static TypeCode _typeCode = null;

 /**
  * Return the Dralevik.GIOP.ReplyHeader_1_2 repository id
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
  * Insert Dralevik.GIOP.ReplyHeader_1_2 into an Any
  */
 public static void insert(Any a, ReplyHeader_1_2 s)
 {
  a.type(type());
  write(a.create_output_stream(), s);
 }
 /**
  * Extract Dralevik.GIOP.ReplyHeader_1_2 from an Any
  */
 public static ReplyHeader_1_2 extract(Any a) {
  return read(a.create_input_stream());
 }

 /**
  * Write Dralevik.GIOP.ReplyHeader_1_2 to an output stream
  */
 public static void write(CORBA.portable.OutputStream outpStream, ReplyHeader_1_2 s) {
  if ((object)s == null) {
  throw new Dralevik.CORBA.BAD_PARAM();
  }
  // Unlike ReplyHeader_1_0, service_context is written last, after request_id and reply_status.
  outpStream.write_ulong( s.request_id);
  ReplyStatusType_1_2Helper.write(outpStream, s.reply_status);
  ServiceContextListHelper.write(outpStream, s.service_context);
 }
 /**
  * Read Dralevik.GIOP.ReplyHeader_1_2 from an input stream
  */
 public static ReplyHeader_1_2 read(CORBA.portable.InputStream inpStream)
 {
  // Read order mirrors write. Bytes laid out as a 1.0 reply would have the context list's leading
  // bytes taken as request_id here.
  ReplyHeader_1_2 _s = new ReplyHeader_1_2();
  _s.request_id = inpStream.read_ulong();
_s.reply_status = ReplyStatusType_1_2Helper.read(inpStream);
_s.service_context = ServiceContextListHelper.read(inpStream);
  return _s;
 }
 }
}
