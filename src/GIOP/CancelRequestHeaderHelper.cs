using System;
using Dralevik.CORBA;
using Dralevik.IOP;
namespace Dralevik.GIOP
{
 public partial class CancelRequestHeaderHelper
 {
 private static bool _active=false;
 /**
  * Internal type id declaration
  */
 private static String _id = "IDL:omg.org/GIOP/CancelRequestHeader:1.0";

 private static TypeCode _typeCode = null;

 /**
  * Return the Dralevik.GIOP.CancelRequestHeader repository id
  */
 public static String id()
 {
  return _id;
 }
 /// <summary>
 /// Builds the TypeCode on the first call and returns the same cached instance after that.
 /// </summary>
 public static TypeCode type()
 {
  if (_typeCode == null) {
   _typeCode = create_type();
  }
  return _typeCode;
 }
 /**
  * Insert Dralevik.GIOP.CancelRequestHeader into an Any
  */
 public static void insert(Any a, CancelRequestHeader s)
 {
  a.type(type());
  write(a.create_output_stream(), s);
 }
 /**
  * Extract Dralevik.GIOP.CancelRequestHeader from an Any
  */
 public static CancelRequestHeader extract(Any a) {
  return read(a.create_input_stream());
 }

 /**
  * Write Dralevik.GIOP.CancelRequestHeader to an output stream
  */
 public static void write(CORBA.portable.OutputStream outpStream, CancelRequestHeader s) {
  // A null header fails with BAD_PARAM before any bytes reach the stream.
  if ((object)s == null) {
  throw new Dralevik.CORBA.BAD_PARAM();
  }
  outpStream.write_ulong( s.request_id);
 }
 /**
  * Read Dralevik.GIOP.CancelRequestHeader from an input stream
  */
 public static CancelRequestHeader read(CORBA.portable.InputStream inpStream)
 {
  // Reads the fields in the order write emits them; this header is a single ulong request_id.
  CancelRequestHeader _s = new CancelRequestHeader();
  _s.request_id = inpStream.read_ulong();
  return _s;
 }
 }
}
