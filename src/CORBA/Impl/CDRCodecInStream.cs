/*
 * Decodes CDR-encoded GIOP data from a byte buffer into primitives, strings, TypeCodes, object
 * references, anys and valuetypes, and can copy a typed value from this stream into a
 * CDRCodecOutStream. Multi-byte reads align the cursor first and honour the current byte order.
 * StartEncapsulation and EndEncapsulation swap a nested buffer in and out and must be called in
 * matching pairs. Position-keyed tables for TypeCodes, values, repository ids and codebases let
 * later indirections point back at data already read. A stream built from a parent stream takes
 * the parent's GIOP minor version and code sets; otherwise GIOP 1.2 and the ORB's native code sets
 * apply.
 */
using System;
using System.Collections;
using System.Text;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using Dralevik.CONV_FRAME;
using Dralevik.GIOP;
using Dralevik.IOP;

namespace Dralevik.CORBA.Impl
{
    /// <summary>
    /// Holds one current Buffer plus a stack of saved outer buffers for open encapsulations;
    /// m_iAbsPos adds up the start offsets of those encapsulations so that AbsPos gives positions
    /// that stay comparable across nesting levels.
    /// </summary>
    internal class CDRCodecInStream : InputStream
    {
        /// <summary>
        /// A stream created from a parent answers with the parent's version, following the chain
        /// upward; a stream without a parent assumes minor 2, which makes read_wchar and
        /// read_wstring use their octet-length forms.
        /// </summary>
        public virtual uint GiopMinorVersion
        {
            get
            {
                if (m_oCDRCodecInStream != null)
                {
                    return m_oCDRCodecInStream.GiopMinorVersion;
                }
                else
                {
                    return 2;
                }
            }
        }
        /// <summary>
        /// Decides how read_string decodes bytes: the parent stream's char code set if there is a
        /// parent, else the ORB-wide native one.
        /// </summary>
        public virtual uint CharCodeSetId
        {
            get
            {
                if (m_oCDRCodecInStream != null)
                {
                    return m_oCDRCodecInStream.CharCodeSetId;
                }
                else
                {
                    return PDUTool.NativeCodeSetComponentInfo.ForCharData.native_code_set;
                }
            }
        }
        /// <summary>
        /// Decides how read_wchar and read_wstring decode: the parent's wide code set if there is a
        /// parent, else the ORB-wide native one.
        /// </summary>
        public virtual uint WcharCodeSetId
        {
            get
            {
                if (m_oCDRCodecInStream != null)
                {
                    return m_oCDRCodecInStream.WcharCodeSetId;
                }
                else
                {
                    return PDUTool.NativeCodeSetComponentInfo.ForWcharData.native_code_set;
                }
            }
        }
        public  ORBImpl ORB
        {
            get { return m_oORB; }
        }

        /// <summary>
        /// Saved state of the enclosing stream while an encapsulation is read; StartEncapsulation
        /// pushes one instance and the matching EndEncapsulation pops it.
        /// </summary>
        private class Encapsulation
        {
            /// <summary>
            /// Read position in the outer buffer just after the encapsulation's length long, which
            /// is where position 0 of the inner buffer lies.
            /// </summary>
            public int m_iEncapsulationStartPoint = 0;
            /// <summary>
            /// Outer buffer and its byte order, restored on EndEncapsulation; the outer Buffer
            /// object keeps its own byte-order setting because only the inner buffer is switched
            /// while inside.
            /// </summary>
            public Buffer m_oDefBuffer = null;
            public bool m_bDefBigEndianess = false;
        }


        /// <summary>
        /// Buffer being read now; during an encapsulation this is the inner buffer. It stays null
        /// after the ORB-only constructor until setBuffer supplies one, and every read goes through
        /// it.
        /// </summary>
        protected Buffer m_oBuffer = null;

        /// <summary>
        /// Mirror of the current buffer's byte order; set it through the BigEndianess property so
        /// the buffer follows.
        /// </summary>
        private bool m_bBigEndianess = false;

        protected ORBImpl m_oORB = null;

        /// <summary>
        /// Encapsulation records of the open encapsulations, innermost on top.
        /// </summary>
        private Stack m_oEncapsStack = new Stack();
        /// <summary>
        /// Sum of the outer start offsets of all open encapsulations; AbsPos adds the inner cursor
        /// to it.
        /// </summary>
        private int m_iAbsPos = 0;

        /// <summary>
        /// Repository id to finished TypeCode, filled by read_TypeCode and used by read_AnyValue to
        /// swap a recursive placeholder TypeCode for the real one. read_any installs a fresh table
        /// per any and puts the previous one back afterwards.
        /// </summary>
        private Hashtable m_oRecursiveTCMap = new Hashtable();

        // recursive Id of the TypeCode
        private Hashtable m_oRecursiveRepId = new Hashtable();

        /// <summary>
        /// Buffer position of a value's tag mapped to the value read there, so a value indirection
        /// can hand back the same object again.
        /// </summary>
        private Hashtable m_oValueMap = new Hashtable();
        /// <summary>
        /// Tag position of the value a ValueFactory is reading right now; read_value(object)
        /// registers the new instance under it before its members are unmarshalled.
        /// </summary>
        private int m_iValuePos = 0;

        /// <summary>
        /// Buffer position to repository id, and in the next table position to repository id list;
        /// both let indirections in value headers reuse what was read earlier.
        /// </summary>
        private Hashtable m_oRepIdMap = new Hashtable();
        private Hashtable m_oRepIdListMap = new Hashtable();

        /// <summary>
        /// Buffer position to codebase string, for codebase indirections in value headers.
        /// </summary>
        private Hashtable m_oCodeBaseMap = new Hashtable();

        /// <summary>
        /// Big-endian UTF-16 with byte-order mark, so GetPreamble yields FE FF; compared with the
        /// first two bytes of GIOP 1.2 wide data.
        /// </summary>
        private System.Text.UnicodeEncoding m_oBigEndianUnicodeEncoding =
            new System.Text.UnicodeEncoding(true,true);

        /// <summary>
        /// The default UnicodeEncoding is little-endian with mark, so its preamble is FF FE.
        /// </summary>
        private System.Text.UnicodeEncoding m_oUnicodeEncoding =
            new System.Text.UnicodeEncoding();

        /// <summary>
        /// Narrow strings in any char code set other than UTF-8 are decoded with this, one byte per
        /// char.
        /// </summary>
        private System.Text.Encoding m_oASCIIEncoding =
            System.Text.Encoding.Latin1;

        private System.Text.UTF8Encoding m_oUTF8Encoding =
            new System.Text.UTF8Encoding();

        // gelesene Contexts
        protected CodeSetContext m_oCodeSetContext;
        /// <summary>
        /// Last exception detail message decoded from a service context by
        /// extractExceptionDetailMessage; empty until one is read.
        /// </summary>
        protected string m_strExceptionDetailMessage = "";

        /// <summary>
        /// Parent stream for nested streams built over context data; GIOP version and code set
        /// lookups defer to it. Null for streams built directly from an ORB.
        /// </summary>
        private CDRCodecInStream m_oCDRCodecInStream;
        /// <summary>
        /// Record filled by StartEncapsulation; EndEncapsulation reuses the field for the popped
        /// record and then clears it.
        /// </summary>
        private Encapsulation m_oEncapsulation = null;



        #region [Methoden]
        // Konstruktor
        public CDRCodecInStream(ORBImpl   a_oOrb,
                                bool      a_bEndianess, 
                                byte[]    bByteStream)
        {
            // Uses the caller's byte order directly; no byte-order octet is read. A null byte
            // array gives an empty Buffer with that order.
            m_oORB           = a_oOrb;
            m_bBigEndianess  = a_bEndianess;

            if (bByteStream == null)
            {
                m_oBuffer     = new Buffer(m_bBigEndianess);
            }
            else
            {
                m_oBuffer     = new Buffer(m_bBigEndianess,bByteStream);
            }

        }

        public CDRCodecInStream(ORBImpl   a_oOrb,
                                byte[]    bByteStream)
        {
            // Reads a standalone encapsulation such as context or component data: its first octet
            // is the byte-order flag, where 1 means little-endian, so the order is learnt from the
            // data and then applied to the buffer. Reading that single octet does not depend on
            // byte order, so starting as big-endian does not disturb it.
            m_oORB           = a_oOrb;
            m_bBigEndianess  = true;
            m_oBuffer        = new Buffer(m_bBigEndianess, bByteStream);

            if (read_boolean() == true)
            {
                m_bBigEndianess = false;
            }
            else
            {
                m_bBigEndianess = true;
            }
            m_oBuffer.BigEndianess = m_bBigEndianess;
        }

