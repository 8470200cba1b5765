/*
 * Encodes a ListenPoint as a host string followed by an unsigned short port, and decodes it in
 * that same order. insert and extract route an Any through these stream methods after tagging it
 * with the cached TypeCode.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.IIOP {
  public partial class ListenPointHelper {
    private static string _id = "IDL:omg.org/IIOP/ListenPoint:1.0";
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
    
    public static void insert(Dralevik.CORBA.Any a, ListenPoint s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }
    
    public static ListenPoint extract(Dralevik.CORBA.Any a) {
      return read(a.create_input_stream());
    }
    
    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, ListenPoint s) {
      if ((object)s == null) {
        throw new Dralevik.CORBA.BAD_PARAM();
      }
      outpStream.write_string(s.host);
      // The port is written as a ushort, so it covers 0 to 65535. read must call read_ushort at
      // the same position to stay aligned with the stream.
      outpStream.write_ushort(s.port);
    }
    
    public static ListenPoint read(Dralevik.CORBA.portable.InputStream inpStream) {
      ListenPoint value = new ListenPoint();
      value.host = inpStream.read_string();
      value.port = inpStream.read_ushort();
      
      return value;
    }
  }
}
