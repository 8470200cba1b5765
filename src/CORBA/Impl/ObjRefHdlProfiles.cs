using System.Collections;
using Dralevik.IIOP;
using Dralevik.CSIIOP;
using Dralevik.IOP;
namespace Dralevik.CORBA.Impl
{
	internal partial class ObjRefHdl
	{
		///<summary>
		/// Read the encapsulated IIOP profile body; an IIOP 1.0 body gets no components.
		///</summary>
		private ProfileBody_1_1 parseProfileBodyIIOP(byte[] a_oProfileData)
		{
			// A missing body is reported as an invalid object reference, not as a parameter error.
			if (a_oProfileData == null)
				throw new Dralevik.CORBA.INV_OBJREF("Empty IIOP profile");
			CDRCodecInStream oStream = new CDRCodecInStream(m_oOrb,a_oProfileData);
			// The version is only peeked at: the cursor goes back so the chosen helper reads the
			// whole body, version included, from its start.
			int iPos = oStream.getBuffer().ReadCursorPos;
			Dralevik.IIOP.Version oVersion = VersionHelper.read(oStream);
			oStream.getBuffer().ReadCursorPos = iPos;
			// A 1.0 body has no component list; it is wrapped as a 1.1 body with an empty one, so
			// callers handle a single type.
			if (oVersion.minor == 0)
			{
				ProfileBody_1_0 body = ProfileBody_1_0Helper.read(oStream);
				return new ProfileBody_1_1(body.iiop_version,body.host,body.port,body.object_key,new TaggedComponent[0]);
			}
			return ProfileBody_1_1Helper.read(oStream);
		}

		/// <summary>
		/// Build the IOR of a corbaloc URL: one IIOP profile per iiop address, type id "".
		/// corbaloc:rir: takes the IOR of the initial reference.
		/// </summary>
		private void CorbaLocToIOR(string a_strCorbaLoc)
		{
			CorbaLoc oLoc;
			try
			{
				oLoc = new CorbaLoc(a_strCorbaLoc);
			}
			catch (System.Exception e)
			{
				throw new Dralevik.CORBA.BAD_PARAM("Invalid corbaloc:'"+a_strCorbaLoc+"' "+e.Message);
			}
			// Only the first address decides the rir form; any further addresses are ignored on
			// that path.
			if (oLoc.m_oObjAdrLst[0].protocol_identifier == "rir")
			{
				// An empty key falls back to the name service.
				string strKey = oLoc.m_strKey.Length == 0 ? "NameService" : oLoc.m_strKey;
				Dralevik.CORBA.portable.ObjectImpl oObj = (Dralevik.CORBA.portable.ObjectImpl)m_oOrb.resolve_initial_references(strKey);
				m_oIOR = ((ObjectBaseImpl)oObj._get_delegate()).object_reference().IOR;
				return;
			}
			ArrayList oProfiles = new ArrayList();
			foreach (CorbaLoc.CorbaLocObjAddr oAddr in oLoc.m_oObjAdrLst)
			{
				// Non-iiop addresses are skipped rather than rejected.
				if (oAddr.protocol_identifier != "iiop")
					continue;
				CDRCodecOutStream oStream=new CDRCodecOutStream(m_oOrb,m_oOrb.prop.m_bRunBigEndianess);
				// The first octet of the encapsulation is its byte-order flag (0 big-endian, 1
				// little-endian) and must match the stream's byte order.
				if (m_oOrb.prop.m_bRunBigEndianess == true)
				{
					oStream.write_octet(0);
				}
				else
				{
					oStream.write_octet(1);
				}
				// The casts keep only the low bits: a port of 70000 becomes 4464.
				Dralevik.IIOP.Version oVersion = new Dralevik.IIOP.Version((byte)oAddr.m_iMajor,(byte)oAddr.m_iMinor);
				if (oAddr.m_iMinor == 0)
					ProfileBody_1_0Helper.write(oStream,new ProfileBody_1_0(oVersion,oAddr.m_strHost,(ushort)oAddr.m_iPort,oLoc.m_arKey));
				else
					ProfileBody_1_1Helper.write(oStream,new ProfileBody_1_1(oVersion,oAddr.m_strHost,(ushort)oAddr.m_iPort,oLoc.m_arKey,new TaggedComponent[0]));
				oProfiles.Add(new TaggedProfile((uint)TAG_ISO.TAG_INTERNET_IOP,oStream.getBuffer().getStream(0)));
			}
			if (oProfiles.Count == 0)
				throw new Dralevik.CORBA.INV_OBJREF("No iiop address in '"+a_strCorbaLoc+"'");
			m_oIOR = new IOR("",(TaggedProfile[])oProfiles.ToArray(typeof(TaggedProfile)));
		}

		///<summary>
		/// Called by createCSIStream to build the TLS_SEC_TRANS component.
		///</summary>
		private CDRCodecOutStream createTLSStream(string a_strHost,ushort a_usPort)
		{
			CDRCodecOutStream oStream=new CDRCodecOutStream(m_oOrb,m_oOrb.prop.m_bRunBigEndianess);
			if (m_oOrb.prop.m_bRunBigEndianess == true)
			{
				oStream.write_octet(0);
			}
			else
			{
				oStream.write_octet(1);
			}

			ushort us=102; //01100110

			ushort ust=38; //00100110
			if (m_oOrb.prop.m_bMutAuth==true)
			{
				// Addition only sets the bit if 38 does not already contain it.
				ust = (ushort)(ust + EstablishTrustInClient.value);
			}
			TLS_SEC_TRANS tls = new TLS_SEC_TRANS(us,ust,new TransportAddress[]{new TransportAddress(a_strHost,a_usPort)});
			TLS_SEC_TRANSHelper.write(oStream,tls);
			return oStream;
		}
	}
}