        public CDRCodecInStream(CDRCodecInStream  a_oCDRCodecInStream,
                                byte[]            bByteStream)
        {
            // Same byte-order handling as the constructor above, but the parent supplies the ORB
            // and, through the properties at the top, the GIOP version and code sets used for
            // strings and wide characters.
            m_oCDRCodecInStream = a_oCDRCodecInStream;
            m_oORB              = m_oCDRCodecInStream.ORB;
            m_bBigEndianess     = true;
            m_oBuffer           = new Buffer(m_bBigEndianess, bByteStream);

            if (read_boolean() == true)
            {
                m_bBigEndianess = false;
            }
            else
            {
                m_bBigEndianess = true;
            }
            m_oBuffer.BigEndianess = m_bBigEndianess;
        }


        public CDRCodecInStream(ORBImpl a_oOrb)
        {
            // No buffer exists yet; setBuffer, or getMsgId which calls it, must hand one in before
            // anything is read.
            m_oORB = a_oOrb;
            m_bBigEndianess = true;
        }

        public override ORB orb()
        {
            return m_oORB;
        }

        public bool BigEndianess
        {
            set
            {
                // Keeps the flag and the buffer in step; with no buffer only the flag changes.
                m_bBigEndianess = value;
                if (m_oBuffer != null)
                {
                    m_oBuffer.BigEndianess = m_bBigEndianess;
                }
            }
            get
            {
                return m_bBigEndianess;
            }
        }

        public int AbsPos
        {
            get
            {
                // Example: an encapsulation whose content starts at outer position 12, with
                // m_iAbsPos 0 before it, raises m_iAbsPos to 12, so inner cursor 8 gives AbsPos
                // 20, the same number the outer buffer would show for that byte. read_TypeCode
                // keys its indirection targets on these values.
                return m_iAbsPos + m_oBuffer.ReadCursorPos;
            }
        }

        public void setBuffer(Buffer a_oBuffer)
        {
            m_oBuffer = a_oBuffer;
            // Takes the byte order from the new buffer instead of imposing the stream's current
            // one.
            BigEndianess = m_oBuffer.BigEndianess;
        }


        public Buffer getBuffer()
        {
            return(m_oBuffer);
        }

        public void StartEncapsulation()
        {
            // Steps: save the outer buffer and byte order, read past the length long, note the
            // position after it, move m_iAbsPos forward by that position, then continue in a new
            // Buffer over the bytes from there on. The inner buffer starts at the byte-order
            // octet, so its cursor 0 sits where CDR measures alignment inside an encapsulation.
            m_oEncapsulation = new Encapsulation();
            m_oEncapsulation.m_oDefBuffer = m_oBuffer;
            m_oEncapsulation.m_bDefBigEndianess = m_bBigEndianess;
			// The length value is read only to move past it; the end of the encapsulation is later
			// found from how far the inner cursor moved.
			read_long();
            m_oEncapsulation.m_iEncapsulationStartPoint = m_oBuffer.ReadCursorPos;
            // Adding the start keeps AbsPos continuous: the first inner byte keeps the AbsPos it
            // had in the outer buffer.
            m_iAbsPos += m_oEncapsulation.m_iEncapsulationStartPoint;
            

			//read encapsulated inStreamData from the orginal stream
			int parentStartPoint = m_oBuffer.ReadCursorPos;
			// The inner buffer is built from the outer stream's bytes starting right after the
			// length long.
			byte[] encapsulatedInStreamData = m_oBuffer.getStream(parentStartPoint);


			// create new InputStream for the encapsulated part
			this.m_oBuffer = new Buffer(m_bBigEndianess, encapsulatedInStreamData);


			// read endianess of the encapsulated octet sequence
			if(read_octet() == PDUTool.BIG_ENDIAN)
			{
				// The octet compared with PDUTool.BIG_ENDIAN sets the byte order of the inner
				// buffer only; the saved outer buffer keeps its own.
				BigEndianess = true;
			}
			else
			{
				BigEndianess = false;
			}


			// save encapsulation context
            m_oEncapsStack.Push(m_oEncapsulation);
        }

        public void EndEncapsulation()
        {
            // Pops the innermost record, so nested encapsulations close in the reverse order of
            // opening; a call with no open encapsulation makes Stack.Pop throw
            // InvalidOperationException.
            m_oEncapsulation = (Encapsulation)m_oEncapsStack.Pop();

            // merke Position im innere Stream
            int iDeltaPos = m_oBuffer.ReadCursorPos;

            // Restliche Werte holen
            m_oBuffer = m_oEncapsulation.m_oDefBuffer;
            m_bBigEndianess = m_oEncapsulation.m_bDefBigEndianess;

            // Buffer zum stand vor der "Enkapsulation" weider retten
            m_oBuffer.ReadCursorPos = m_oEncapsulation.m_iEncapsulationStartPoint + iDeltaPos;
            // The outer cursor becomes the start point plus the distance read inside. Example:
            // start 12 and inner cursor 20 put the outer cursor at 32; m_iAbsPos then drops back
            // by the same 12 it was raised by.
            m_iAbsPos               -= m_oEncapsulation.m_iEncapsulationStartPoint;


            m_oEncapsulation = null;

            m_oBuffer.CheckChunking();

        }

        #region read unsigned intger types
        /// <summary>
        /// Aligns the cursor to a multiple of 4, then readEndi supplies the 4 bytes according to
        /// the buffer's byte order and BitConverter builds the value; the other fixed-size integer
        /// and floating readers follow the same two steps with their own size.
        /// </summary>
        public override uint read_ulong()
        {
            m_oBuffer.alignRd(4);
            return(BitConverter.ToUInt32(m_oBuffer.readEndi(4), 0));
        }
        public override ulong read_ulonglong()
        {
            m_oBuffer.alignRd(8);
            return(BitConverter.ToUInt64(m_oBuffer.readEndi(8), 0));
        }
        #endregion




        #region read signed integer types

        public override long read_longlong()
        {
            m_oBuffer.alignRd(8);
            return(BitConverter.ToInt64(m_oBuffer.readEndi(8), 0));
        }
        public override int read_long()
        {
            m_oBuffer.alignRd(4);
            return(BitConverter.ToInt32(m_oBuffer.readEndi(4), 0));
        }
        public override ushort read_ushort()
        {
            // A short needs only 2-byte alignment, so at most one padding byte is skipped.
            m_oBuffer.alignRd(2);
            return(BitConverter.ToUInt16(m_oBuffer.readEndi(2), 0));
        }

        public override short read_short()
        {
            m_oBuffer.alignRd(2);
            return(BitConverter.ToInt16(m_oBuffer.readEndi(2), 0));
        }

        public override char read_char()
        {
            // Takes one octet as the char with the same code, 0 to 255, without consulting
            // CharCodeSetId; a single octet needs no alignment.
            return(Convert.ToChar(m_oBuffer.read()));
        }
        public override char read_wchar()
        {
            // The wide code set chooses the decoding: id 0 is rejected with BAD_PARAM, and any id
            // other than UTF-8 and UTF-16 with DATA_CONVERSION.
            char cRetVal = '\0';
            int iNumberOfBytes;
            uint iWcharCodeSetId = this.WcharCodeSetId;
            switch (iWcharCodeSetId)
            {
                case 0x000:
                    throw new BAD_PARAM("Bad code set", 5, CompletionStatus.COMPLETED_NO);
                // UTF-8
                case PDUTool.CodeSetId.UTF_8:
                    if (this.GiopMinorVersion < 2)
                    {
                        throw new MARSHAL("UTF-8 is not supported for GIOP-Minor 1." + this.GiopMinorVersion, 5, CompletionStatus.COMPLETED_NO);
                    }
                    // A GIOP 1.2 wchar is an octet count followed by that many bytes; for UTF-8
                    // the first decoded char is returned.
                    iNumberOfBytes = m_oBuffer.read();
                    cRetVal = m_oUTF8Encoding.GetChars(m_oBuffer.read(iNumberOfBytes))[0];
                    break;
                // UTF-16
                case PDUTool.CodeSetId.UTF_16:
                    if (this.GiopMinorVersion < 2)
                    {
                        // Before GIOP 1.2 a UTF-16 wchar is a plain 2-byte value in the stream's
                        // byte order, aligned like a ushort.
                        cRetVal = (char) read_ushort();
                    }
                    else
                    {
                        // A leading mark FF FE selects little-endian and FE FF big-endian, and the
                        // mark is skipped; without a mark the bytes are taken as big-endian.
                        // Example: count 4 with bytes FF FE 41 00 yields 'A', and count 2 with 00
                        // 41 also yields 'A'.
                        iNumberOfBytes = m_oBuffer.read();
                        byte[] wcharByte = m_oBuffer.read(iNumberOfBytes);
                        // Little endian...
                        if (wcharByte[0] == m_oUnicodeEncoding.GetPreamble()[0]
                            && wcharByte[1] == m_oUnicodeEncoding.GetPreamble()[1])
                        {
                            cRetVal = m_oUnicodeEncoding.GetString(wcharByte, 2, wcharByte.Length - 2)[0];
                        }
                            // Big endian...
                        else if (wcharByte[0] == m_oBigEndianUnicodeEncoding.GetPreamble()[0]
                                 && wcharByte[1] == m_oBigEndianUnicodeEncoding.GetPreamble()[1])
                        {
                            cRetVal = m_oBigEndianUnicodeEncoding.GetString(wcharByte, 2, wcharByte.Length - 2)[0];
                        }
                        else
                        {
                            cRetVal = m_oBigEndianUnicodeEncoding.GetString(wcharByte, 0, wcharByte.Length)[0];
                        }
                    }
                    break;
                default:
                    throw new DATA_CONVERSION();
            }
            return cRetVal;
        }

