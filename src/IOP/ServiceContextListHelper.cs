/*
 * Handles ServiceContextList, an unbounded sequence of ServiceContext under its own repository id.
 * create_type wraps ServiceContextHelper's TypeCode in a bound-0 sequence TypeCode and then in an
 * alias, and type() caches the result. On the wire the list is a long count followed by each
 * context as ServiceContextHelper encodes it.
 */
using System.Collections.Generic;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.IOP {
  public class ServiceContextListHelper {
    private static string _id = "IDL:omg.org/IOP/ServiceContextList:1.0";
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
      TypeCode _tmp = ServiceContextHelper.create_type();
      _tmp = _ORB.ORB().create_sequence_tc(0, _tmp);
      _tmp = _ORB.ORB().create_alias_tc(id() , "ServiceContextList", _tmp);
      return _tmp;
    }
    
    public static void insert(Dralevik.CORBA.Any a, ServiceContext[] s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }
    
    public static ServiceContext[] extract(Dralevik.CORBA.Any a) {
      return read(a.create_input_stream());
    }
    
    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, ServiceContext[] s) {
      if (s == null) {
        // A null list is sent as an empty one.
        outpStream.write_long(0);
      } else {
        outpStream.write_long(s.Length);
        for (int i=0; i<s.Length; i++) {
          ServiceContextHelper.write(outpStream, s[i]);
        }
      }
    }
    
    public static ServiceContext[] read(Dralevik.CORBA.portable.InputStream inpStream) {
      int _len = inpStream.read_long();
      // A negative count raises BAD_PARAM. Count 0 returns an empty array rather than null, though
      // a context inside a non-empty list can still come back with null data.
      if (_len < 0) {
        throw new Dralevik.CORBA.BAD_PARAM();
      }
      List<ServiceContext> _items = new List<ServiceContext>();
      for (int i=0; i < _len; i++) {
        _items.Add(ServiceContextHelper.read(inpStream));
      }
      return _items.ToArray();
    }
  }
}
