/*
 * Encodes a ServiceContext as a ServiceId tag, written as an unsigned long by ServiceIdHelper,
 * followed by a long length and that many context_data octets. read consumes the same fields in
 * the same order, and insert and extract apply this encoding to Any values.
 */
using System.Collections.Generic;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.IOP {
  public partial class ServiceContextHelper {
    private static string _id = "IDL:omg.org/IOP/ServiceContext:1.0";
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
    
    public static void insert(Dralevik.CORBA.Any a, ServiceContext s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }
    
    public static ServiceContext extract(Dralevik.CORBA.Any a) {
      return read(a.create_input_stream());
    }
    
    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, ServiceContext s) {
      if ((object)s == null) {
        throw new Dralevik.CORBA.BAD_PARAM();
      }
      
      ServiceIdHelper.write(outpStream, s.context_id);
      
      // Write context_data
      if (s.context_data == null) {
        // Null data is sent as length 0, so null and empty data look the same on the wire.
        outpStream.write_long(0);
      } else {
        outpStream.write_long(s.context_data.Length);
        for (int i=0; i<s.context_data.Length; i++) {
          outpStream.write_octet(s.context_data[i]);
        }
      }
    }
    
    public static ServiceContext read(Dralevik.CORBA.portable.InputStream inpStream) {
      ServiceContext value = new ServiceContext();
      
      value.context_id = ServiceIdHelper.read(inpStream);
      
      // Read context_data
      int _len = inpStream.read_long();
      // A negative length raises BAD_PARAM before any octet is read.
      if (_len < 0) {
        throw new Dralevik.CORBA.BAD_PARAM();
      }
      // Length 0 yields null data; a length of 4 reads four octets into a new 4-byte array.
      if (_len==0) {
        value.context_data = null;
      } else {
        List<byte> _context_bytes = new List<byte>();
        for (int i=0; i<_len; i++) {
          _context_bytes.Add(inpStream.read_octet());
        }
        value.context_data = _context_bytes.ToArray();
      }
      
      return value;
    }
  }
}