        #endregion

        public override byte read_octet()
        {
            return(m_oBuffer.read());
        }

        #region read decimal types
        public override float read_float()
        {
            m_oBuffer.alignRd(4);
            return(BitConverter.ToSingle(m_oBuffer.readEndi(4), 0));
        }
        public override double read_double()
        {
            m_oBuffer.alignRd(8);
            return(BitConverter.ToDouble(m_oBuffer.readEndi(8), 0));
        }
        public override double read_longdouble()
        {
            /// CDR long double is IEEE 754 binary128: sign, 15 bits exponent, 112 bits fraction
            m_oBuffer.alignRd(8);
            // The 16 bytes are read as one unit; the 8 at index 8 are taken as the high half
            // holding sign, 15-bit exponent and the top 48 fraction bits, those at index 0 as the
            // low 64 fraction bits.
            byte[] l_arr = m_oBuffer.readEndi(16);
            long l_lHi = BitConverter.ToInt64(l_arr, 8);
            int l_iExp = (int) ((l_lHi >> 48) & 0x7FFF);
            // Fraction in the range 0 to 1: the high 48 bits divided by 2 to the 48th plus the low
            // 64 bits divided by 2 to the 112th; a double keeps only about the top 52 of the 112
            // bits.
            double l_dFrac = (l_lHi & 0xFFFFFFFFFFFFL) / 281474976710656.0 + BitConverter.ToUInt64(l_arr, 0) / 5192296858534827628530496329220096.0;
            // Exponent 0x7FFF gives infinity or NaN, exponent 0 gives zero, subnormals included;
            // otherwise 1 plus the fraction is scaled by the exponent minus the bias 16383.
            // Example: 1.5 has exponent 16383 and only the top fraction bit set, so fraction 0.5
            // and ScaleB(1.5, 0) is 1.5. Magnitudes beyond double range come out as infinity.
            double l_d = l_iExp == 0x7FFF ? (l_dFrac == 0 ? double.PositiveInfinity : double.NaN) : (l_iExp == 0 ? 0 : Math.ScaleB(1 + l_dFrac, l_iExp - 16383));
            // The sign is bit 63 of the high half, so a negative long means a negative result.
            return l_lHi < 0 ? -l_d : l_d;
        }
        #endregion

