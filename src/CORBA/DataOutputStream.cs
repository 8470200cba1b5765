/*
 * Declares the writer that mirrors DataInputStream. It has one write_ method per IDL primitive,
 * writers for objects, abstract interfaces, values and TypeCodes, and bulk array writers. Values
 * written here are meant to be read back through the read_ method of the same name, in the same
 * order.
 */
using Dralevik.CORBA.portable;


namespace Dralevik.CORBA {


public interface DataOutputStream : ValueBase, IDLEntity  {
	/// <summary>
	/// Gives the portable OutputStream behind this writer, for writes this interface does not
	/// offer.
	/// </summary>
	OutputStream OutputStream { get; }
	void write_any( Any value );
	void write_boolean( bool value );
	void write_char( char value );
	void write_wchar( char value );
	void write_octet( byte value );
	void write_short( short value );
	void write_ushort( ushort value );
	void write_long( int value );
	void write_ulong( uint value );
	void write_longlong( long value );
	void write_ulonglong( ulong value );
	void write_float( float value );
	void write_double( double value );
	/// <summary>
	/// Long double is accepted as a double, which matches the matching reader's double return.
	/// </summary>
	void write_longdouble( double value );
	void write_string( string value );
	void write_wstring( string value );
	void write_Object( Object value );
	void write_Abstract( object value );
	void write_Value( object value );
	void write_TypeCode( TypeCode value );
      // slightly expanded methods
      void write_any_array(Any[] seq, int offset, int length);
      void write_boolean_array(bool[] seq, int offset, int length);
      void write_char_array(char[] seq, int offset, int length);
      void write_wchar_array(char[] seq, int offset, int length);
      void write_octet_array(byte[] seq, int offset, int length);
      void write_short_array(short[] seq, int offset, int length);
      void write_ushort_array(ushort[] seq, int offset, int length);
      void write_long_array(int[] seq, int offset, int length);
      void write_ulong_array(uint[] seq, int offset, int length);
      void write_longlong_array(long[] seq, int offset, int length);
      void write_ulonglong_array(ulong[] seq, int offset, int length);
      void write_float_array(float[] seq, int offset, int length);
      void write_double_array(double[] seq, int offset, int length);
}
} // End of namespace Dralevik.CORBA
