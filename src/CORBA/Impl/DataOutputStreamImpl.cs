/*
 * Exposes a CDRCodecOutStream through the DataOutputStream interface, so valuetype code can write
 * primitive values, strings, object references, values, type codes and arrays to it. Each write
 * method forwards to the matching method of the wrapped stream, so values are appended in call
 * order. write_longdouble has no counterpart and throws NO_IMPLEMENT, and write_any_array is built
 * from repeated write_any calls.
 */
using System;
using Dralevik.CORBA.Impl;

namespace Dralevik.CORBA.Impl
{
	/**
	 * Class DataOutputStreamImpl. Used in the serialization of valuetypes.
	 */
	public class DataOutputStreamImpl : Dralevik.CORBA.portable.ValueBase,
										DataOutputStream
	{
		/// <summary>
		/// The one stream that every write goes to; it is set by the constructor and returned as-is
		/// by the OutputStream property.
		/// </summary>
		private CDRCodecOutStream m_oDelegate;
		   
		public Dralevik.CORBA.portable.OutputStream OutputStream
		{
			get{ return m_oDelegate; }
		}

	   
		/// <summary>
		/// Internal, so only code in this assembly can wrap a stream this way.
		/// </summary>
		internal DataOutputStreamImpl( CDRCodecOutStream os )
		{
			m_oDelegate = os;
		}

		/* (non-Javadoc)
		 * @see Dralevik.CORBA.portable.ValueBase#_truncatable_ids()
		 */
		public System.String[] _truncatable_ids()
		{
			// Reports no truncatable ids for this type.
			return null;
		}
	   
		public void write_any(Dralevik.CORBA.Any value)
		{
			m_oDelegate.write_any(value);
		}
	   
		public void write_boolean(System.Boolean value)
		{
			m_oDelegate.write_boolean(value);
		}
	   
		public void write_char(System.Char value)
		{
			m_oDelegate.write_char(value);
		}
	   
		public void write_wchar(System.Char value)
		{
			m_oDelegate.write_wchar(value);
		}
	   
		public void write_octet(System.Byte value)
		{
			m_oDelegate.write_octet(value);
		}
	   
		public void write_short(System.Int16 value)
		{
			m_oDelegate.write_short(value);
		}

		public void write_ushort(System.UInt16 value)
		{
			m_oDelegate.write_ushort(value);
		}

		public void  write_long(System.Int32 value)
		{
			m_oDelegate.write_long(value);
		}
	   
		public void write_ulong(System.UInt32 value)
		{
			m_oDelegate.write_ulong(value);
		}
	   
		public void write_longlong(System.Int64 value)
		{
			m_oDelegate.write_longlong(value);
		}
	   
		public void write_ulonglong(System.UInt64 value)
		{
			m_oDelegate.write_ulonglong(value);
		}
	   
		public void write_float(System.Single value)
		{
			m_oDelegate.write_float(value);
		}
	   
		public void write_double(System.Double value)
		{
			m_oDelegate.write_double(value);
		}
	   
		public void write_longdouble(System.Double value)
		{
			// The delegate has no long double write, so callers get NO_IMPLEMENT and nothing is
			// added to the stream.
			throw new  NO_IMPLEMENT();
		}
	   
		public void write_string(System.String value)
		{
			m_oDelegate.write_string(value);
		}
	   
		public void write_wstring(System.String value)
		{
			m_oDelegate.write_wstring(value);
		}
	   
		public void write_Object(Dralevik.CORBA.Object value)
		{
			m_oDelegate.write_Object(value);
		}
	   
		public void write_Abstract(System.Object value)
		{
			// Forwards under a different name, to write_abstract_interface of the delegate.
			m_oDelegate.write_abstract_interface(value);
		}
	   
		public void write_Value(System.Object value)
		{
			// Calls the two-argument write_value with a null string as the second argument; the
			// cast selects that overload.
			m_oDelegate.write_value(value, (string) null);
		}

		public void write_TypeCode(Dralevik.CORBA.TypeCode value)
		{
			m_oDelegate.write_TypeCode(value);
		}

		public void write_any_array(Dralevik.CORBA.Any[] seq, System.Int32 offset, System.Int32 length)
		{
			// Writes seq[offset] through seq[offset + length - 1] with one write_any each, in
			// index order; with a length of 0 nothing is written.
			for (int i = offset; i < offset + length; i++)
			{
				m_oDelegate.write_any(seq[i]);
			}
		}

		public void write_boolean_array(System.Boolean[] seq, System.Int32 offset, System.Int32 length)
		{
			// Like the other typed array writers, this one passes seq, offset and length unchanged
			// to the delegate, which does the writing.
			m_oDelegate.write_boolean_array(seq, offset, length);
		}

		public void write_char_array(System.Char[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.write_char_array(seq, offset, length);
		}

		public void write_wchar_array(System.Char[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.write_wchar_array(seq, offset, length);
		}

		public void write_octet_array(System.Byte[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.write_octet_array(seq, offset, length);
		}

		public void write_short_array(System.Int16[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.write_short_array(seq, offset, length);
		}

		public void write_ushort_array(System.UInt16[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.write_ushort_array(seq, offset, length);
		}

		public void write_long_array(System.Int32[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.write_long_array(seq, offset, length);
		}

		public void write_ulong_array(System.UInt32[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.write_ulong_array(seq, offset, length);
		}

		public void write_longlong_array(System.Int64[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.write_longlong_array(seq, offset, length);
		}

		public void write_ulonglong_array(System.UInt64[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.write_ulonglong_array(seq, offset, length);
		}

		public void write_float_array(System.Single[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.write_float_array(seq, offset, length);
		}

		public void write_double_array(System.Double[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.write_double_array(seq, offset, length);
		}
	}
}
