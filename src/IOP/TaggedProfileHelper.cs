/*
 * Encodes a TaggedProfile as its tag, written as an unsigned long through ProfileIdHelper,
 * followed by a long length and that many profile_data octets. read consumes the fields in the
 * same order. insert and extract apply this encoding to Any values, and IORHelper calls write and
 * read once per profile.
 */
using System.Collections.Generic;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.IOP {
  public partial class TaggedProfileHelper {
    private static string _id = "IDL:omg.org/IOP/TaggedProfile:1.0";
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
    
    public static void insert(Dralevik.CORBA.Any a, TaggedProfile s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }
    
    public static TaggedProfile extract(Dralevik.CORBA.Any a) {
      return read(a.create_input_stream());
    }
    
    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, TaggedProfile s) {
      if ((object)s == null) {
        throw new Dralevik.CORBA.BAD_PARAM();
      }
      
      ProfileIdHelper.write(outpStream, s.tag);
      
      // Write profile_data
      if (s.profile_data == null) {
        // Null data is written as length 0, giving the same bytes as an empty array.
        outpStream.write_long(0);
      } else {
        outpStream.write_long(s.profile_data.Length);
        for (int i=0; i<s.profile_data.Length; i++) {
          outpStream.write_octet(s.profile_data[i]);
        }
      }
    }
    
    public static TaggedProfile read(Dralevik.CORBA.portable.InputStream inpStream) {
      TaggedProfile value = new TaggedProfile();
      
      value.tag = ProfileIdHelper.read(inpStream);
      
      // Read profile_data
      int _len = inpStream.read_long();
      // A negative length raises BAD_PARAM before any octet is read.
      if (_len < 0) {
        throw new Dralevik.CORBA.BAD_PARAM();
      }
      // Length 0 yields null data; a length of 5 reads five octets into a new 5-byte array.
      if (_len==0) {
        value.profile_data = null;
      } else {
        List<byte> _profile_bytes = new List<byte>();
        for (int i=0; i<_len; i++) {
          _profile_bytes.Add(inpStream.read_octet());
        }
        value.profile_data = _profile_bytes.ToArray();
      }
      
      return value;
    }
  }
}
