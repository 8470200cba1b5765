/*
 * Serializes a version 1.2 request header to and from a stream, and wraps it in an Any through
 * insert and extract. The wire order is request id, response flags octet, three reserved octets,
 * target address through TargetAddressHelper, operation name string, then the service context
 * list. read mirrors write field for field.
 */
using System;
using Dralevik.CORBA;
using Dralevik.IOP;
namespace Dralevik.GIOP
{
 public partial class RequestHeader_1_2Helper
 {
 private static bool _active=false;
 /**
  * Internal type id declaration
  */
 private static String _id = "IDL:omg.org/GIOP/RequestHeader_1_2:1.0";

 private static TypeCode _typeCode = null;

 /**
  * Return the Dralevik.GIOP.RequestHeader_1_2 repository id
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
  * Insert Dralevik.GIOP.RequestHeader_1_2 into an Any
  */
 public static void insert(Any a, RequestHeader_1_2 s)
 {
  a.type(type());
  write(a.create_output_stream(), s);
 }
 /**
  * Extract Dralevik.GIOP.RequestHeader_1_2 from an Any
  */
 public static RequestHeader_1_2 extract(Any a) {
  return read(a.create_input_stream());
 }

 /**
  * Write Dralevik.GIOP.RequestHeader_1_2 to an output stream
  */
 public static void write(CORBA.portable.OutputStream outpStream, RequestHeader_1_2 s) {
  if ((object)s == null) {
  throw new Dralevik.CORBA.BAD_PARAM();
  }
  outpStream.write_ulong( s.request_id);
  outpStream.write_octet(s.response_flags);
  // Exactly three reserved bytes are written, so reserved must hold at least three elements; any
  // extra elements are ignored.
  for (int _i0 = 0; _i0 < 3; _i0++) {
   outpStream.write_octet(s.reserved[_i0]);
  }
  TargetAddressHelper.write(outpStream, s.target);
  outpStream.write_string(s.operation); 
  ServiceContextListHelper.write(outpStream, s.service_context);
 }
 /**
  * Read Dralevik.GIOP.RequestHeader_1_2 from an input stream
  */
 public static RequestHeader_1_2 read(CORBA.portable.InputStream inpStream)
 {
  RequestHeader_1_2 _s = new RequestHeader_1_2();
  _s.request_id = inpStream.read_ulong();
  _s.response_flags = inpStream.read_octet();
  // read always allocates a fresh three-byte array, whatever the sender's array held.
  _s.reserved = new byte[3];
  for (int _i0 = 0; _i0 < 3; _i0++) {
   _s.reserved[_i0] = inpStream.read_octet();
  }
_s.target = TargetAddressHelper.read(inpStream);
  _s.operation = inpStream.read_string();
_s.service_context = ServiceContextListHelper.read(inpStream);
  return _s;
 }
 }
}
