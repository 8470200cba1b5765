/*
 * Marshals the body of a system exception reply. write emits the exception id string, then the
 * minor code and the completion status as unsigned longs. read builds a new object from the same
 * three values in that order. insert stamps the Any with the TypeCode that type() builds once and
 * then caches, and extract reads from the Any's stream.
 */
using System;
using Dralevik.CORBA;
using Dralevik.IOP;
namespace Dralevik.GIOP
{
 public partial class SystemExceptionReplyBodyHelper
 {
 private static bool _active=false;
 /**
  * Internal type id declaration
  */
 private static String _id = "IDL:omg.org/GIOP/SystemExceptionReplyBody:1.0";

 private static TypeCode _typeCode = null;

 /**
  * Return the Dralevik.GIOP.SystemExceptionReplyBody repository id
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
  * Insert Dralevik.GIOP.SystemExceptionReplyBody into an Any
  */
 public static void insert(Any a, SystemExceptionReplyBody s)
 {
  a.type(type());
  write(a.create_output_stream(), s);
 }
 /**
  * Extract Dralevik.GIOP.SystemExceptionReplyBody from an Any
  */
 public static SystemExceptionReplyBody extract(Any a) {
  return read(a.create_input_stream());
 }

 /**
  * Write Dralevik.GIOP.SystemExceptionReplyBody to an output stream
  */
 public static void write(CORBA.portable.OutputStream outpStream, SystemExceptionReplyBody s) {
  // A null body raises BAD_PARAM before anything is written, so the stream is left untouched.
  if ((object)s == null) {
  throw new Dralevik.CORBA.BAD_PARAM();
  }
  outpStream.write_string(s.exception_id); 
  outpStream.write_ulong( s.minor_code_value);
  outpStream.write_ulong( s.completion_status);
 }
 /**
  * Read Dralevik.GIOP.SystemExceptionReplyBody from an input stream
  */
 public static SystemExceptionReplyBody read(CORBA.portable.InputStream inpStream)
 {
  SystemExceptionReplyBody _s = new SystemExceptionReplyBody();
  _s.exception_id = inpStream.read_string();
  _s.minor_code_value = inpStream.read_ulong();
  _s.completion_status = inpStream.read_ulong();
  return _s;
 }
 }
}
