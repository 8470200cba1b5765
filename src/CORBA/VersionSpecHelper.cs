/*
 * Handles VersionSpec, an alias of the IDL string. create_type passes bound 0 to create_string_tc,
 * which in CORBA means an unbounded string, and then wraps it in an alias with the repository id;
 * type() builds this once and caches it. Values travel as ordinary strings, so the alias changes
 * only the TypeCode that an Any carries.
 */
using System;
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA {
  public class VersionSpecHelper {
    private static string _id = "IDL:omg.org/CORBA/VersionSpec:1.0";
    private static TypeCode _typeCode = null;
    public static string id() {
      return _id;
    }
    
    public static TypeCode type() {
      if (_typeCode == null) {
        _typeCode = create_type();
      }
      return _typeCode;
    }
    
    public static TypeCode create_type() {
      TypeCode _tmp = _ORB.ORB().create_string_tc(0);
      _tmp = _ORB.ORB().create_alias_tc(id() , "VersionSpec", _tmp);
      return _tmp;
    }
    
    public static void insert(Dralevik.CORBA.Any a, string s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }
    
    public static string extract(Dralevik.CORBA.Any a) {
      return read(a.create_input_stream());
    }
    
    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, string s) {
      outpStream.write_string(s);
    }
    
    public static string read(Dralevik.CORBA.portable.InputStream inpStream) {
      return inpStream.read_string();
    }
  }
}
