using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Dralevik.CORBA;
using Dralevik.CORBA.Impl;
using Dralevik.CosEventComm;
using Dralevik.CSI;
using Dralevik.CSIIOP;
using Dralevik.IIOP;
using Dralevik.IOP;
using Dralevik.PortableServer;
using Dralevik.SSLIOP;
using Dralevik.Util;
using Xunit;

namespace Dralevik.Tests
{
	/// Reference strings (IOR:, corbaloc:, corbaname:, file:), IORDescription, catior/genior and the SSL/CSIv2 IOR components.
	public class IorTests
	{
		/// <summary>
		/// This is the repository id that catior and genior are checked against.
		/// </summary>
		const string m_strType = "IDL:omg.org/CosEventComm/PullSupplier:1.0";

		class Supplier : PullSupplierPOA
		{
			ORB m_oOrb;
			public Supplier(ORB a_oOrb) { m_oOrb = a_oOrb; }
			public override Any pull() { Any a = m_oOrb.create_any(); a.insert_long(42); return a; }
		}

		/// Activates a Supplier on the ORB and gives its IOR string.
		static string Serve(ORB a_oOrb, POA a_oRoot)
		{
			Supplier s = new Supplier(a_oOrb);
			a_oRoot.activate_object(s);
			return a_oOrb.object_to_string(a_oRoot.servant_to_reference(s));
		}

		static IORDescription Describe(ORB a_oOrb, string a_strIOR)
		{
			IORDescription d = (IORDescription)Factory.createUtil(a_oOrb, "IORDescription");
			d.parseIORString(a_strIOR);
			return d;
		}

		static string Key(IORDescription a_oDesc)
		{
			// The object key is what follows the first '/' of the corbaloc, unescaped; nothing
			// before the key contains a '/'.
			return Uri.UnescapeDataString(a_oDesc.CorbaLoc.Substring(a_oDesc.CorbaLoc.IndexOf('/') + 1));
		}

		static int Pull(ORB a_oOrb, string a_strRef)
		{
			return PullSupplierHelper.narrow(a_oOrb.string_to_object(a_strRef)).pull().extract_long();
		}

		/// A CDR encapsulation (big endian) written by a_oWrite.
		static byte[] Encap(ORB a_oOrb, Action<CDRCodecOutStream> a_oWrite)
		{
			CDRCodecOutStream s = new CDRCodecOutStream((ORBImpl)a_oOrb, true);
			// This octet is the encapsulation's byte order flag; 0 is big endian, which matches
			// the stream's true.
			s.write_octet(0);
			a_oWrite(s);
			return s.getBuffer().getStream(0);
		}

		static CDRCodecInStream Decap(ORB a_oOrb, byte[] a_arData)
		{
			return new CDRCodecInStream((ORBImpl)a_oOrb, a_arData);
		}

		[Fact]
		public void StringFormsRoundTripAndReachTheServant()
		{
			POA root, root2;
			ORB orb = Peers.StartOrb(out root);
			ORB orbLE = Peers.StartOrb(out root2, "-BigEndi", "false");
			string f = Path.Combine(Path.GetTempPath(), "IorTests" + Guid.NewGuid() + ".ior");
			try
			{
				string ior = Serve(orb, root);
				Assert.StartsWith("IOR:00000000", ior);
				// The little endian ORB writes the same reference in its own byte order, so the
				// prefix changes.
				string iorLE = orbLE.object_to_string(orbLE.string_to_object(ior));
				Assert.StartsWith("IOR:01000000", iorLE);
				Assert.Equal(ior, orb.object_to_string(orb.string_to_object(iorLE)));
				// The prefix is accepted in lower case too.
				Assert.Equal(ior, orb.object_to_string(orb.string_to_object("ior:" + iorLE.Substring(4))));
				Assert.Equal(42, Pull(orbLE, iorLE));

				IORDescription d = Describe(orb, ior);
				Assert.Equal(42, Pull(orbLE, d.CorbaLoc));
				// The escapes are written in lower and upper case hex, so both must decode to the
				// same key.
				string key = Key(d).Replace("+", "%2b").Replace("-", "%2D");
				// Nothing listens on the first address, so the pull on the next line has to go on
				// to the second profile.
				string loc = "corbaloc:iiop:1.1@127.0.0.1:" + Peers.FreePort() + ",:1.2@127.0.0.1:" + d.Port + "/" + key;
				Assert.Equal(2, Describe(orbLE, loc).IOR.profiles.Length);
				Assert.Equal(42, Pull(orbLE, loc));

				_ORB.wrIORtoFile(f, ior);
				Assert.Equal(ior, orb.object_to_string(orb.string_to_object("file:" + f)));
				Assert.Equal(42, Pull(orbLE, "file://" + f));
			}
			finally
			{
				File.Delete(f);
				orb.destroy();
				orbLE.destroy();
			}
		}

