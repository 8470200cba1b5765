/*
 * Builds an outgoing GIOP CloseConnection message that consists of a header only. The constructor
 * takes the byte order and GIOP minor version from the ORB's properties, then writes the header at
 * once. The header layout is chosen by the minor version, and the message size is written as 0
 * because CloseConnection carries no body.
 */
using System;

using Dralevik.GIOP;
using Dralevik.CORBA;
using Version = Dralevik.GIOP.Version;

namespace Dralevik.CORBA.Impl
{
    internal class PDUCloseConnectionOutStream : CDRCodecOutStream 
    {
        public override uint GiopMinorVersion {
            get { return m_uiGIOPMinor; }
        }

        private static char[] m_arMagic = { 'G', 'I', 'O', 'P' };
        private uint m_uiGIOPMinor = 0;

        /// <summary>
        /// The minor version must be stored before writeGIOPMsgHeader runs, because the switch
        /// selects on it.
        /// </summary>
        public PDUCloseConnectionOutStream(ORBImpl a_oORB) : base(a_oORB, a_oORB.prop.m_bRunBigEndianess) {
            m_uiGIOPMinor =  m_oORB.prop.m_uiGIOPMinor;
            writeGIOPMsgHeader();
        }

        private void writeGIOPMsgHeader() {
            switch (m_uiGIOPMinor) {
                case 0:
                    // A GIOP 1.0 header holds byte order as a boolean, where true means
                    // little-endian.
                    bool littleEndian = ((BigEndianess) ? false : true);
                    Version vers = new Version(1,0);
                    MessageHeader_1_0 header = new MessageHeader_1_0(m_arMagic, vers, littleEndian, GiopMsgType.MsgCloseConnection, 0);
                    MessageHeader_1_0Helper.write(this, header);
                    break;

                case 1:
                    // From 1.1 on, byte order is a flags byte: 1 for little-endian, 0 for
                    // big-endian.
                    byte littleEndian1_1;
                    if (BigEndianess) {
                        littleEndian1_1 = 0;
                    } else {
                        littleEndian1_1 = 1;
                    }
                    Version vers1_1 = new Version(1,1);
                    MessageHeader_1_1 header1_1 = new MessageHeader_1_1(m_arMagic, vers1_1, littleEndian1_1, GiopMsgType.MsgCloseConnection, 0);
                    MessageHeader_1_1Helper.write(this, header1_1);
                    break;

                case 2:
                    byte littleEndian1_2;
                    if (BigEndianess) {
                        littleEndian1_2 = 0;
                    } else {
                        littleEndian1_2 = 1;
                    }
                    Version vers1_2 = new Version(1,2);
                    MessageHeader_1_1 header1_2 = new MessageHeader_1_1(m_arMagic, vers1_2, littleEndian1_2, GiopMsgType.MsgCloseConnection, 0);
                    MessageHeader_1_2Helper.write(this, header1_2);
                    break;

                default:
                    // Any other minor, such as 3, throws, so construction fails.
                    throw new System.ApplicationException("Not supported GIOP Version 1."+m_uiGIOPMinor.ToString());
            }
        }
    }
}
