using System;
using Dralevik.CORBA;
using Dralevik.IOP;
namespace Dralevik.GIOP
{
 public partial class LocateReplyHeader_1_0Helper
 {
 private static bool _active=false;
 /**
  * Internal type id declaration
  */
 private static String _id = "IDL:omg.org/GIOP/LocateReplyHeader_1_0:1.0";

 private static TypeCode _typeCode = null;

 /**
  * Return the Dralevik.GIOP.LocateReplyHeader_1_0 repository id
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
  * Insert Dralevik.GIOP.LocateReplyHeader_1_0 into an Any
  */
 public static void insert(Any a, LocateReplyHeader_1_0 s)
 {
  // The Any's TypeCode is set first, so the stored bytes carry this struct's type.
  a.type(type());
  write(a.create_output_stream(), s);
 }
 /**
  * Extract Dralevik.GIOP.LocateReplyHeader_1_0 from an Any
  */
 public static LocateReplyHeader_1_0 extract(Any a) {
  return read(a.create_input_stream());
 }

 /**
  * Write Dralevik.GIOP.LocateReplyHeader_1_0 to an output stream
  */
 public static void write(CORBA.portable.OutputStream outpStream, LocateReplyHeader_1_0 s) {
  if ((object)s == null) {
  throw new Dralevik.CORBA.BAD_PARAM();
  }
  // request_id goes first, then the status through LocateStatusType_1_2Helper, the same layout the
  // 1.2 header uses.
  outpStream.write_ulong( s.request_id);
  LocateStatusType_1_2Helper.write(outpStream, s.locate_status);
 }
 /**
  * Read Dralevik.GIOP.LocateReplyHeader_1_0 from an input stream
  */
 public static LocateReplyHeader_1_0 read(CORBA.portable.InputStream inpStream)
 {
  // Fields must be read in exactly the order write produced them, or the status is decoded from
  // the wrong bytes.
  LocateReplyHeader_1_0 _s = new LocateReplyHeader_1_0();
  _s.request_id = inpStream.read_ulong();
_s.locate_status = LocateStatusType_1_2Helper.read(inpStream);
  return _s;
 }
 }
}