		[Theory]
		[InlineData("1.0", "true")]
		[InlineData("1.2", "false")]
		public void CatiorReadsOurIor(string a_strVers, string a_strBigEndian)
		{
			POA root;
			ORB orb = Peers.StartOrb(out root, "-IIOPVers", a_strVers, "-BigEndi", a_strBigEndian);
			try
			{
				string ior = Serve(orb, root);
				IORDescription d = Describe(orb, ior);
				string cat = Peers.Run("catior", ior);
				Assert.Contains("Type ID: \"" + m_strType + "\"", cat);
				Assert.Contains("IIOP " + a_strVers + " 127.0.0.1 " + d.Port + " \"" + Key(d) + "\"", cat);
				// An IIOP 1.0 profile has no components, so the code set component is expected
				// only for the other versions.
				Assert.Equal(a_strVers != "1.0", Regex.IsMatch(cat, @"TAG_CODE_SETS char native code set:\s+ISO-8859-1\s+char conversion code sets:\s+UTF-8\s+wchar native code set:\s+UTF-16"));
			}
			finally
			{
				orb.destroy();
			}
		}

		[Fact]
		public void GeniorIorReachesOurServant()
		{
			POA root, root2;
			ORB orb = Peers.StartOrb(out root);
			ORB client = Peers.StartOrb(out root2);
			try
			{
				IORDescription d = Describe(orb, Serve(orb, root));
				string g = Peers.Run("genior", m_strType + " 127.0.0.1 " + d.Port + " " + Key(d)).Trim();
				// genior can print text before the reference; only the part from the last "IOR:"
				// is kept.
				g = g.Substring(g.LastIndexOf("IOR:"));
				Assert.Equal(42, Pull(client, g));
			}
			finally
			{
				orb.destroy();
				client.destroy();
			}
		}

		[Fact]
		public void IorDescriptionAgreesWithCatior()
		{
			POA root;
			ORB orb = Peers.StartOrb(out root);
			try
			{
				// A key with a space must come out of CorbaLoc escaped as %20.
				string g = Peers.Run("genior", m_strType + " 127.0.0.1 2809 \"my key\"").Trim();
				foreach (string ior in new string[] { g.Substring(g.LastIndexOf("IOR:")), Serve(orb, root) })
				{
					IORDescription d = Describe(orb, ior);
					string cat = Peers.Run("catior", ior);
					Assert.Contains("Type ID: \"" + d.TypeId + "\"", cat);
					Assert.Contains("IIOP " + d.GIOPMajor + "." + d.GIOPMinor + " " + d.HostName + " " + d.Port + " \"" + Key(d) + "\"", cat);
					Assert.Matches(@"\bchar native code set:\s+" + d.CodeSetToString(d.CodeSet.ForCharData.native_code_set), cat);
					Assert.Matches(@"char conversion code sets:\s+" + d.CodeSetToString(d.CodeSet.ForCharData.conversion_code_sets[0]), cat);
					Assert.Matches(@"wchar native code set:\s+" + d.CodeSetToString(d.CodeSet.ForWcharData.native_code_set), cat);
				}
				Assert.Equal("corbaloc:iiop:1.2@127.0.0.1:2809/my%20key", Describe(orb, g.Substring(g.LastIndexOf("IOR:"))).CorbaLoc);
			}
			finally
			{
				orb.destroy();
			}
		}

