/*
 * Encodes an IOR as its type_id string followed by a long count and that many TaggedProfile
 * entries, each one handled by TaggedProfileHelper. read consumes the same sequence, and insert
 * and extract wrap the stream methods for Any values.
 */
using System.Collections.Generic;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.IOP {
  public partial class IORHelper {
    private static string _id = "IDL:omg.org/IOP/IOR:1.0";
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
    
    public static void insert(Dralevik.CORBA.Any a, IOR s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }
    
    public static IOR extract(Dralevik.CORBA.Any a) {
      return read(a.create_input_stream());
    }
    
    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, IOR s) {
      if ((object)s == null) {
        throw new Dralevik.CORBA.BAD_PARAM();
      }
      outpStream.write_string(s.type_id);
      // A null profiles array is sent as count 0, the same as an empty one.
      if (s.profiles == null) {
        outpStream.write_long(0);
      } else {
        outpStream.write_long(s.profiles.Length);
        for (int i=0; i<s.profiles.Length; i++) {
          TaggedProfileHelper.write(outpStream, s.profiles[i]);
        }
      }
    }
    
    public static IOR read(Dralevik.CORBA.portable.InputStream inpStream) {
      IOR value = new IOR();
      
      value.type_id = inpStream.read_string();
      int _len = inpStream.read_long();
      // A negative count raises BAD_PARAM before any profile is read.
      if (_len < 0) {
        throw new Dralevik.CORBA.BAD_PARAM();
      }
      // Count 0 gives null profiles, so an IOR written with an empty array reads back with
      // profiles set to null.
      if (_len==0) {
        value.profiles = null;
      } else {
        List<TaggedProfile> _profile_items = new List<TaggedProfile>();
        for (int i=0; i<_len; i++) {
          _profile_items.Add(TaggedProfileHelper.read(inpStream));
        }
        value.profiles = _profile_items.ToArray();
      }
      
      return value;
    }
  }
}
