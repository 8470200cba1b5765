/*
 * Declares the marshalling contract that concrete streams implement: one writer per CORBA basic
 * type, writers for primitive arrays, and writers for object references, TypeCodes, Anys, fixed,
 * values and abstract interfaces. ValueArrayHelper relies on it to write array lengths, primitive
 * elements by runtime type, and nested arrays or objects through the write_value overloads.
 */
using System;
using Dralevik.CORBA;

namespace Dralevik.CORBA.portable
{
	public abstract class OutputStream
	{	
        public abstract ORB orb();
		public abstract InputStream create_input_stream();
		
		//basic type marshalling op's
		public abstract void write_boolean(bool v);
		public abstract void write_char(char v);
		/// <summary>
		/// ValueArrayHelper writes .NET char elements with write_wchar, not write_char.
		/// </summary>
		public abstract void write_wchar(char v);
		public abstract void write_octet(byte v);
		public abstract void write_short(short v);
		public abstract void write_ushort(ushort v);
		/// <summary>
		/// A CORBA long is 32 bits and longlong 64 bits, so .NET int goes to write_long and long to
		/// write_longlong.
		/// </summary>
		public abstract void write_long(int v);
		public abstract void write_ulong(uint v);
		public abstract void write_longlong(long v);
		public abstract void write_ulonglong(ulong v);
		public abstract void write_float(float v);
		public abstract void write_double(double v);
		public abstract void write_longdouble(double v);
		public abstract void write_string(string v);
        public abstract void write_wstring(string v);
        /// <summary>
        /// Array writers take an offset and a count, so a slice of the array can be written.
        /// </summary>
        public abstract void write_boolean_array(bool[] v, int offset, int length);
        public abstract void write_char_array(char[] v, int offset, int length);
        public abstract void write_wchar_array(char[] v, int offset, int length);
        public abstract void write_octet_array(byte[] v, int offset, int length);
        public abstract void write_short_array(short[] v, int offset, int length);
        public abstract void write_ushort_array(ushort[] v, int offset, int length);
        public abstract void write_long_array(int[] v, int offset, int length);
        public abstract void write_ulong_array(uint[] v, int offset, int length);
        public abstract void write_longlong_array(long[] v, int offset, int length);
        public abstract void write_ulonglong_array(ulong[] v, int offset, int length);
        public abstract void write_float_array(float[] v, int offset, int length);
        public abstract void write_double_array(double[] v, int offset, int length);
        public abstract void write_Object(Dralevik.CORBA.Object v);
        public abstract void write_TypeCode(Dralevik.CORBA.TypeCode v);
        public abstract void write_any(Dralevik.CORBA.Any v);
        public abstract void write_fixed(decimal v);
        public abstract void write_value(System.Object value);
        public abstract void write_value(System.Object value, String rep_id);
        /// <summary>
        /// ValueArrayHelper passes itself or a helper from the ORB here for arrays and nested
        /// sub-arrays.
        /// </summary>
        public abstract void write_value(System.Object value, BoxedValueHelper factory);
        public abstract void write_abstract_interface(System.Object obj);
        
        public void write(int b)
        {
            throw new NO_IMPLEMENT();
        }
	}
}