		[Fact]
		public void SslAndCsiComponentsOfOurIorAreDecoded()
		{
			POA root, root2;
			ORB orb = Peers.StartOrb(out root);
			ORB client = Peers.StartOrb(out root2);
			try
			{
				((ORBImpl)orb).prop.m_strConnectionType = "SSL";
				string ior = Serve(orb, root);
				string port = ((ORBImpl)orb).prop.m_strPort;
				string cat = Peers.Run("catior", ior);
				// The plain IIOP port in the profile is 0; the real port is only in the SSL and
				// CSI components.
				Assert.Contains("IIOP 1.2 127.0.0.1 0 ", cat);
				Assert.Contains("TAG_SSL_SEC_TRANS port = " + port + " supports 102 requires 38", cat);
				Assert.Contains("TAG_CSI_SEC_MECH_LIST endpoints 127.0.0.1:" + port, cat);
				ObjRefHdl h = new ObjRefHdl(ior, (ORBImpl)client);
				Assert.Equal(ConType.TLS, h.ConType);
				Assert.Equal("127.0.0.1:" + port, h.Host + ":" + h.Port);
				Assert.Equal(port, Describe(client, ior).Port.ToString());
				// Decoding works, but connecting over it raises.
				Exception e = Assert.ThrowsAny<Exception>(() => Pull(client, ior));
				Assert.Contains("SSL is not supported", e.Message);
			}
			finally
			{
				orb.destroy();
				client.destroy();
			}
		}

		[Fact]
		public void HandMadeSslComponentGivesSslConnection()
		{
			POA root;
			ORB orb = Peers.StartOrb(out root);
			try
			{
				// Each component and the profile body are encapsulations of their own, so Encap is
				// nested.
				TaggedComponent ssl = new TaggedComponent(Dralevik.SSLIOP.TAG_SSL_SEC_TRANS.value, Encap(orb, s => SSLHelper.write(s, new SSL(102, 38, 4433))));
				byte[] body = Encap(orb, s => ProfileBody_1_1Helper.write(s, new ProfileBody_1_1(new Dralevik.IIOP.Version(1, 2), "127.0.0.1", 2809, new byte[] { 1, 2 }, new TaggedComponent[] { ssl })));
				string ior = "IOR:" + Convert.ToHexString(Encap(orb, s => IORHelper.write(s, new IOR(m_strType, new TaggedProfile[] { new TaggedProfile(0, body) }))));
				ObjRefHdl h = new ObjRefHdl(ior, (ORBImpl)orb);
				Assert.Equal(ConType.SSL, h.ConType);
				// The handle takes its port from the SSL component, not from the profile's 2809.
				Assert.Equal("127.0.0.1:4433", h.Host + ":" + h.Port);
				Assert.Contains("TAG_SSL_SEC_TRANS port = 4433", Peers.Run("catior", ior));
				Exception e = Assert.ThrowsAny<Exception>(() => Pull(orb, ior));
				Assert.Contains("SSL is not supported", e.Message);
			}
			finally
			{
				orb.destroy();
			}
		}

