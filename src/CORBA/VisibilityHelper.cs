/*
 * Handles Visibility, an alias of the IDL short that C# uses as a plain short. On first use,
 * type() builds and caches an alias TypeCode that wraps the primitive short TypeCode under the
 * repository id, so an Any filled by insert reports Visibility rather than a bare short. write and
 * read each move exactly one short.
 */
using System;
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA {
  public class VisibilityHelper {
    private static string _id = "IDL:omg.org/CORBA/Visibility:1.0";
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
      TypeCode _tmp = _ORB.ORB().get_primitive_tc(TCKind.tk_short);
      _tmp = _ORB.ORB().create_alias_tc(id() , "Visibility", _tmp);
      return _tmp;
    }
    
    public static void insert(Dralevik.CORBA.Any a, short s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }
    
    public static short extract(Dralevik.CORBA.Any a) {
      return read(a.create_input_stream());
    }
    
    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, short s) {
      outpStream.write_short(s);
    }
    
    public static short read(Dralevik.CORBA.portable.InputStream inpStream) {
      return inpStream.read_short();
    }
  }
}
