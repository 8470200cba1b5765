/*
 * Exposes a CDRCodecInStream through the DataInputStream interface, so valuetype code can read
 * primitive values, strings, object references, values and arrays from it. Each read method
 * forwards to the matching method of the wrapped stream, so values are taken from that stream's
 * current position in call order. read_longdouble has no counterpart and throws NO_IMPLEMENT, and
 * read_any_array is built from repeated read_any calls.
 */
using System;

namespace Dralevik.CORBA.Impl
{
  /**
   * Class DataInputStreamImpl. Used in the serialization of valuetypes.
   */
	public class DataInputStreamImpl : Dralevik.CORBA.portable.ValueBase,
										DataInputStream
	{
		/// <summary>
		/// The one stream that every read goes to; it is set by the constructor and returned as-is
		/// by the InputStream property.
		/// </summary>
		private CDRCodecInStream m_oDelegate;

		public Dralevik.CORBA.portable.InputStream InputStream
		{
			get{ return m_oDelegate; }
		}


		/// <summary>
		/// Internal, so only code in this assembly can wrap a stream this way.
		/// </summary>
		internal DataInputStreamImpl( CDRCodecInStream ins )
		{
			m_oDelegate = ins;
		}

		/* (non-Javadoc)
		* @see Dralevik.CORBA.portable.ValueBase#_truncatable_ids()
		*/
		public System.String[] _truncatable_ids()
		{
			// Reports no truncatable ids for this type.
			return null;
		}

		public Dralevik.CORBA.Any read_any()
		{
			return m_oDelegate.read_any();
		}

		public System.Boolean read_boolean()
		{
			return m_oDelegate.read_boolean();
		}

		public System.Char read_char()
		{
			return m_oDelegate.read_char();
		}

		public System.Char read_wchar()
		{
			return m_oDelegate.read_wchar();
		}

		public System.Byte read_octet()
		{
			return m_oDelegate.read_octet();
		}

		public System.Int16 read_short()
		{
			return m_oDelegate.read_short();
		}

		public System.UInt16 read_ushort()
		{
			return m_oDelegate.read_ushort();
		}

		public System.Int32 read_long()
		{
			return m_oDelegate.read_long();
		}

		public System.UInt32 read_ulong()
		{
			return m_oDelegate.read_ulong();
		}

		public System.Int64 read_longlong()
		{
			return m_oDelegate.read_longlong();
		}

		public System.UInt64 read_ulonglong()
		{
			return m_oDelegate.read_ulonglong();
		}

		public System.Single read_float()
		{
			return m_oDelegate.read_float();
		}

		public System.Double read_double()
		{
			return m_oDelegate.read_double();
		}

		public System.Double read_longdouble()
		{
			// The delegate has no long double read, so callers get NO_IMPLEMENT and nothing is
			// taken from the stream.
			throw new NO_IMPLEMENT();
		}

		public System.String read_string()
		{
			return m_oDelegate.read_string();
		}

		public System.String read_wstring()
		{
			return m_oDelegate.read_wstring();
		}

		public Dralevik.CORBA.Object read_Object()
		{
			return m_oDelegate.read_Object();
		}



		public System.Object read_Abstract()
		{
			// Forwards under a different name, to read_abstract_interface of the delegate.
			return m_oDelegate.read_abstract_interface();
		}

		public System.Object read_Value()
		{
			return m_oDelegate.read_value();
		}

		public Dralevik.CORBA.TypeCode read_TypeCode()
		{
			return m_oDelegate.read_TypeCode();
		}

		public void read_any_array(Dralevik.CORBA.Any[] seq, System.Int32 offset, System.Int32 length)
		{
			// Fills seq[offset] through seq[offset + length - 1] with one read_any each, in index
			// order; with a length of 0 nothing is read.
			for( int i = offset; i < offset + length; i++ )
			{
				seq[i] = m_oDelegate.read_any();
			}
		}

		public void read_boolean_array(System.Boolean[] seq, System.Int32 offset, System.Int32 length)
		{
			// Like the other typed array readers, this one passes seq, offset and length unchanged
			// to the delegate, which does the reading.
			m_oDelegate.read_boolean_array(seq, offset, length);
		}

		public void read_char_array(System.Char[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.read_char_array(seq, offset, length);
		}

		public void read_wchar_array(System.Char[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.read_wchar_array(seq, offset, length);
		}

		public void read_octet_array(System.Byte[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.read_octet_array(seq, offset, length);
		}

		public void read_short_array(System.Int16[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.read_short_array(seq, offset, length);
		}

		public void read_ushort_array(System.UInt16[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.read_ushort_array(seq, offset, length);
		}

		public void read_long_array(System.Int32[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.read_long_array(seq, offset, length);
		}

		public void read_ulong_array(System.UInt32[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.read_ulong_array(seq, offset, length);
		}

		public void read_longlong_array(System.Int64[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.read_longlong_array(seq, offset, length);
		}

		public void read_ulonglong_array(System.UInt64[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.read_ulonglong_array(seq, offset, length);
		}

		public void read_float_array(System.Single[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.read_float_array(seq, offset, length);
		}

		public void read_double_array(System.Double[] seq, System.Int32 offset, System.Int32 length)
		{
			m_oDelegate.read_double_array(seq, offset, length);
		}
	}
}