		[Fact]
		public void CsiStructuresRoundTripThroughTheirHelpers()
		{
			POA root;
			ORB orb = Peers.StartOrb(out root);
			try
			{
				IdentityToken id = new IdentityToken();
				id.principal_name = new byte[] { 4, 1, 0, 6 };
				EstablishContext ec = new EstablishContext(7, new AuthorizationElement[] { new AuthorizationElement(0x4F4D0001, new byte[] { 9 }) }, id, new byte[] { 5, 6 });
				EstablishContext ec2 = EstablishContextHelper.read(Decap(orb, Encap(orb, s => EstablishContextHelper.write(s, ec))));
				Assert.Equal(7UL, ec2.client_context_id);
				Assert.Equal(0x4F4D0001u, ec2.authorization_token[0].the_type);
				Assert.Equal(new byte[] { 4, 1, 0, 6 }, ec2.identity_token.principal_name);
				Assert.Equal(new byte[] { 5, 6 }, ec2.client_authentication_token);

				SASContextBody body = new SASContextBody();
				body.error_msg = new ContextError(3, 1, 2, new byte[] { 8 });
				SASContextBody body2 = SASContextBodyHelper.read(Decap(orb, Encap(orb, s => SASContextBodyHelper.write(s, body))));
				// The round trip keeps the union branch that the assignment to error_msg chose.
				Assert.Equal(4, body2.discriminator);
				Assert.Equal(2, body2.error_msg.minor_status);

				TaggedComponent tls = new TaggedComponent(Dralevik.CSIIOP.TAG_TLS_SEC_TRANS.value, Encap(orb, s => TLS_SEC_TRANSHelper.write(s, new TLS_SEC_TRANS(102, 38, new TransportAddress[] { new TransportAddress("127.0.0.1", 4433) }))));
				CompoundSecMech mech = new CompoundSecMech(38, tls, new AS_ContextSec(64, 64, new byte[] { 1 }, new byte[] { 2 }), new SAS_ContextSec(1024, 0, new ServiceConfiguration[0], new byte[][] { new byte[] { 3 } }, 15));
				CompoundSecMechList list = CompoundSecMechListHelper.read(Decap(orb, Encap(orb, s => CompoundSecMechListHelper.write(s, new CompoundSecMechList(true, new CompoundSecMech[] { mech })))));
				Assert.True(list.stateful);
				CompoundSecMech m = list.mechanism_list[0];
				Assert.Equal(new ushort[] { 38, 64, 1024 }, new ushort[] { m.target_requires, m.as_context_mech.target_requires, m.sas_context_mech.target_supports });
				Assert.Equal(15u, m.sas_context_mech.supported_identity_types);
				Assert.Equal(4433, TLS_SEC_TRANSHelper.read(Decap(orb, m.transport_mech.component_data)).addresses[0].port);
			}
			finally
			{
				orb.destroy();
			}
		}

		[Fact]
		public void CorbanameStringsParse()
		{
			string g = Peers.Run("genior", "IDL:omg.org/CosNaming/NamingContextExt:1.0 127.0.0.1 2809 NameService").Trim();
			g = g.Substring(g.LastIndexOf("IOR:"));
			POA root;
			ORB orb = Peers.StartOrb(out root, "-ORBInitRef", "NameService=" + g);
			try
			{
				// "rir:#" with an empty name gives the NameService initial reference itself.
				Assert.Equal("NameService", Key(Describe(orb, orb.object_to_string(orb.string_to_object("corbaname:rir:#")))));
				Assert.Equal("corbaloc:iiop:1.0@127.0.0.1:2809/NameService", Describe(orb, orb.object_to_string(orb.string_to_object("corbaname::127.0.0.1:2809#"))).CorbaLoc);
			}
			finally
			{
				orb.destroy();
			}
		}

		/// Answers one HTTP GET on 127.0.0.1 with a_strBody, sent in two pieces with a pause between; gives the URL.
		static string ServeHttpOnce(string a_strBody)
		{
			// Port 0 lets the system pick a free port; the URL reads it back from LocalEndpoint.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			new Thread(() =>
			{
				using (Socket s = l.AcceptSocket())
				{
					byte[] buf = new byte[4096];
					string req = "";
					// The request can arrive in several receives; this reads until the blank line
					// that ends the headers.
					while (!req.Contains("\r\n\r\n"))
						req += Encoding.ASCII.GetString(buf, 0, s.Receive(buf));
					byte[] body = Encoding.ASCII.GetBytes(a_strBody);
					s.Send(Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\n\r\n"));
					// The body goes out in two halves with a pause, so a reader that stops at its
					// first receive gets half an IOR.
					s.Send(body, body.Length / 2, SocketFlags.None);
					Thread.Sleep(300);
					s.Send(body, body.Length / 2, body.Length - body.Length / 2, SocketFlags.None);
				}
				l.Stop();
			}) { IsBackground = true }.Start();
			return "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/ref.ior";
		}

