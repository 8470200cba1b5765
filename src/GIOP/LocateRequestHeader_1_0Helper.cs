/*
 * Converts a locate request header between its object form and a stream or an Any. write emits the
 * request id as an unsigned long, then the object key as a length-prefixed run of octets. read
 * consumes the same fields in the same order, so the two must change together. insert sets the
 * Any's type from the TypeCode that type() builds once and caches, then writes; extract reads back
 * through the Any's input stream.
 */
using System;
using Dralevik.CORBA;
using Dralevik.IOP;
namespace Dralevik.GIOP
{
 public partial class LocateRequestHeader_1_0Helper
 {
 private static bool _active=false;
 /**
  * Internal type id declaration
  */
 private static String _id = "IDL:omg.org/GIOP/LocateRequestHeader_1_0:1.0";

 private static TypeCode _typeCode = null;

 /**
  * Return the Dralevik.GIOP.LocateRequestHeader_1_0 repository id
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
  * Insert Dralevik.GIOP.LocateRequestHeader_1_0 into an Any
  */
 public static void insert(Any a, LocateRequestHeader_1_0 s)
 {
  a.type(type());
  write(a.create_output_stream(), s);
 }
 /**
  * Extract Dralevik.GIOP.LocateRequestHeader_1_0 from an Any
  */
 public static LocateRequestHeader_1_0 extract(Any a) {
  return read(a.create_input_stream());
 }

 /**
  * Write Dralevik.GIOP.LocateRequestHeader_1_0 to an output stream
  */
 public static void write(CORBA.portable.OutputStream outpStream, LocateRequestHeader_1_0 s) {
  if ((object)s == null) {
  throw new Dralevik.CORBA.BAD_PARAM();
  }
  outpStream.write_ulong( s.request_id);
    if (s.object_key == null) {
     outpStream.write_long(0);
    } else {
     outpStream.write_long(s.object_key.Length);
    for (int _i = 0; _i < s.object_key.Length; _i++) {
     outpStream.write_octet(s.object_key[_i]);
    }
    }
 }
 /**
  * Read Dralevik.GIOP.LocateRequestHeader_1_0 from an input stream
  */
 public static LocateRequestHeader_1_0 read(CORBA.portable.InputStream inpStream)
 {
  LocateRequestHeader_1_0 _s = new LocateRequestHeader_1_0();
  _s.request_id = inpStream.read_ulong();
  Int32 _len = inpStream.read_long();
    if (_len < 0) {
    throw new Dralevik.CORBA.BAD_PARAM();
    }
    // A zero length yields a null key rather than an empty array, so a key written as null or as
    // empty reads back as null. A negative length raises BAD_PARAM.
    if (_len == 0) {
    _s.object_key = null;
    } else {
    System.IO.MemoryStream _buf = new System.IO.MemoryStream();
    for (int _i = 0; _i < _len; _i++) {
     _buf.WriteByte(inpStream.read_octet());
    }
    _s.object_key = _buf.ToArray();
    }
  return _s;
 }
 }
}
