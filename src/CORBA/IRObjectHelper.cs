/*
 * Moves IRObject references through CORBA streams and Any values as object references, and
 * converts generic CORBA objects to IRObject. read decodes a plain object reference and passes it
 * through narrow before returning it.
 */
using System;
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA {
  public class IRObjectHelper {
    private static string _id = "IDL:omg.org/CORBA/IRObject:1.0";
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
      return _ORB.ORB().create_interface_tc(id() , "IRObject");
    }
    
    public static void insert(Dralevik.CORBA.Any a ,IRObject s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }
    
    public static IRObject extract(Dralevik.CORBA.Any a) {
      return read(a.create_input_stream());
    }
    
    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, IRObject s) {
      outpStream.write_Object(s);
    }
    
    public static IRObject read(Dralevik.CORBA.portable.InputStream inpStream) {
      return narrow(inpStream.read_Object());
    }
    
    /// <summary>
    /// Tries the cheap cases first: null stays null, and an object that already implements IRObject
    /// is returned as is. Otherwise _is_a asks whether the object supports the repository id. If it
    /// does, a new _IRObjectStub takes over the original's delegate so its calls reach the same
    /// target. Anything else raises BAD_PARAM.
    /// </summary>
    public static IRObject narrow(Dralevik.CORBA.Object obj) {
      if (obj == null) {
        return null;
      } else if (obj is Dralevik.CORBA.IRObject) {
        return (Dralevik.CORBA.IRObject) obj;
      } else if (obj._is_a(id())) {
        _IRObjectStub stub = new _IRObjectStub();
        stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl) obj)._get_delegate());
        return stub;
      } else {
        throw new Dralevik.CORBA.BAD_PARAM("Narrow failed");
      }
    }
  }
}