        public override bool read_boolean()
        {
            // Only the octet 1 is true; 0 and every other value read as false. The byte-order
            // constructors rely on this for their flag octet.
            int b = m_oBuffer.read();

            if (b == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override string read_string()
        {
            string retVal = "";
            int     iNDataLen;

            // The ulong length counts the terminating NUL, and the last byte is dropped when
            // decoding. Example: length 3 with bytes 68 69 00 gives "hi". Length 0 returns the
            // empty string without reading further.
            iNDataLen = ((int) read_ulong());
            if(iNDataLen > 0)
            {
				byte[] cByte = m_oBuffer.read(iNDataLen);
                // UTF-8 only when the char code set says so; every other id, known or not, falls
                // back to Latin-1.
                uint iCharCodeSetId = this.CharCodeSetId;
                switch (iCharCodeSetId)
                {
                    // UTF-8
                    case PDUTool.CodeSetId.UTF_8:
                        retVal = m_oUTF8Encoding.GetString(cByte, 0, cByte.Length - 1);
                        break;
                    default:
                        retVal = m_oASCIIEncoding.GetString(cByte, 0, cByte.Length - 1);
                        break;
                }
            }

            return retVal;
        }

        // read() methoden aus CORBA/InputStream
        #region read wstring
        public override string read_wstring()
        {
            string retVal = "";
            // What the length counts depends on the version: wchars including the terminator
            // before GIOP 1.2, bytes from 1.2 on. Length 0 returns the empty string and skips the
            // code set checks.
            int nDataLen = (int) read_ulong();
            if (nDataLen > 0)
            {
                uint iWcharCodeSetId = this.WcharCodeSetId;
                switch (iWcharCodeSetId)
                {
                    case 0x000:
                        throw new BAD_PARAM("Bad code set", 5, CompletionStatus.COMPLETED_NO);
                    // UTF-8
                    case PDUTool.CodeSetId.UTF_8:
                        if (this.GiopMinorVersion < 2)
                        {
                            throw new MARSHAL("wstring: UTF-8 is not supported for GIOP-Minor 1." + this.GiopMinorVersion, 5, CompletionStatus.COMPLETED_NO);
                        }
                        // All the bytes are decoded; in this form there is no terminator to drop.
                        retVal = m_oUTF8Encoding.GetString(m_oBuffer.read(nDataLen), 0, nDataLen);
                        break;
                    // UTF-16
                    case PDUTool.CodeSetId.UTF_16:
                        if (this.GiopMinorVersion < 2)
                        {
                            // the length counts the terminating null wchar too
                            for (int nIndex = 0; nIndex < nDataLen - 1; nIndex++)
                            {
                                // Example: length 3 reads two ushorts into the result, then the
                                // third, the terminator, is read and discarded.
                                retVal = retVal + (char) read_ushort();
                            }
                            read_ushort();
                        }
                        else
                        {
                            // Same mark rules as read_wchar, applied to the whole byte run.
                            byte[] wcharByte = m_oBuffer.read(nDataLen);
                            if (wcharByte[0] == m_oUnicodeEncoding.GetPreamble()[0]
                                && wcharByte[1] == m_oUnicodeEncoding.GetPreamble()[1])
                            {
                                retVal = m_oUnicodeEncoding.GetString(wcharByte, 2, wcharByte.Length - 2);
                            }
                            else if (wcharByte[0] == m_oBigEndianUnicodeEncoding.GetPreamble()[0]
                                     && wcharByte[1] == m_oBigEndianUnicodeEncoding.GetPreamble()[1])
                            {
                                retVal = m_oBigEndianUnicodeEncoding.GetString(wcharByte, 2, wcharByte.Length - 2);
                            }
                            else
                            {
                                retVal = m_oBigEndianUnicodeEncoding.GetString(wcharByte, 0, wcharByte.Length);
                            }
                        }
                        break;
                    default:
                        throw new DATA_CONVERSION();
                }
            }
            return retVal;
        }
        #endregion

        #region read_fixed
        public override decimal read_fixed()
        {
            throw new NO_IMPLEMENT();
        }

        /// <summary>
        /// Decodes packed decimal: two digits per octet, high nibble first, and the low nibble of
        /// the last octet is the sign, 0xD negative and 0xC positive; scale counts digits after the
        /// point. Example: octets 12 3C with scale 1 give digits 123 and the value 12.3; with 3D as
        /// the last octet it is -12.3.
        /// </summary>
        public decimal read_fixed(int scale)
        {
            StringBuilder digits = new StringBuilder();

            int v = read_octet() & 0xff;

            int digit = v & 0xF;
            // The loop ends only on a sign nibble; with an even digit count the first high nibble
            // is a padding zero, which becomes a leading zero that decimal.Parse ignores.
            while (true)
            {
                digit = ((v & 0xF0) >> 4);
                digits.Append(digit);

                digit = (v & 0xF);
                if (digit == 0xC || digit == 0xD)
                    break;

                digits.Append(digit);

                v = (read_octet() & 0xff);
            }

            // The point goes scale places from the right end of the digit string.
            if (scale > 0)
                digits.Insert(digits.Length-scale, ".");

            decimal retVal = decimal.Parse(digits.ToString());

            // digit still holds the sign nibble that ended the loop.
            if (digit == 0xD)
                return -retVal; // negative

            return retVal;
        }
        #endregion

        public override Dralevik.CORBA.Object read_Object()
        {
            // An IOR without profiles is the nil reference and comes back as null.
            IOR iorTmp = IORHelper.read(this);

            if (iorTmp.profiles == null || iorTmp.profiles.Length == 0)
            {
                return null;
            }

            ObjRefHdl hdlRef = new ObjRefHdl(iorTmp, m_oORB);
            if (hdlRef == null)
            {
                return null;
            }

            // ckeck: if ObjRefHdl is a internal Object!
            if (hdlRef.Host == "localhost" && hdlRef.Port == 0 && (BitConverter.ToString(hdlRef.ObjectKey)).IndexOf("-MC-") < 0)
            {
                //was programm internal decdecoed string
                string sObjRef = "";
                // For a localhost reference on port 0 the object key bytes are turned into a
                // string, one char per byte, and the ORB resolves it through getInternalObjImpl
                // instead of building a proxy.
                for (int i = 0; i < hdlRef.ObjectKey.Length; i++)
                {
                    sObjRef += Convert.ToChar(hdlRef.ObjectKey[i]);
                }

                return this.ORB.getInternalObjImpl(sObjRef);
            }
            else
            {
                // Otherwise a proxy is built: the ObjectReference and the ObjectBaseImpl are
                // linked both ways, each set as the other's reference or delegate, before the
                // reference is returned.
                ObjectBaseImpl objImpl = new ObjectBaseImpl();
                ObjectReference objRef = new ObjectReference(m_oORB, hdlRef);

                objImpl.object_reference(objRef);
                objRef._set_delegate(objImpl);

                return objRef;
            }
        }

        // m_oRecursiveRepId maps the position of a TypeCode's kind to its repository id while the
        // TypeCode is being read, and to the finished TypeCode afterwards (target of indirections)
        public override TypeCode read_TypeCode()
        {
            // Aligning before taking AbsPos makes l_iKindPos the exact position of the kind long,
            // which is what an indirection offset later points at.
            m_oBuffer.alignRd(4);
            int l_iKindPos = AbsPos;
            int l_iKind = read_long();
            TCKind l_oKind = (TCKind) l_iKind;
            TypeCode l_oTc;
            TypeCode l_oContent;
            string l_strId = null;
            string l_strName;
            uint l_i;

            if (l_iKind == -1)
            {
                // indirection: the offset counts from its own position to the kind of the TypeCode meant
                int l_iOffsetPos = AbsPos;
                // Example: an offset long at AbsPos 100 holding -40 refers to the TypeCode whose
                // kind sits at 60. A string entry means that TypeCode is still open further up
                // this call chain, so a placeholder carrying its repository id is returned.
                object l_oEntry = m_oRecursiveRepId[l_iOffsetPos + read_long()];
                if (l_oEntry == null)
                {
                    throw new MARSHAL("Invalid TypeCode indirection");
                }
                if (l_oEntry is TypeCode)
                {
                    // a repeated TypeCode
                    return (TypeCode) l_oEntry;
                }
                // a recursive TypeCode, still being read
                return m_oORB.create_recursive_tc((string) l_oEntry);
            }

            switch (l_oKind)
            {
                case TCKind.tk_null:
                case TCKind.tk_void:
                case TCKind.tk_short:
                case TCKind.tk_long:
                case TCKind.tk_ushort:
                case TCKind.tk_ulong:
                case TCKind.tk_float:
                case TCKind.tk_double:
                case TCKind.tk_boolean:
                case TCKind.tk_char:
                case TCKind.tk_octet:
                case TCKind.tk_any:
                case TCKind.tk_TypeCode:
                case TCKind.tk_Principal:
                case TCKind.tk_longlong:
                case TCKind.tk_ulonglong:
                case TCKind.tk_longdouble:
                case TCKind.tk_wchar:
                    // Only the kind is on the wire for these, so no parameters are read.
                    l_oTc = m_oORB.get_primitive_tc(l_oKind);
                    break;

                case TCKind.tk_string:
                    // The bound follows the kind directly, outside any encapsulation; 0 means
                    // unbounded.
                    l_oTc = m_oORB.create_string_tc((int) read_ulong());
                    break;

                case TCKind.tk_wstring:
                    l_oTc = m_oORB.create_wstring_tc((int) read_ulong());
                    break;

                case TCKind.tk_fixed:
                    // C# evaluates arguments left to right, so the digit count (ushort) is read
                    // before the scale (short), matching their wire order.
                    l_oTc = m_oORB.create_fixed_tc(read_ushort(), read_short());
                    break;

                case TCKind.tk_objref:
                case TCKind.tk_abstract_interface:
                    // Complex kinds keep their parameters in an encapsulation, opened here and
                    // closed before the TypeCode is built so that the outer cursor lands after it.
                    StartEncapsulation();
                    l_strId = read_string();
                    l_strName = read_string();
                    EndEncapsulation();
                    if (l_oKind == TCKind.tk_objref)
                    {
                        l_oTc = m_oORB.create_interface_tc(l_strId, l_strName);
                    }
                    else
                    {
                        l_oTc = m_oORB.create_abstract_interface_tc(l_strId, l_strName);
                    }
                    break;

                case TCKind.tk_struct:
                case TCKind.tk_except:
                    StartEncapsulation();
                    l_strId = read_string();
                    l_strName = read_string();
                    // The id is registered at the kind position before the members are read, so a
                    // member that refers back to this struct or exception by indirection finds it
                    // and gets a recursive placeholder.
                    m_oRecursiveRepId[l_iKindPos] = l_strId;
                    StructMember[] l_arStructMembers = new StructMember[read_ulong()];
                    for (l_i = 0; l_i < l_arStructMembers.Length; l_i++)
                    {
                        // Left-to-right argument evaluation fixes the wire order: member name,
                        // then member type.
                        l_arStructMembers[l_i] = new StructMember(read_string(), read_TypeCode(), null);
                    }
                    EndEncapsulation();
                    if (l_oKind == TCKind.tk_struct)
                    {
                        l_oTc = m_oORB.create_struct_tc(l_strId, l_strName, l_arStructMembers);
                    }
                    else
                    {
                        l_oTc = m_oORB.create_exception_tc(l_strId, l_strName, l_arStructMembers);
                    }
                    break;

                case TCKind.tk_union:
                    StartEncapsulation();
                    l_strId = read_string();
                    l_strName = read_string();
                    m_oRecursiveRepId[l_iKindPos] = l_strId;
                    TypeCode l_oDiscriminator = read_TypeCode();
                    // Labels are read with the discriminator's underlying type, so aliases are
                    // stripped first.
                    TypeCode l_oLabelType = l_oDiscriminator;
                    while (l_oLabelType.kind() == TCKind.tk_alias)
                    {
                        l_oLabelType = l_oLabelType.content_type();
                    }
                    // Index of the default member, or -1 when there is none.
                    int l_iDefaultIndex = read_long();
                    UnionMember[] l_arUnionMembers = new UnionMember[read_ulong()];
                    for (l_i = 0; l_i < l_arUnionMembers.Length; l_i++)
                    {
                        // every label is a value of the discriminator type, the default one too
                        Any l_oLabel = m_oORB.create_any();
                        l_oLabel.read_value(this, l_oLabelType);
                        if (l_i == l_iDefaultIndex)
                        {
                            // the default label of a TypeCode is the octet 0
                            l_oLabel.insert_octet(0);
                        }
                        // Per member the wire order is label, name, type; the label was read just
                        // above, and the constructor arguments read the name before the type.
                        l_arUnionMembers[l_i] = new UnionMember(read_string(), l_oLabel, read_TypeCode(), null);
                    }
                    EndEncapsulation();
                    l_oTc = m_oORB.create_union_tc(l_strId, l_strName, l_oDiscriminator, l_arUnionMembers);
                    break;

                case TCKind.tk_enum:
                    StartEncapsulation();
                    l_strId = read_string();
                    l_strName = read_string();
                    // No registration before the members here: enum members are plain names and
                    // cannot refer back. The finished TypeCode is still registered after the
                    // switch.
                    string[] l_arEnumMembers = new string[read_ulong()];
                    for (l_i = 0; l_i < l_arEnumMembers.Length; l_i++)
                    {
                        l_arEnumMembers[l_i] = read_string();
                    }
                    EndEncapsulation();
                    l_oTc = m_oORB.create_enum_tc(l_strId, l_strName, l_arEnumMembers);
                    break;

                case TCKind.tk_sequence:
                case TCKind.tk_array:
                    StartEncapsulation();
                    // The element type comes first in the encapsulation, then the bound or array
                    // length.
                    l_oContent = read_TypeCode();
                    int l_iLength = (int) read_ulong();
                    EndEncapsulation();
                    if (l_oKind == TCKind.tk_sequence)
                    {
                        l_oTc = m_oORB.create_sequence_tc(l_iLength, l_oContent);
                    }
                    else
                    {
                        l_oTc = m_oORB.create_array_tc(l_iLength, l_oContent);
                    }
                    break;

                case TCKind.tk_alias:
                case TCKind.tk_value_box:
                    StartEncapsulation();
                    l_strId = read_string();
                    l_strName = read_string();
                    // Registered before the content type so content that refers back to this alias
                    // or value box resolves to a placeholder.
                    m_oRecursiveRepId[l_iKindPos] = l_strId;
                    l_oContent = read_TypeCode();
                    EndEncapsulation();
                    if (l_oKind == TCKind.tk_alias)
                    {
                        l_oTc = m_oORB.create_alias_tc(l_strId, l_strName, l_oContent);
                    }
                    else
                    {
                        l_oTc = m_oORB.create_value_box_tc(l_strId, l_strName, l_oContent);
                    }
                    break;

                case TCKind.tk_value:
                    StartEncapsulation();
                    l_strId = read_string();
                    l_strName = read_string();
                    m_oRecursiveRepId[l_iKindPos] = l_strId;
                    // The value modifier precedes the concrete base; each member then carries
                    // name, type and a visibility short, read in that order.
                    short l_sModifier = read_short();
                    TypeCode l_oConcreteBase = read_TypeCode();
                    ValueMember[] l_arValueMembers = new ValueMember[read_ulong()];
                    for (l_i = 0; l_i < l_arValueMembers.Length; l_i++)
                    {
                        string l_strMemberName = read_string();
                        TypeCode l_oMemberType = read_TypeCode();
                        l_arValueMembers[l_i] = new ValueMember(l_strMemberName, "", l_strId, "", l_oMemberType, null, read_short());
                    }
                    EndEncapsulation();
                    // a concrete base of kind tk_null means: none
                    l_oTc = m_oORB.create_value_tc(l_strId, l_strName, l_sModifier, l_oConcreteBase, l_arValueMembers);
                    break;

                default:
                    // Kinds outside the cases above, including any unknown number, end the read
                    // with MARSHAL.
                    throw new MARSHAL("Cannot handle TypeCode with kind: " + l_iKind);
            }

            // a later indirection to this position is a repeated TypeCode
            m_oRecursiveRepId[l_iKindPos] = l_oTc;
            // Kinds with no repository id, such as primitives, strings and sequences, do not enter
            // the id table.
            if (l_strId != null)
            {
                // for the values of recursive TypeCodes (read_AnyValue)
                m_oRecursiveTCMap[l_strId] = l_oTc;
            }
            return l_oTc;
        }

        #region read __array methods

        // allgemeine CORBA Methoden  siehe. OMG IDL to C++ March 1999, Table 1-18 und 1-19.
        // read_methoden. siehe aus IDL Spezifikation
        // byte
        //,octet, char, boolean

        public override void read_boolean_array(bool[] a_seq, int offset,
            int length)
        {
            // Fills a_seq from index offset through offset+length-1, each element read by the
            // matching scalar reader so alignment and byte order apply per element; length 0 reads
            // nothing. The other array readers below work the same way.
            for (int i = offset; i < offset + length; i++)
            {
                a_seq[i] = read_boolean();
            }
        }

        public override void read_char_array(char[] a_seq, int offset,
            int length)
        {
            for (int i = offset; i < offset + length; i++)
            {
                a_seq[i] = read_char();
            }
        }

        public override void read_wchar_array(char[] a_seq, int offset,
            int length)
        {
            for (int i = offset; i < offset + length; i++)
            {
                a_seq[i] = read_wchar();
            }
        }

        public override void read_octet_array(byte[] a_seq, int offset,
            int length)
        {
            for (int i = offset; i < offset + length; i++)
            {
                a_seq[i] = read_octet();
            }
        }

        // Methoden mit EndianWert
        public override void read_short_array(short[] a_seq, int offset,
            int length)
        {
            // Each short is aligned on its own, so only the first can be preceded by padding; the
            // rest are already aligned.
            for (int i = offset; i < offset + length; i++)
            {
                a_seq[i] = read_short();
            }
        }

        public override void read_ushort_array(ushort[] a_seq, int offset,
            int length)
        {
            for (int i = offset; i < offset + length; i++)
            {
                a_seq[i] = read_ushort();
            }
        }

        public override void read_long_array(int[] a_seq, int offset,
            int length)
        {
            for (int i = offset; i < offset + length; i++)
            {
                a_seq[i] = read_long();
            }
        }

        public override void read_ulong_array(uint[] a_seq, int offset,
            int length)
        {
            for (int i = offset; i < offset + length; i++)
            {
                a_seq[i] = read_ulong();
            }
        }

        public override void read_longlong_array(long[] a_seq, int offset,
            int length)
        {
            for (int i = offset; i < offset + length; i++)
            {
                a_seq[i] = read_longlong();
            }
        }

        public override void read_ulonglong_array(ulong[] a_seq, int offset,
            int length)
        {
            for (int i = offset; i < offset + length; i++)
            {
                a_seq[i] = read_ulonglong();
            }
        }

        public override void read_float_array(float[] a_seq, int offset,
            int length)
        {
            for (int i = offset; i < offset + length; i++)
            {
                a_seq[i] = read_float();
            }
        }

        public override void read_double_array(double[] a_seq, int offset,
            int length)
        {
            for (int i = offset; i < offset + length; i++)
            {
                a_seq[i] = read_double();
            }
        }

        #endregion  read __array methods

        #region read any
        public override Any read_any()
        {
            AnyImpl any = new AnyImpl(m_oORB);

            // an any inside a value keeps the recursive TypeCodes of the value for its later members
            Hashtable l_oRecursiveTCMap = m_oRecursiveTCMap;
            // Clearing the position table means indirections inside this any's TypeCode can only
            // reach TypeCodes read from here on.
            m_oRecursiveRepId.Clear();
            m_oRecursiveTCMap = new Hashtable();

            // The TypeCode comes first on the wire, then the value it describes.
            TypeCode tc = read_TypeCode();

            any.read_value(this, tc);
            m_oRecursiveTCMap = l_oRecursiveTCMap;
            return any;
        }

        /// <summary>
        /// Copies a union value: reads the discriminator of the unaliased type, writes it to
        /// oostream, then picks the first member whose label equals it, passing over the default
        /// member. Example: labels 1 and 2 plus a default at index 2; discriminator 2 selects
        /// member 1, discriminator 7 the default member 2. With no match and no default only the
        /// discriminator is copied.
        /// </summary>
        private void read_Any_value_case_union(TypeCode tc, CDRCodecOutStream oostream)
        {
            try
            {
                // Read discriminator type
                TypeCode td = tc.discriminator_type();
                while (td.kind() == TCKind.tk_alias)
                    td = td.content_type();

                int default_index = tc.default_index();
                int selectedMemberIndex = -1;

                // Read discriminator, check if discriminator is member of union. Otherwise default is selected.
                switch (td.kind())
                {
                    case TCKind.tk_short:
                        {
                            short l = read_short();
                            oostream.write_short(l);
                            for (uint i = 0; i < tc.member_count(); i++)
                            {
                                if ((int)i != default_index && l == tc.member_label(i).extract_short())
                                {
                                    selectedMemberIndex = (int) i;
                                    break;
                                }
                            }
                            break;
                        }
                    case TCKind.tk_long:
                        {
                            int l = read_long();
                            oostream.write_long(l);
                            for (uint i = 0; i < tc.member_count(); i++)
                            {
                                if ((int)i != default_index && l == tc.member_label(i).extract_long())
                                {
                                    selectedMemberIndex = (int) i;
                                    break;
                                }
                            }
                            break;
                        }
                    case TCKind.tk_ushort:
                        {
                            ushort s = read_ushort();
                            oostream.write_ushort(s);
                            for (uint i = 0; i < tc.member_count(); i++)
                            {
                                if ((int)i != default_index && s == tc.member_label(i).extract_ushort())
                                {
                                    selectedMemberIndex = (int) i;
                                    break;
                                }
                            }
                            break;

                        }
                    case TCKind.tk_ulong:
                        {
                            uint l = read_ulong();
                            oostream.write_ulong(l);
                            for (uint i = 0; i < tc.member_count(); i++)
                            {
                                if ((int)i != default_index && l == tc.member_label(i).extract_ulong())
                                {
                                    selectedMemberIndex = (int) i;
                                    break;
                                }
                            }
                            break;
                        }
                    case TCKind.tk_longlong:
                        {
                            long l = read_longlong();
                            oostream.write_longlong(l);
                            for (uint i = 0; i < tc.member_count(); i++)
                            {
                                if ((int)i != default_index && l == tc.member_label(i).extract_longlong())
                                {
                                    selectedMemberIndex = (int) i;
                                    break;
                                }
                            }
                            break;
                        }
                    case TCKind.tk_ulonglong:
                        {
                            ulong l = read_ulonglong();
                            oostream.write_ulonglong(l);
                            for (uint i = 0; i < tc.member_count(); i++)
                            {
                                if ((int)i != default_index && l == tc.member_label(i).extract_ulonglong())
                                {
                                    selectedMemberIndex = (int) i;
                                    break;
                                }
                            }
                            break;
                        }
                    case TCKind.tk_char:
                        {
                            char l = read_char();
                            oostream.write_char(l);
                            for (uint i = 0; i < tc.member_count(); i++)
                            {
                                if ((int)i != default_index && l == tc.member_label(i).extract_char())
                                {
                                    selectedMemberIndex = (int) i;
                                    break;
                                }
                            }
                            break;
                        }
                    case TCKind.tk_boolean:
                        {
                            bool l = read_boolean();
                            oostream.write_boolean(l);
                            for (uint i = 0; i < tc.member_count(); i++)
                            {
                                if ((int)i != default_index && l == tc.member_label(i).extract_boolean())
                                {
                                    selectedMemberIndex = (int) i;
                                    break;
                                }
                            }
                            break;
                        }
                    case TCKind.tk_enum:
                        {
                            int l = read_long();
                            oostream.write_long(l);
                            for (uint i = 0; i < tc.member_count(); i++)
                            {
                                if ((int)i != default_index)
                                {
                                    // Enum labels are read back as their ordinal long from the
                                    // label any's own input stream.
                                    int li = tc.member_label(i).create_input_stream().read_long();
                                    if (l == li)
                                    {
                                        selectedMemberIndex = (int) i;
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    default:
                        // Only integer, char, boolean and enum discriminators are handled;
                        // anything else raises MARSHAL.
                        throw new MARSHAL("Invalid union discriminator type: " + td);
                }

                // Read the union value of
                if (selectedMemberIndex != -1)
                {
                    read_AnyValue(tc.member_type((uint) selectedMemberIndex), oostream);
                }
                // Union value of default case
                else if (default_index != -1)
                {
                    read_AnyValue(tc.member_type((uint) default_index), oostream);
                }
            }
            catch (Dralevik.CORBA.TypeCodePackage.BadKind)
            {
            }
            catch (Dralevik.CORBA.TypeCodePackage.Bounds)
            {
            }
        }

        /// <summary>
        /// Copies one value of type tc from this stream to a_outStream piece by piece, reading each
        /// part and writing it at once, so the out stream receives the same sequence of items in
        /// the same order.
        /// </summary>
        public void read_AnyValue(TypeCode tc, CDRCodecOutStream a_outStream)
        {
            if (((TypeCodeImpl)tc).is_recursive())
            {
                // A recursive placeholder is looked up by repository id in the table read_TypeCode
                // filled; an id not found there raises MARSHAL.
                TypeCode tcRec = (TypeCode) m_oRecursiveTCMap[tc.id()];
                if (tcRec == null)
                {
                    throw new MARSHAL("Recursive TypeCode not found for " + tc.id());
                }
                else
                {
                    read_AnyValue(tcRec, a_outStream);
                }
            }

            switch (tc.kind())
            {
                case TCKind.tk_boolean:
                    a_outStream.write_boolean(read_boolean());
                    break;

                case TCKind.tk_char:
                    a_outStream.write_char(read_char());
                    break;

                case TCKind.tk_wchar:
                    a_outStream.write_wchar(read_wchar());
                    break;

                case TCKind.tk_octet:
                    a_outStream.write_octet(read_octet());
                    break;

                case TCKind.tk_ushort:
                    a_outStream.write_ushort(read_ushort());
                    break;

                case TCKind.tk_short:
                    a_outStream.write_short(read_short());
                    break;

                case TCKind.tk_long:
                    a_outStream.write_long(read_long());
                    break;

                case TCKind.tk_ulong:
                    a_outStream.write_ulong(read_ulong());
                    break;

                case TCKind.tk_float:
                    a_outStream.write_float(read_float());
                    break;

                case TCKind.tk_double:
                    a_outStream.write_double(read_double());
                    break;

                case TCKind.tk_longlong:
                    a_outStream.write_longlong(read_longlong());
                    break;

                case TCKind.tk_ulonglong:
                    a_outStream.write_ulonglong(read_ulonglong());
                    break;

                case TCKind.tk_any:
                    a_outStream.write_any(read_any());
                    break;

                case TCKind.tk_TypeCode:
                    a_outStream.write_TypeCode(read_TypeCode());
                    break;

                case TCKind.tk_objref:
                    a_outStream.write_Object(read_Object());
                    break;

                case TCKind.tk_string:
                    a_outStream.write_string(read_string());
                    break;

                case TCKind.tk_wstring:
                    a_outStream.write_wstring(read_wstring());
                    break;

                case TCKind.tk_null:
                case TCKind.tk_void:
                    break;

                case TCKind.tk_array:
                {
                    // Arrays keep their length in the TypeCode, so no count is read or written.
                    try
                    {
                        TypeCode cont = tc.content_type();
                        uint len = tc.length();
                        for (uint i = 0; i < len; i++)
                        {
                            read_AnyValue(cont, a_outStream);
                        }
                    }
                    catch (Dralevik.CORBA.TypeCodePackage.BadKind)
                    {
                        //cannot happen
                    }
                }
                    break;

                case TCKind.tk_sequence:
                    try
                    {
                        // Sequences carry their element count first; it is copied as is, then that
                        // many elements.
                        int len = read_long();
                        a_outStream.write_long(len);
                        for (int i = 0; i < len; i++)
                        {
                            read_AnyValue(tc.content_type(), a_outStream);
                        }
                    }
                    catch (Dralevik.CORBA.TypeCodePackage.BadKind)
                    {
                        //cannot happen
                    }
                    break;

                case TCKind.tk_except:
                    // An exception value starts with its repository id string, copied before the
                    // members.
                    a_outStream.write_string(read_string());
                    try
                    {
                        for (uint i = 0; i < tc.member_count(); i++)
                        {
                            read_AnyValue(tc.member_type(i), a_outStream);
                        }
                    }
                    catch (Dralevik.CORBA.TypeCodePackage.BadKind)
                    {
                        //cannot happen
                    }
                    catch (Dralevik.CORBA.TypeCodePackage.Bounds)
                    {
                        //cannot happen
                    }
                    break;

                case TCKind.tk_struct:
                    try
                    {
                        // Members follow one another in TypeCode order with nothing in between.
                        for (uint i = 0; i < tc.member_count(); i++)
                        {
                            read_AnyValue(tc.member_type(i), a_outStream);
                        }
                    }
                    catch (Dralevik.CORBA.TypeCodePackage.BadKind)
                    {
                        //cannot happen
                    }
                    catch (Dralevik.CORBA.TypeCodePackage.Bounds)
                    {
                        //cannot happen
                    }
                    break;

                case TCKind.tk_enum:
                    // An enum travels as its ordinal long.
                    a_outStream.write_long(read_long());
                    break;

                case TCKind.tk_alias:
                    try
                    {
                        // The out stream is handed the content type and this stream and does the
                        // copying itself.
                        a_outStream.write_AnyValue(tc.content_type(), this);
                    }
                    catch (BAD_TYPECODE)
                    {
                        //cannot happen
                    }
                    break;

                case TCKind.tk_union:
                    read_Any_value_case_union(tc, a_outStream);
                    break;

                case TCKind.tk_value:
                    // Values are read whole through read_value with no expected id and written
                    // back with none.
                    a_outStream.write_value(read_value((string) null), (string) null);
                    break;

                case TCKind.tk_value_box:
                    // The boxed value helper comes from the ORB by the TypeCode's id and serves
                    // both the read and the write.
                    Dralevik.CORBA.portable.BoxedValueHelper oHelper = m_oORB.retrieve_boxed_value_helper(tc.id());
                    a_outStream.write_value(read_value(oHelper), oHelper);
                    break;

                case TCKind.tk_abstract_interface:
                    // A boolean tells which form follows, true an object reference and false a
                    // value; it is copied first.
                    bool isObjRef = read_boolean();
                    a_outStream.write_boolean(isObjRef);
                    if (isObjRef)
                    {
                        a_outStream.write_Object(read_Object());
                    }
                    else
                    {
                        a_outStream.write_value(read_value((string) null), (string) null);
                    }
                    break;

                default:
                    // Kinds without a case here, such as fixed or long double, stop the copy with
                    // an ApplicationException.
                    throw new System.ApplicationException("Cannot handle TypeCode with kind " + tc.kind());
            }
        }
        #endregion

        public static string CodeSetToString(uint a_iValue)
        {
            // Turns a code set id into a label for debug output; ids other than the three named
            // become Unknown: followed by the decimal number.
            string retValue;
            switch (a_iValue)
            {
                // ISO 8859-1
                case PDUTool.CodeSetId.ISO8859_1:
                    retValue = "ISO-8859-1";
                    break;
                case PDUTool.CodeSetId.UTF_16:
                    retValue = "UTF-16";
                    break;
                case PDUTool.CodeSetId.UTF_8:
                    retValue = "UTF-8";
                    break;
                default:
                    retValue = "Unknown:" + a_iValue;
                    break;
            }
            return retValue;
        }

        private string extractCodeSetContext(ORBImpl a_oOrb, byte[] component_data)
        {
            // Context data is an encapsulation with its own byte-order octet, so a fresh stream is
            // built over it; the decoded context is kept in m_oCodeSetContext and a one-line
            // description returned.
            CDRCodecInStream oContextStream = new CDRCodecInStream(a_oOrb, component_data);
            m_oCodeSetContext = CodeSetContextHelper.read(oContextStream);
            string retString = "\tCodeSet  CHAR=" + CodeSetToString(m_oCodeSetContext.char_data);
            retString += ",  WCHAR=" + CodeSetToString(m_oCodeSetContext.wchar_data);
            return retString;
        }

        private string extractExceptionDetailMessage(ORBImpl a_oOrb, byte[] component_data)
        {
            // A child of this stream, so the wstring is decoded with this stream's GIOP version
            // and wide code set.
            CDRCodecInStream oContextStream = new CDRCodecInStream(this, component_data);
            m_strExceptionDetailMessage = oContextStream.read_wstring();
            return "\tExceptionDetailMessage:\n\t" + m_strExceptionDetailMessage;
        }

        
        #region read_value() methode aus CORBA/InputStream
        public override object read_value()
        {
            // Reads with no expected ids and no helper, so the type comes from the stream alone; a
            // MappedValue is unwrapped to its Mapped_Data.
            object retVal = read_value((string[]) null,
                (Dralevik.CORBA.portable.BoxedValueHelper) null);
            if (retVal is Dralevik.CORBA.portable.MappedValue)
            {
                return ((Dralevik.CORBA.portable.MappedValue) retVal).Mapped_Data;
            }
            else
            {
                return retVal;
            }
        }

        public override object read_value(string rep_id)
        {
            // A single id becomes a one-element list used only when the stream names no id; null
            // means no hint.
            string[] rep_ids = null;
            if (rep_id != null)
            {
                rep_ids = new string[] {rep_id};
            }
            return read_value(rep_ids, null);
        }

        public override object read_value(
            Dralevik.CORBA.portable.BoxedValueHelper factory)
        {
            return read_value((string[]) null, factory);
        }

        public override object read_value(object a_oValue)
        {
            // Called back by a ValueFactory with a fresh instance. Registering it at m_iValuePos
            // before unmarshalling lets members that point back to this value by indirection get
            // the same object.
            m_oValueMap[m_iValuePos] = a_oValue;
            if (a_oValue is Dralevik.CORBA.portable.CustomValue)
            {
                // Custom values unmarshal themselves through a DataInputStream view over this
                // stream.
                Dralevik.CORBA.DataInputStream istream = new DataInputStreamImpl(this);
                ((CustomValue)a_oValue).unmarshal(istream);
                return a_oValue;
            }
            else if (a_oValue is Dralevik.CORBA.portable.StreamableValue)
            {
                ((Dralevik.CORBA.portable.StreamableValue)a_oValue)._read(this);
                return a_oValue;
            }
            else
            {
                throw new MARSHAL("Value not instance of StreamableValue");
            }
        }

        public override object read_abstract_interface()
        {
            // The leading boolean is false for a value and true for an object reference.
            if (!read_boolean())
            {
                return read_value();
            }
            return read_Object();
        }

        public override object read_abstract_interface(object clz)
        {
            if (!read_boolean())
            {
                return read_value();
            }
            return read_Object(clz);
        }

        #endregion

        #region help methodes of read_value methode
        /// <summary>
        /// Value tags: 0 is null, 0xFFFFFFFF an indirection, and 0x7FFFFF00 upward a value header
        /// whose low bits say what follows, 1 a codebase, 2 one repository id, 6 an id list, 8 a
        /// chunked body. Any other tag raises MARSHAL.
        /// </summary>
        private object read_value(string[] rep_ids,
            Dralevik.CORBA.portable.BoxedValueHelper boxed_value_helper)
        {
            object retVal = null;
            this.m_oBuffer.alignRd(4);
            this.m_oBuffer.CheckChunking();

            // The tag's own position is the key under which the value is stored for later
            // indirections.
            int value_pos = m_oBuffer.ReadCursorPos;
            uint value_tag = (uint) this.read_long();
            if (value_tag == 0)
            {
                return null;
            }
            else
            {
                if (value_tag == 0xFFFFFFFF)
                {
                    retVal = read_value_indirection();
                }
                else if (value_tag >= 0x7FFFFF00)
                {
                    // Example: tag 0x7FFFFF02 carries one id and no codebase; 0x7FFFFF0E is a
                    // chunked value with an id list.
                    string[] rid = this.read_rep_ids((int) value_tag);

                    if (rid == null)
                    {
                        // Ids from the stream win; the caller's ids are only a fallback.
                        rid = rep_ids;
                    }

                    ValueFactory vf = null;
                    if ((value_tag & 8) == 8)
                    {
                        // Chunking starts before the body and, on each path below that reads a
                        // body, ends after it.
                        this.m_oBuffer.StartChunking();
                    }
                    if (boxed_value_helper != null)
                    {
                        // Only the first id is checked against the helper's id.
                        if (rid != null && rid[0] != boxed_value_helper.get_id())
                        {
                            throw new MARSHAL("Mismatch between factory id '" + boxed_value_helper.get_id() +
                                              "' and steam id '" + rid[0]);
                        }
                        retVal = boxed_value_helper.read_value(this);
                        this.m_oValueMap[value_pos] = retVal;
                        if ((value_tag & 8) == 8)
                        {
                            this.m_oBuffer.EndChunkedValue();
                        }
                    }
                    else if (rid != null)
                    {
                        // Factories are tried first, then boxed value helpers, each over the ids
                        // in order with the first hit winning; when neither is found, MARSHAL
                        // lists the ids separated by commas.
                        vf = lookup_value_factory(rid);
                        if (vf == null)
                        {
                            boxed_value_helper = retrieve_boxed_value_helper(rid);
                            if (boxed_value_helper != null)
                            {
                                retVal = boxed_value_helper.read_value(this);
                                this.m_oValueMap[value_pos] = retVal;
                                if ((value_tag & 8) == 8)
                                {
                                    this.m_oBuffer.EndChunkedValue();
                                }
                            }
                            else
                            {
                                string exceptionText = "";
                                for (int i = 0; i < rid.Length; i++)
                                {
                                    exceptionText += rid[i];
                                    if (i < rid.Length - 1)
                                    {
                                        exceptionText += ",";
                                    }
                                }
                                throw new MARSHAL(
                                    "No value factory found for any of the repository ids " +
                                    exceptionText);
                            }
                        }
                    }

                    if (vf != null)
                    {
                        // The factory reads through read_value(object), which picks up this
                        // position.
                        this.m_iValuePos = value_pos;
                        retVal = vf.read_value(this);
                        if ((value_tag & 8) == 8)
                        {
                            this.m_oBuffer.EndChunkedValue();
                        }
                    }
                }
                else
                {
                    throw new MARSHAL("Unknown value tag: " + value_tag);
                }
            }
            return retVal;
        }

        private object read_value_indirection()
        {
            m_oBuffer.alignRd(4);
            int savedPos = m_oBuffer.ReadCursorPos;
            // The offset counts from the position of the offset long itself. Example: an offset at
            // 200 holding -64 returns the value whose tag was at 136. A position with no stored
            // value yields null.
            int offset = this.read_long();
            savedPos = savedPos + offset;
            return m_oValueMap[savedPos];
        }

        private string[] read_rep_ids(int value_tag)
        {
            string code_base = null;
            // A flagged codebase comes before the ids on the wire, so it is read first.
            if ((value_tag & 1) == 1)
            {
                code_base = this.read_codebase();
            }

            string[] rids = null;
            // Both, RepIdList and RepId have Presence.
            //      Send a repository id list, always single inderectable
            if ((value_tag & 6) == 6)
            {
                // Bits 2 and 4 both set mean an id list, bit 2 alone a single id; with neither,
                // null tells the caller to fall back on its own ids.
                rids = this.read_rep_id_list();
            }
            //      Send a repository id, inderectable
            else if ((value_tag & 2) == 2)
            {
                rids = new string[1];
                rids[0] = this.read_rep_id();
            }

            return rids;
        }

        private string read_codebase()
        {
            // The first long is a peek: 0xFFFFFFFF means an indirection to a codebase read
            // earlier; otherwise the cursor goes back and the long is the length of a new string,
            // stored under its start position. Hashtable.Add throws if that position was stored
            // before.
            int pos = m_oBuffer.ReadCursorPos;
            uint value_tag = (uint) this.read_long();
            if (value_tag == 0xFFFFFFFF)
            {
                m_oBuffer.alignRd(4);
                int saved_pos = m_oBuffer.ReadCursorPos;
                int offset = this.read_long();
                saved_pos = saved_pos + offset;
                return (string) m_oCodeBaseMap[saved_pos];
            }
            else
            {
                m_oBuffer.ReadCursorPos = pos;
                string retVal = this.read_string();
                m_oCodeBaseMap.Add(pos, retVal);
                return retVal;
            }
        }

        private string[] read_rep_id_list()
        {
            // Same peek scheme: an indirection reuses a list read earlier; otherwise the cursor
            // steps back 4 bytes to the aligned count, then the count and that many ids are read,
            // each through read_rep_id so each may itself be an indirection.
            uint value_tag = (uint) this.read_long();
            if (value_tag == 0xFFFFFFFF)
            {
                m_oBuffer.alignRd(4);
                int saved_pos = m_oBuffer.ReadCursorPos;
                int offset = this.read_long();
                saved_pos = saved_pos + offset;
                return (string[]) this.m_oRepIdListMap[saved_pos];
            }
            else
            {
                this.m_oBuffer.ReadCursorPos -= 4;
                int pos = this.m_oBuffer.ReadCursorPos;
                uint length = this.read_ulong();
                string[] retVal = new string[length];
                for (int i = 0; i < length; i++)
                {
                    retVal[i] = this.read_rep_id();
                }
                this.m_oRepIdListMap.Add(pos, retVal);
                return retVal;
            }
        }

        private string read_rep_id()
        {
            // Same peek and step back; after stepping back the cursor sits on the already aligned
            // string length, and the id is stored under that position.
            uint value_tag = (uint) this.read_long();
            if (value_tag == 0xFFFFFFFF)
            {
                m_oBuffer.alignRd(4);
                int saved_pos = m_oBuffer.ReadCursorPos;
                int offset = this.read_long();
                saved_pos = saved_pos + offset;
                return (string) this.m_oRepIdMap[saved_pos];
            }
            else
            {
                this.m_oBuffer.ReadCursorPos = this.m_oBuffer.ReadCursorPos - 4;
                int pos = this.m_oBuffer.ReadCursorPos;
                string retVal = this.read_string();
                this.m_oRepIdMap.Add(pos, retVal);
                return retVal;
            }
        }

        private Dralevik.CORBA.portable.ValueFactory lookup_value_factory(string[] rep_ids)
        {
            // Returns the first factory found for the ids in order; null when none matches or the
            // list is empty.
            for (int i = 0; i < rep_ids.Length; i++)
            {
                ValueFactory fac = m_oORB.lookup_value_factory(rep_ids[i]);
                if (fac != null)
                {
                    return fac;
                }
            }
            return null;
        }

        private BoxedValueHelper retrieve_boxed_value_helper(string[] rep_ids)
        {
            // Same search as lookup_value_factory, for boxed value helpers.
            for (int i = 0; i < rep_ids.Length; i++)
            {
                Dralevik.CORBA.portable.BoxedValueHelper fac = m_oORB.retrieve_boxed_value_helper(rep_ids[i]);
                if (fac != null)
                {
                    return fac;
                }
            }
            return null;
        }
        #endregion
        // Ende read_value Methoden

        #region funktionnen from MsgContextImpl

        public uint getMsgId(Buffer oBuffer)
        {
            // Reads the request id of a reply-type message: the cursor skips the fixed GIOP
            // header, whose byte 7 is the message type, and the byte order comes from the buffer
            // through setBuffer.
            setBuffer(oBuffer);
            oBuffer.ReadCursorPos = PDUTool.GIOPHeaderLen;
            uint retVal = 0;

            // a LocateReply starts with its request id in every version
            if (oBuffer.getStream()[7] == (byte)MsgType_1_1.LocateReply)
                return this.read_ulong();
            // GIOP 1.0 and 1.1 reply headers put the service contexts before the request id, so
            // the whole header is read; from 1.2 on the request id comes first.
            switch (PDUTool.getGIOPMinor(oBuffer.getStream()))
            {
                case 0:
                    ReplyHeader_1_0 reply = ReplyHeader_1_0Helper.read(this);
                    retVal = reply.request_id;
                    break;
                case 1:
                    ReplyHeader_1_0 reply2 = ReplyHeader_1_1Helper.read(this);
                    retVal = reply2.request_id;
                    break;
                default:
                    retVal = this.read_ulong();
                    break;
            }

            return retVal;
        }

        public void extractContextInfos(ORBImpl a_oOrb, ServiceContext[] a_oContextList)
        {
            string info = "";
            System.Exception exception = null;
            int size = 0;
            if (a_oContextList != null)
            {
                size = a_oContextList.Length;
            }
            // Logs how many contexts arrived, 0 for a null list.
            m_oORB.Debug.WriteLine(10, "MsgContext",
                                  " Anzahl " + size);
            // Each context is named in the debug log; CodeSets, UnknownExceptionInfo and
            // ExceptionDetailMessage are also decoded.
            for (int i = 0; a_oContextList != null && i < a_oContextList.Length; i++)
            {
                ServiceContext ctx = a_oContextList[i];
                info = "";
                switch (ctx.context_id)
                {
                    case TransactionService.value:
                        info = "TransactionService";
                        break;
                    case CodeSets.value:
                        info = "CodeSets";
                        info += extractCodeSetContext(a_oOrb, a_oContextList[i].context_data);
                        break;
                    case ChainBypassCheck.value:
                        info = "ChainBypassCheck";
                        break;
                    case ChainBypassInfo.value:
                        info = "ChainBypassInfo";
                        break;
                    case LogicalThreadId.value:
                        info = "LogicalThreadId";
                        break;
                    case BI_DIR_IIOP.value:
                        info = "BI_DIR_IIOP";
                        break;
                    case SendingContextRunTime.value:
                        info = "SendingContextRunTime";
                        break;
                    case INVOCATION_POLICIES.value:
                        info = "INVOCATION_POLICIES";
                        break;

                    case FORWARDED_IDENTITY.value:
                        info = "FORWARDED_IDENTITY";
                        break;
                    case UnknownExceptionInfo.value:
                        info = "UnknownExceptionInfo";
                        // The context holds a value, read through a child stream so this stream's
                        // GIOP version and code sets apply; an exception found is kept, and when
                        // several are found the last one wins.
                        CDRCodecInStream oContextStream = new CDRCodecInStream(this, a_oContextList[i].context_data);
                        object obj = oContextStream.read_value();
                        if (obj is System.Exception)
                        {
                            exception = ((System.Exception) obj);
                        }
                        else
                        {
                            info += obj.GetType();
                        }
                        break;
                    case ExceptionDetailMessage.value:
                        info = "ExceptionDetailMessage";
                        info += extractExceptionDetailMessage(a_oOrb, a_oContextList[i].context_data);
                        break;
                    default:
                        info = "Unknown Context. Value: " + a_oContextList[i].context_id;
                        break;
                }
                m_oORB.Debug.WriteLine(10, "MsgContext ",
                                      "Pos. " + i + ":" + info);
            }
            if (exception != null)
            {
                // Thrown only after every context has been logged.
                throw exception;
            }
        }

        #endregion
        #endregion [Methoden]

    }
}
