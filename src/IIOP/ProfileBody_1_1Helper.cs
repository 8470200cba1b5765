/*
 * Encodes a ProfileBody_1_1 as, in order: its IIOP version, the host string, an unsigned short
 * port, a length-prefixed octet sequence for object_key, and a length-prefixed sequence of
 * TaggedComponent entries. read consumes the fields in exactly that order, so a change on one side
 * must be matched on the other. Null and empty sequences are treated alike in both directions.
 */
using System.Collections.Generic;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using IOP=Dralevik.IOP;

namespace Dralevik.IIOP {
  public partial class ProfileBody_1_1Helper {
    private static string _id = "IDL:omg.org/IIOP/ProfileBody_1_1:1.0";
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
    
    public static void insert(Dralevik.CORBA.Any a, ProfileBody_1_1 s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }
    
    public static ProfileBody_1_1 extract(Dralevik.CORBA.Any a) {
      return read(a.create_input_stream());
    }
    
    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, ProfileBody_1_1 s) {
      if ((object)s == null) {
        throw new Dralevik.CORBA.BAD_PARAM();
      }
      Dralevik.IIOP.VersionHelper.write(outpStream, s.iiop_version);
      outpStream.write_string(s.host);
      outpStream.write_ushort(s.port);

      // A null key is written as length 0; a 3-byte key writes the long 3 followed by its 3
      // octets.
      if (s.object_key == null) {
        outpStream.write_long(0);
      } else {
        outpStream.write_long(s.object_key.Length);
        for (int i=0; i<s.object_key.Length; i++) {
          outpStream.write_octet(s.object_key[i]);
        }
      }

      if (s.components == null) {
        outpStream.write_long(0);
      } else {
        outpStream.write_long(s.components.Length);
        for (int i=0; i<s.components.Length; i++) {
          // Each component goes to TaggedComponentHelper, which writes its tag and then its own
          // length-prefixed data.
          IOP.TaggedComponentHelper.write(outpStream, s.components[i]);
        }
      }
    }
    
    public static ProfileBody_1_1 read(Dralevik.CORBA.portable.InputStream inpStream) {
      ProfileBody_1_1 value = new ProfileBody_1_1();
      
      value.iiop_version = Dralevik.IIOP.VersionHelper.read(inpStream);
      value.host = inpStream.read_string();
      value.port = inpStream.read_ushort();
      
      int _object_key_len = inpStream.read_long();
      // A negative length raises BAD_PARAM before any key bytes are read.
      if (_object_key_len < 0) {
        throw new Dralevik.CORBA.BAD_PARAM();
      }
      // Length 0 gives a null object_key rather than an empty array, which mirrors how write
      // treats null.
      if (_object_key_len==0) {
        value.object_key = null;
      } else {
        List<byte> _object_key_data = new List<byte>();
        for (int i=0; i<_object_key_len; i++) {
          _object_key_data.Add(inpStream.read_octet());
        }
        value.object_key = _object_key_data.ToArray();
      }

      int _components_len = inpStream.read_long();
      if (_components_len < 0) {
        throw new Dralevik.CORBA.BAD_PARAM();
      }
      // As with the key, zero components read back as null, so a body written with an empty array
      // comes back with components set to null.
      if (_components_len==0) {
        value.components = null;
      } else {
        List<Dralevik.IOP.TaggedComponent> _components_data = new List<Dralevik.IOP.TaggedComponent>();
        for (int i=0; i<_components_len; i++) {
          _components_data.Add(Dralevik.IOP.TaggedComponentHelper.read(inpStream));
        }
        value.components = _components_data.ToArray();
      }
      
      return value;
    }
  }
}
