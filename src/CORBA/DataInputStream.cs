/*
 * Declares the reader used by custom-marshalled values. It has one read_ method per IDL primitive,
 * readers for objects, abstract interfaces, values and TypeCodes, and bulk array readers. It
 * extends ValueBase and IDLEntity, and it exposes the portable InputStream underneath it.
 */
using Dralevik.CORBA.portable;


namespace Dralevik.CORBA {


public interface DataInputStream : ValueBase, IDLEntity {
	/// <summary>
	/// Gives the portable InputStream behind this reader, for reads this interface does not offer.
	/// </summary>
	InputStream InputStream { get; }
      // standard methods only
      Any read_any();
      bool read_boolean();
      char read_char();
      char read_wchar();
      byte read_octet();
      short read_short();
      ushort read_ushort();
      int read_long();
      uint read_ulong();
      long read_longlong();
      ulong read_ulonglong();
      float read_float();
      double read_double();
      double read_longdouble();
      string read_string();
      string read_wstring();
      Object read_Object();
      object read_Abstract();
      object read_Value();
      TypeCode read_TypeCode();
      // slightly expanded methods
      void read_any_array(Any[] seq, int offset, int length);
      void read_boolean_array(bool[] seq, int offset, int length);
      void read_char_array(char[] seq, int offset, int length);
      void read_wchar_array(char[] seq, int offset, int length);
      void read_octet_array(byte[] seq, int offset, int length);
      void read_short_array(short[] seq, int offset, int length);
      void read_ushort_array(ushort[] seq, int offset, int length);
      void read_long_array(int[] seq, int offset, int length);
      void read_ulong_array(uint[] seq, int offset, int length);
      void read_ulonglong_array(ulong[] seq, int offset, int length);
      void read_longlong_array(long[] seq, int offset, int length);
      void read_float_array(float[] seq, int offset, int length);
      void read_double_array(double[] seq, int offset, int length);
}
} // End of namespace Dralevik.CORBA