		[Fact]
		public void HttpReferenceArrivingInPiecesIsReadWhole()
		{
			POA root;
			ORB orb = Peers.StartOrb(out root);
			try
			{
				string ior = Serve(orb, root);
				Assert.Equal(ior, orb.object_to_string(orb.string_to_object(ServeHttpOnce(ior))));
			}
			finally
			{
				orb.destroy();
			}
		}

		[Fact]
		public void NewReferenceSetOnAHandleGivesItsEndpoint()
		{
			POA root;
			ORB orb = Peers.StartOrb(out root);
			try
			{
				string ior = Serve(orb, root);
				ObjRefHdl hdl = new ObjRefHdl(ior, (ORBImpl)orb);
				// Assigning a new string re-derives host, port and connection type from it.
				hdl.IORstr = "corbaloc::1.2@127.0.0.2:2809/NameService";
				Assert.Equal(("127.0.0.2", (ushort)2809, ConType.TCP), (hdl.Host, hdl.Port, hdl.ConType));
				hdl.IOR = new ObjRefHdl(ior, (ORBImpl)orb).IOR;
				// The ORB's own reference gives InterORB, even on the same host and port.
				Assert.Equal(("127.0.0.1", (ushort)Describe(orb, ior).Port, ConType.InterORB), (hdl.Host, hdl.Port, hdl.ConType));
			}
			finally
			{
				orb.destroy();
			}
		}

		[Fact]
		public void NilReferenceStringsGiveNull()
		{
			POA root;
			ORB orb = Peers.StartOrb(out root);
			try
			{
				string nil = orb.object_to_string(null);
				Assert.Equal("IOR:00000000000000010000000000000000", nil);
				Assert.Null(orb.string_to_object(nil));
				// A nil reference written in the other byte order, with a lower case prefix, also
				// gives null.
				Assert.Null(orb.string_to_object("ior:01000000010000000000000000000000"));
			}
			finally
			{
				orb.destroy();
			}
		}

		[Theory]
		[InlineData("IOR:", typeof(INV_OBJREF))]
		[InlineData("IOR:0000000", typeof(INV_OBJREF))]
		[InlineData("IOR:zz", typeof(INV_OBJREF))]
		[InlineData("corbaloc:", typeof(BAD_PARAM))]
		[InlineData("corbaloc:iiop:127.0.0.1:port/key", typeof(BAD_PARAM))]
		[InlineData("corbaloc:foo:127.0.0.1/key", typeof(BAD_PARAM))]
		[InlineData("corbaloc::127.0.0.1:2809/key%4", typeof(BAD_PARAM))]
		[InlineData("corbaloc::127.0.0.1:2809/a key", typeof(BAD_PARAM))]
		[InlineData("corbaname::127.0.0.1:2809", typeof(INV_OBJREF))]
		[InlineData("file:/nonexistent/IorTests.ior", typeof(INV_OBJREF))]
		[InlineData("foo:bar", typeof(OBJECT_NOT_EXIST))]
		[InlineData("", typeof(BAD_PARAM))]
		[InlineData(null, typeof(BAD_PARAM))]
		public void MalformedStringsRaiseCorbaExceptions(string a_strRef, Type a_oExpected)
		{
			POA root;
			ORB orb = Peers.StartOrb(out root);
			try
			{
				// Record.Exception returns null when nothing is thrown, which fails IsType.
				Assert.IsType(a_oExpected, Record.Exception(() => orb.string_to_object(a_strRef)));
			}
			finally
			{
				orb.destroy();
			}
		}
	}
}
