/*
 * Static helpers that work on raw GIOP message bytes. scanGIOPHeader validates the 12-byte header
 * and extracts the minor version, byte order, fragment flag, message type and body length in one
 * pass. The other methods each answer a single question about a buffer, such as its type, length
 * or byte order, without creating a stream. The code set constants and NativeCodeSetComponentInfo
 * supply the fallback code sets that the PDU streams use when no connection has negotiated others.
 */
namespace Dralevik.CORBA.Impl
{
    using System;
    
	/// <summary>
	/// Diverse Tools fuer PDU Handling.
	/// </summary>
	internal class PDUTool
	{
		public const uint UTF16 = 0x00010109;
		public const uint UTF8 = 0x05010001;
		public const uint ASCII = 0x00010001;
		/// <summary>
		/// Size of the fixed GIOP header. The message body starts at this offset, and the length
		/// field counts only the bytes after it.
		/// </summary>
		public const int GIOPHeaderLen = 12;
		public const byte BIG_ENDIAN = 0;
		/// <summary>
		/// Code set ids as case labels.
		/// </summary>
		public static class CodeSetId
		{
			public const uint ISO8859_1 = ASCII, UTF_8 = UTF8, UTF_16 = UTF16;
		}
		/// <summary>
		/// The code sets the codecs implement: char ISO 8859-1 (UTF-8 by conversion), wchar UTF-16.
		/// </summary>
		public static Dralevik.CONV_FRAME.CodeSetComponentInfo NativeCodeSetComponentInfo = new Dralevik.CONV_FRAME.CodeSetComponentInfo(
			new Dralevik.CONV_FRAME.CodeSetComponent(ASCII, new uint[] { UTF8 }),
			new Dralevik.CONV_FRAME.CodeSetComponent(UTF16, new uint[0]));


		/// <summary>
		/// Throws SystemException when the magic is wrong, the major version is not 1, or the minor
		/// version is above 2. It expects at least 12 bytes and returns its results through the ref
		/// parameters.
		/// </summary>
		public static void scanGIOPHeader(
            ORBImpl a_oOrb, 
            byte[] a_oStream,
			ref uint   a_iGiopMinorVersion,
			ref uint   a_uiGIOPBodyLen,
			ref bool   a_bBigEndianess,
			ref bool   a_bFragment,
			ref Dralevik.GIOP.MsgType_1_1 a_iMsgType)

		{
			// Compares bytes 0 to 3 with the GIOP magic.
			if (a_oStream[0] != 0x47 || a_oStream[1] != 0x49 || a_oStream[2] != 0x4f || a_oStream[3] != 0x50) 
			{
				a_oOrb.Debug.WriteLine(6, "Rec Msg ", a_oStream, GIOPHeaderLen);
				throw new System.SystemException("No GIOP Message");
			}
            if (a_oStream[4] != 1)
            {
                a_oOrb.Debug.WriteLine(6, "Rec Msg ", a_oStream, GIOPHeaderLen);
                throw new System.SystemException("Wrong GIOP Version");
            };
			switch(a_oStream[5])
			{
				case 0:
					// In GIOP 1.0, byte 6 is a boolean byte order: only the value 1 means little
					// endian, and there is no fragment flag.
					if(a_oStream[6] == 1)
						a_bBigEndianess = false;
					else
						a_bBigEndianess = true;
					a_bFragment = false;
					a_iGiopMinorVersion = 0;
					break;
				case 1:
					// From GIOP 1.1 on, byte 6 is a flags field: bit 0 means little endian and bit
					// 1 means more fragments follow. For example, 0x03 means little endian and
					// fragmented.
					if((a_oStream[6] & 0x01) == 1)
						a_bBigEndianess=false;
					else
						a_bBigEndianess=true;
					if((a_oStream[6] & 0x02) == 2)
						a_bFragment=true;
					else
						a_bFragment=false;
					a_iGiopMinorVersion = 1;
					break;

				case 2:
					if((a_oStream[6] & 0x01) == 1)
						a_bBigEndianess=false;
					else
						a_bBigEndianess=true;
					if((a_oStream[6] & 0x02) == 2)
						a_bFragment=true;
					else
						a_bFragment=false;
					a_iGiopMinorVersion = 2;
					break;
				default:
					a_oOrb.Debug.WriteLine(6, "Rec Msg ", a_oStream, GIOPHeaderLen);
					throw new System.SystemException("Wrong GIOP Version");
			}
			a_iMsgType = (Dralevik.GIOP.MsgType_1_1)a_oStream[IGIOPMessageHeader_1_1.IDX_OF_MSGTYPE];
			// The body length is bytes 8 to 11, read in the header's byte order. For example, 00
			// 00 01 2C gives 300 when big endian, and 2C 01 00 00 gives the same 300 when little
			// endian.
			if (a_bBigEndianess)
				a_uiGIOPBodyLen = ((0xffu & a_oStream[8]) << 24) + ((0xffu & a_oStream[9]) << 16) + ((0xffu & a_oStream[10]) << 8) + (0xffu & a_oStream[11]);
			else
				a_uiGIOPBodyLen = ((0xffu & a_oStream[11]) << 24) + ((0xffu & a_oStream[10]) << 16) + ((0xffu & a_oStream[9]) << 8) + (0xffu & a_oStream[8]);
		}

