/*
 * Encodes a TaggedComponent as its tag, written as an unsigned long through ComponentIdHelper,
 * followed by a long length and that many component_data octets. read consumes the same fields in
 * order. insert and extract apply this encoding to Any values, and the sequence helpers call write
 * and read once per element.
 */
using System.Collections.Generic;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.IOP {
  public partial class TaggedComponentHelper {
    private static string _id = "IDL:omg.org/IOP/TaggedComponent:1.0";
    private static TypeCode _typeCode = null;
    private static bool _active = false;
    public static string id() {
      return _id;
    }
    
    public static TypeCode type() {
      if (_typeCode == null) {
        _typeCode = create_type();
      }
      return _typeCode;
    }
    
    public static void insert(Dralevik.CORBA.Any a, TaggedComponent s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }
    
    public static TaggedComponent extract(Dralevik.CORBA.Any a) {
      return read(a.create_input_stream());
    }
    
    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, TaggedComponent s) {
      if ((object)s == null) {
        throw new Dralevik.CORBA.BAD_PARAM();
      }
      
      ComponentIdHelper.write(outpStream, s.tag);
      
      // Write component_data
      if (s.component_data == null) {
        // Null data is written as length 0; a 2-byte array writes the long 2 and then both octets.
        outpStream.write_long(0);
      } else {
        outpStream.write_long(s.component_data.Length);
        for (int i=0; i<s.component_data.Length; i++) {
          outpStream.write_octet(s.component_data[i]);
        }
      }
    }
    
    public static TaggedComponent read(Dralevik.CORBA.portable.InputStream inpStream) {
      TaggedComponent value = new TaggedComponent();
      
      value.tag = ComponentIdHelper.read(inpStream);
      
      // Read component_data
      int _len = inpStream.read_long();
      // A negative length raises BAD_PARAM before any octet is read.
      if (_len < 0) {
        throw new Dralevik.CORBA.BAD_PARAM();
      }
      // Length 0 yields null data, so an empty array does not come back as empty after a round
      // trip.
      if (_len==0) {
        value.component_data = null;
      } else {
        List<byte> _component_bytes = new List<byte>();
        for (int i=0; i<_len; i++) {
          _component_bytes.Add(inpStream.read_octet());
        }
        value.component_data = _component_bytes.ToArray();
      }
      
      return value;
    }
  }
}