		/// <summary>
		/// Byte 5 is the minor version. No magic check is done.
		/// </summary>
		public static short getGIOPMinor(byte[] a_oStream)
		{
			return a_oStream[5];
		}

		public static bool startsWithGIOP(byte[] a_oMsgStream)
		{

			if (a_oMsgStream[0] != 0x47 || a_oMsgStream[1] != 0x49 || a_oMsgStream[2] != 0x4f || a_oMsgStream[3] != 0x50) 
				return false;
			return true;
		}

		/// <summary>
		/// Returns -1 instead of throwing when the magic is missing.
		/// </summary>
		public static int getMsgType(byte[] a_oMsgStream)
		{
			if (a_oMsgStream[0] != 0x47 || a_oMsgStream[1] != 0x49 || a_oMsgStream[2] != 0x4f || a_oMsgStream[3] != 0x50) 
				return -1;
			return a_oMsgStream[IGIOPMessageHeader_1_1.IDX_OF_MSGTYPE];
		}

		/// <summary>
		/// These length readers return int rather than uint and do not check the buffer length.
		/// </summary>
		public static int MsgLenBigEndian(byte[] a_oStream)
		{
			return ((0xff & a_oStream[8]) << 24) + ((0xff & a_oStream[9]) << 16) + ((0xff & a_oStream[10]) << 8) + (0xff & a_oStream[11]);
		}
		public static int MsgLenLittleEndian(byte[] a_oStream)
		{
			return ((0xff & a_oStream[11]) << 24) + ((0xff & a_oStream[10]) << 16) + ((0xff & a_oStream[9]) << 8) + (0xff & a_oStream[8]);
		}
		/// <summary>
		/// Unlike scanGIOPHeader, this method counts any GIOP 1.0 flag byte other than 0 as little
		/// endian.
		/// </summary>
		public static bool MsgIsBigEndianCoded(byte[] a_oStream)
		{
			if(getGIOPMinor(a_oStream) < 1)
			{
				if (a_oStream[6] == 0)
					return true;
			}
			else
			{
				if ((a_oStream[6] & 0x1) == 0)
					return true;
			}
			return false;
		}

		public static int EvaluateMsgLength(byte[] a_oStream)
		{
			if(MsgIsBigEndianCoded(a_oStream))
				return MsgLenBigEndian(a_oStream);
			else
				return MsgLenLittleEndian(a_oStream);
		}
		/// <summary>
		/// In GIOP 1.2 the request id is the first body field, so it sits at bytes 12 to 15, in the
		/// header's byte order.
		/// </summary>
		public static int getRequestIdGIOP_1_2(byte[] a_oStream)
		{
			if(MsgIsBigEndianCoded(a_oStream))
				return ((0xff & a_oStream[12]) << 24) + ((0xff & a_oStream[13]) << 16) + ((0xff & a_oStream[14]) << 8) + (0xff & a_oStream[15]);
			else
				return ((0xff & a_oStream[15]) << 24) + ((0xff & a_oStream[14]) << 16) + ((0xff & a_oStream[13]) << 8) + (0xff & a_oStream[12]);
		}

		public static bool isGIOPHeader(byte[] a_oStream)
		{
			// The only helper here that checks the buffer holds at least a full header before
			// reading it.
			if ((a_oStream.Length >= GIOPHeaderLen) && (a_oStream[0] == 0x47) && (a_oStream[1] == 0x49) && (a_oStream[2] == 0x4f) && (a_oStream[3] == 0x50)) 
				return true;
			return false;
		}

		/// <summary>
		/// Minor versions other than 1 and 2 report no fragmentation.
		/// </summary>
		public static bool isFragmentation(byte[] a_oStream)
		{
			bool bFragment = false;
			switch(a_oStream[5])
			{
				case 0:
					bFragment = false;
					break;
				case 1:
					if((a_oStream[6] & 0x02) == 2)
						bFragment=true;
					break;

				case 2:
					if((a_oStream[6] & 0x02) == 2)
						bFragment=true;
					break;
			}
			return bFragment;
		}
	}
}
