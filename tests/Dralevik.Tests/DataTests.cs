using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Dralevik.CORBA;
using Dralevik.CORBA.Impl;
using Dralevik.CORBA.portable;
using Dralevik.CosEventChannelAdmin;
using Dralevik.CosEventComm;
using Dralevik.CosNaming;
using Dralevik.IOP;
using Dralevik.PortableServer;
using Xunit;

namespace Dralevik.Tests
{
	/// TypeCodes, Anys and value types on the wire.
	public class DataTests
	{
		static TypeCode P(ORB a_oOrb, TCKind a_k) { return a_oOrb.get_primitive_tc(a_k); }

		/// <summary>
		/// Returns a new Any of a_oOrb after a_f has filled it; used for test values and for union
		/// labels alike.
		/// </summary>
		static Any Label(ORB a_oOrb, Action<Any> a_f) { Any a = a_oOrb.create_any(); a_f(a); return a; }

		/// Every kind of TypeCode the ORB builds, as a caller would build them.
		static TypeCode[] AllKinds(ORB o)
		{
			TypeCode lg = P(o, TCKind.tk_long);
			TypeCode point = o.create_struct_tc("IDL:T/Point:1.0", "Point", new StructMember[] { new StructMember("x", lg, null), new StructMember("y", lg, null) });
			// Node holds an unbounded sequence of itself; the recursive TypeCode names Node by its
			// repository id, so that id must be the enclosing struct's.
			TypeCode node = o.create_struct_tc("IDL:T/Node:1.0", "Node", new StructMember[] { new StructMember("v", lg, null), new StructMember("next", o.create_sequence_tc(0, o.create_recursive_tc("IDL:T/Node:1.0")), null) });
			TypeCode disc = o.create_alias_tc("IDL:T/D:1.0", "D", P(o, TCKind.tk_short));
			TypeCode box = o.create_value_box_tc("IDL:T/WS:1.0", "WS", o.create_wstring_tc(0));
			// Modifier 0 and no base; the last ValueMember argument is the visibility, 1 public
			// and 0 private, so s2 differs from s1 only there. next recurses to V itself.
			TypeCode val = o.create_value_tc("IDL:T/V:1.0", "V", 0, null, new ValueMember[] { new ValueMember("s1", "", "", "", box, null, 1), new ValueMember("s2", "", "", "", box, null, 0), new ValueMember("next", "", "", "", o.create_recursive_tc("IDL:T/V:1.0"), null, 1) });
			// The order is relied on: SomeAnys and the indirection test pick entries by index (24
			// E, 25 Point, 26 Node, 27 Pair, 30 UL, 32 sequence of Node, 33 array of NodeA, 36
			// RU), so new kinds go at the end. A label of octet 0 marks a union's default member.
			return new TypeCode[] {
				P(o, TCKind.tk_null), P(o, TCKind.tk_void), P(o, TCKind.tk_short), P(o, TCKind.tk_long), P(o, TCKind.tk_ushort), P(o, TCKind.tk_ulong),
				P(o, TCKind.tk_float), P(o, TCKind.tk_double), P(o, TCKind.tk_boolean), P(o, TCKind.tk_char), P(o, TCKind.tk_octet), P(o, TCKind.tk_any),
				P(o, TCKind.tk_TypeCode), P(o, TCKind.tk_Principal), P(o, TCKind.tk_longlong), P(o, TCKind.tk_ulonglong), P(o, TCKind.tk_longdouble), P(o, TCKind.tk_wchar),
				P(o, TCKind.tk_string), o.create_string_tc(7), o.create_wstring_tc(0), o.create_fixed_tc(10, 2),
				o.create_interface_tc("IDL:T/I:1.0", "I"), o.create_abstract_interface_tc("IDL:T/AI:1.0", "AI"),
				o.create_enum_tc("IDL:T/E:1.0", "E", new string[] { "a", "b" }), point, node,
				o.create_struct_tc("IDL:T/Pair:1.0", "Pair", new StructMember[] { new StructMember("a", point, null), new StructMember("b", point, null) }),
				o.create_exception_tc("IDL:T/X:1.0", "X", new StructMember[] { new StructMember("why", P(o, TCKind.tk_string), null) }),
				o.create_union_tc("IDL:T/U:1.0", "U", disc, new UnionMember[] { new UnionMember("a", Label(o, a => a.insert_short(1)), point, null), new UnionMember("d", Label(o, a => a.insert_octet(0)), lg, null) }),
				o.create_union_tc("IDL:T/UL:1.0", "UL", P(o, TCKind.tk_longlong), new UnionMember[] { new UnionMember("a", Label(o, a => a.insert_longlong(1L << 40)), lg, null), new UnionMember("d", Label(o, a => a.insert_octet(0)), point, null) }),
				disc, o.create_sequence_tc(3, node), o.create_array_tc(4, o.create_alias_tc("IDL:T/NodeA:1.0", "NodeA", node)), box, val,
				o.create_union_tc("IDL:T/RU:1.0", "RU", P(o, TCKind.tk_long), new UnionMember[] { new UnionMember("n", Label(o, a => a.insert_long(1)), o.create_sequence_tc(0, o.create_recursive_tc("IDL:T/RU:1.0")), null), new UnionMember("d", Label(o, a => a.insert_octet(0)), lg, null) }),
			};
		}

		[Fact]
		public void EveryTypeCodeKindRoundTripsOnTheWire()
		{
			POA root;
			ORB orb = Peers.StartOrb(out root);
			try
			{
				// Both byte orders, each reading back what it wrote.
				foreach (bool big in new bool[] { true, false })
				{
					CDRCodecOutStream os = new CDRCodecOutStream((ORBImpl)orb, big);
					TypeCode[] tcs = AllKinds(orb);
					foreach (TypeCode tc in tcs)
					{
						// The octet before each TypeCode puts it off a 4-byte boundary, so the
						// padding before each kind is checked on both sides.
						os.write_octet(1);
						os.write_TypeCode(tc);
					}
					CDRCodecInStream ins = new CDRCodecInStream((ORBImpl)orb, big, os.getBuffer().getStream());
					foreach (TypeCode tc in tcs)
					{
						Assert.Equal(1, ins.read_octet());
						TypeCode r = ins.read_TypeCode();
						// equal compares structure, not identity; the message tells which kind and
						// byte order failed.
						Assert.True(tc.equal(r), tc.kind() + " " + big);
					}
				}
			}
			finally
			{
				orb.destroy();
			}
		}

		[Fact]
		public void EqualTellsTypeCodesOfOtherParametersApart()
		{
			POA root;
			ORB o = Peers.StartOrb(out root);
			try
			{
				TypeCode ws = o.create_wstring_tc(0);
				Assert.True(o.create_fixed_tc(10, 2).equal(o.create_fixed_tc(10, 2)));
				// Fixed TypeCodes must differ by digits alone and by scale alone.
				Assert.False(o.create_fixed_tc(10, 2).equal(o.create_fixed_tc(9, 2)));
				Assert.False(o.create_fixed_tc(10, 2).equal(o.create_fixed_tc(10, 3)));
				Assert.True(o.create_wstring_tc(5).equal(o.create_wstring_tc(5)));
				// A bound of 5 and the unbounded 0 must not compare equal; likewise for string on
				// the next line.
				Assert.False(o.create_wstring_tc(5).equal(ws));
				Assert.False(o.create_string_tc(5).equal(P(o, TCKind.tk_string)));
				Assert.True(o.create_value_box_tc("IDL:T/WS:1.0", "WS", ws).equal(o.create_value_box_tc("IDL:T/WS:1.0", "WS", ws)));
				// Value boxes differ here by repository id alone, and on the next line by content
				// type alone.
				Assert.False(o.create_value_box_tc("IDL:T/WS:1.0", "WS", ws).equal(o.create_value_box_tc("IDL:T/WS2:1.0", "WS", ws)));
				Assert.False(o.create_value_box_tc("IDL:T/WS:1.0", "WS", ws).equal(o.create_value_box_tc("IDL:T/WS:1.0", "WS", P(o, TCKind.tk_long))));
				// Abstract interfaces differ by id while the name stays the same.
				Assert.False(o.create_abstract_interface_tc("IDL:T/AI:1.0", "AI").equal(o.create_abstract_interface_tc("IDL:T/AJ:1.0", "AI")));
			}
			finally
			{
				o.destroy();
			}
		}

		/// <summary>
		/// Queues each pushed Any for the test thread, which takes it with a timeout.
		/// </summary>
		class Consumer : PushConsumerPOA
		{
			public BlockingCollection<Any> m_oGot = new BlockingCollection<Any>();
			public override void push(Any a_data) { m_oGot.Add(a_data); }
		}

		/// Anys a caller builds: TypeCodes of every kind, primitives, alias, struct, union, sequence, recursive struct, object reference.
		static Any[] SomeAnys(ORB o, Dralevik.CORBA.Object a_oRef)
		{
			System.Collections.Generic.List<Any> l = new System.Collections.Generic.List<Any>();
			foreach (TypeCode tc in AllKinds(o))
				l.Add(Label(o, a => a.insert_TypeCode(tc)));
			l.Add(Label(o, a => a.insert_long(-7)));
			l.Add(Label(o, a => a.insert_string("sä")));
			l.Add(Label(o, a => a.insert_wstring("w€")));
			l.Add(Label(o, a => a.insert_double(1.5)));
			l.Add(Label(o, a => a.insert_short(-3)));
			l.Add(Label(o, a => a.insert_ushort(65000)));
			l.Add(Label(o, a => a.insert_ulong(4000000000)));
			l.Add(Label(o, a => a.insert_longlong(-1L << 40)));
			l.Add(Label(o, a => a.insert_ulonglong(ulong.MaxValue)));
			l.Add(Label(o, a => a.insert_float(-2.25f)));
			l.Add(Label(o, a => a.insert_longdouble(-3.75)));
			l.Add(Label(o, a => a.insert_boolean(true)));
			l.Add(Label(o, a => a.insert_char('c')));
			l.Add(Label(o, a => a.insert_wchar('\u20ac')));
			l.Add(Label(o, a => a.insert_octet(200)));
			l.Add(Label(o, a => a.insert_any(Label(o, b => b.insert_string("inner")))));
			l.Add(Label(o, a => ComponentIdHelper.insert(a, 5)));
			l.Add(Label(o, a => TaggedComponentHelper.insert(a, new TaggedComponent(1, new byte[] { 1, 2, 3 }))));
			l.Add(Label(o, a => { Dralevik.GIOP.TargetAddress t = new Dralevik.GIOP.TargetAddress(); t.object_key = new byte[] { 9 }; Dralevik.GIOP.TargetAddressHelper.insert(a, t); }));
			l.Add(Label(o, a => NameHelper.insert(a, new NameComponent[] { new NameComponent("a", "b"), new NameComponent("c", "") })));
			// Node value: v 1, a one-element sequence holding v 2, then an empty sequence.
			l.Add(Label(o, a => { a.type(AllKinds(o)[26]); Dralevik.CORBA.portable.OutputStream os = a.create_output_stream(); os.write_long(1); os.write_ulong(1); os.write_long(2); os.write_ulong(0); }));
			l.Add(Label(o, a => a.insert_Object(a_oRef)));
			// A nil object reference.
			l.Add(Label(o, a => a.insert_Object(null)));
			// Enum E, value 1, which is "b".
			l.Add(Label(o, a => { a.type(AllKinds(o)[24]); a.create_output_stream().write_long(1); }));
			// Four NodeA elements, each with v = i and an empty next.
			l.Add(Label(o, a => { a.type(AllKinds(o)[33]); Dralevik.CORBA.portable.OutputStream os = a.create_output_stream(); for (int i = 0; i < 4; i++) { os.write_long(i); os.write_ulong(0); } }));
			// Discriminator 5 matches no label, so the default member, a Point (1, 2), follows.
			l.Add(Label(o, a => { a.type(AllKinds(o)[30]); Dralevik.CORBA.portable.OutputStream os = a.create_output_stream(); os.write_longlong(5); os.write_long(1); os.write_long(2); }));
			l.Add(Label(o, a => a.insert_Value("v\u00e4l")));
			// A struct of two TypeCodes, Point then Pair, whose second Point is an indirection.
			l.Add(Label(o, a => { a.type(o.create_struct_tc("IDL:T/TT:1.0", "TT", new StructMember[] { new StructMember("a", P(o, TCKind.tk_TypeCode), null), new StructMember("b", P(o, TCKind.tk_TypeCode), null) })); Dralevik.CORBA.portable.OutputStream os = a.create_output_stream(); os.write_TypeCode(AllKinds(o)[25]); os.write_TypeCode(AllKinds(o)[27]); }));
			// Recursive struct holding an Any: a = long 5, then one next element with a = "x" and
			// an empty next.
			l.Add(Label(o, a => { a.type(o.create_struct_tc("IDL:T/RA:1.0", "RA", new StructMember[] { new StructMember("a", P(o, TCKind.tk_any), null), new StructMember("next", o.create_sequence_tc(0, o.create_recursive_tc("IDL:T/RA:1.0")), null) })); Dralevik.CORBA.portable.OutputStream os = a.create_output_stream(); os.write_any(Label(o, b => b.insert_long(5))); os.write_long(1); os.write_any(Label(o, b => b.insert_string("x"))); os.write_long(0); }));
			/// the last two, exceptions, stay last: omniORB writes an exception's Any value without its repository id
			l.Add(Label(o, a => BAD_PARAMHelper.insert(a, new BAD_PARAM(42, CompletionStatus.COMPLETED_NO))));
			l.Add(Label(o, a => Dralevik.CosNaming.NamingContextPackage.NotFoundHelper.insert(a, new Dralevik.CosNaming.NamingContextPackage.NotFound(Dralevik.CosNaming.NamingContextPackage.NotFoundReason.not_object, new NameComponent[0]))));
			return l.ToArray();
		}

		[Theory]
		[InlineData("TRUE", "FALSE")]
		[InlineData("FALSE", "TRUE")]
		public void AnysCrossARemoteCall(string a_strSrvBig, string a_strCltBig)
		{
			POA root, root2;
			// Opposite byte orders on the two sides, so each Any is decoded and re-encoded across
			// endianness.
			ORB srv = Peers.StartOrb(out root, "-BigEndi", a_strSrvBig);
			ORB clt = Peers.StartOrb(out root2, "-BigEndi", a_strCltBig);
			try
			{
				Echo e = new Echo();
				root.activate_object(e);
				Dralevik.CORBA.Object r = root.servant_to_reference(e);
				// References inside the Anys are the client ORB's copy of the server's object.
				Any[] anys = SomeAnys(clt, clt.string_to_object(srv.object_to_string(r)));
				for (int i = 0; i < anys.Length; i++)
					Assert.True(anys[i].equal((Any)Call(clt, r, "any", os => os.write_any(anys[i]), ins => ins.read_any())), "any #" + i);
			}
			finally
			{
				clt.destroy();
				srv.destroy();
			}
		}

		[Fact]
		public void HelperInsertThenExtractGivesTheValueBack()
		{
			POA root;
			ORB orb = Peers.StartOrb(out root, "-BigEndi", "FALSE");
			try
			{
				// One Any is reused; each insert replaces the type and value of the one before.
				Any a = orb.create_any();
				Dralevik.IIOP.ProfileBody_1_0Helper.insert(a, new Dralevik.IIOP.ProfileBody_1_0(new Dralevik.IIOP.Version(1, 2), "h", 7, new byte[] { 3 }));
				Dralevik.IIOP.ProfileBody_1_0 pb = Dralevik.IIOP.ProfileBody_1_0Helper.extract(a);
				Assert.Equal("1.2 h 7 3", pb.iiop_version.major + "." + pb.iiop_version.minor + " " + pb.host + " " + pb.port + " " + pb.object_key[0]);
				Dralevik.CosNaming.NamingContextPackage.NotFoundHelper.insert(a, new Dralevik.CosNaming.NamingContextPackage.NotFound(Dralevik.CosNaming.NamingContextPackage.NotFoundReason.not_object, new NameComponent[] { new NameComponent("x", "y") }));
				Dralevik.CosNaming.NamingContextPackage.NotFound nf = Dralevik.CosNaming.NamingContextPackage.NotFoundHelper.extract(a);
				Assert.Equal("not_object x.y", nf.why + " " + nf.rest_of_name[0].id + "." + nf.rest_of_name[0].kind);
				BAD_PARAMHelper.insert(a, new BAD_PARAM(42, CompletionStatus.COMPLETED_NO));
				BAD_PARAM bp = BAD_PARAMHelper.extract(a);
				Assert.Equal(42u, bp.minor);
				Assert.Equal(CompletionStatus.COMPLETED_NO, bp.completed);
				// Only stringified and carried inside the exception, never invoked, so the address
				// need not answer.
				Dralevik.CORBA.Object fw = orb.string_to_object("corbaloc::127.0.0.1:1/Fw");
				Dralevik.PortableServer.ForwardRequestHelper.insert(a, new Dralevik.PortableServer.ForwardRequest(fw));
				Assert.Equal(orb.object_to_string(fw), orb.object_to_string(Dralevik.PortableServer.ForwardRequestHelper.extract(a).forward_reference));
			}
			finally
			{
				orb.destroy();
			}
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void IndirectionsPointAtTheTypeCodeTheyRepeat(bool a_bBig)
		{
			POA root;
			ORB orb = Peers.StartOrb(out root);
			try
			{
				TypeCode[] k = AllKinds(orb);
				foreach (TypeCode tc in new TypeCode[] { k[27], k[32], k[36] })	/// Pair of Points, sequence of recursive Node, recursive union
				{
					CDRCodecOutStream os = new CDRCodecOutStream((ORBImpl)orb, a_bBig);
					os.write_octet(1);
					os.write_TypeCode(tc);
					byte[] b = os.getBuffer().getStream(0);
					int n = 0;
					// Starts past the outer kind at 4 (octet at 0, padding to 4) and steps by 4,
					// since kinds and offsets lie 4-aligned here; 8 bytes are needed for marker
					// and offset.
					for (int i = 4; i + 8 <= b.Length; i += 4)
					{
						// The marker 0xffffffff reads as -1 in either byte order, so no swap is
						// needed.
						if (BitConverter.ToInt32(b, i) != -1)
							continue;
						// The offset counts from its own position, i + 4, back to the TypeCode it
						// repeats.
						int off = a_bBig ? System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(b.AsSpan(i + 4)) : BitConverter.ToInt32(b, i + 4);
						// At the target: kind, encapsulation length, byte-order octet with
						// padding, id length, id, 4 bytes each up to the id. The length's low byte
						// is at +15 big-endian and at +12 little-endian, where +15 is zero, so
						// this holds for ids under 256 bytes; the length counts the null, hence
						// len - 1.
						int at = i + 4 + off, len = b[at + 15] + (a_bBig ? 0 : b[at + 12]);
						// The kind's low byte is at +3 big-endian and at +0 little-endian, the
						// other end zero, so the sum is the kind: 15 tk_struct, 16 tk_union.
						Assert.Equal(tc.kind() == TCKind.tk_union ? 16 : 15, b[at] + b[at + 3]);	/// tk_struct or tk_union
						// Pair repeats Point, the sequence repeats Node inside Node, RU repeats
						// itself.
						Assert.Equal(tc.kind() == TCKind.tk_struct ? "IDL:T/Point:1.0" : tc.kind() == TCKind.tk_union ? "IDL:T/RU:1.0" : "IDL:T/Node:1.0", System.Text.Encoding.ASCII.GetString(b, at + 16, len - 1));
						n++;
					}
					// Exactly one indirection per TypeCode, no more and no fewer.
					Assert.Equal(1, n);
				}
			}
			finally
			{
				orb.destroy();
			}
		}

		[Fact]
		public void StringsGoInTheAnnouncedLatin1()
		{
			POA root;
			ORB orb = Peers.StartOrb(out root);
			try
			{
				CDRCodecOutStream os = new CDRCodecOutStream((ORBImpl)orb, true);
				os.write_string("s\u00e4");
				// Big-endian length 3 counting the null, 's', then ä as the single Latin-1 byte
				// E4, then the null.
				Assert.Equal("0000000373E400", Convert.ToHexString(os.getBuffer().getStream(0)));
				Assert.Equal("s\u00e4", new CDRCodecInStream((ORBImpl)orb, true, os.getBuffer().getStream(0)).read_string());
			}
			finally
			{
				orb.destroy();
			}
		}

		/// In GIOP 1.1 a wstring's length counts its terminating null: pushed in a peer's raw request, then by an ORB to one of IIOP 1.1.
		[Fact]
		public void WideStringsOnGiop11CountTheirNull()
		{
			POA root, root2;
			ORB srv = Peers.StartOrb(out root, "-IIOPVers", "1.1");
			ORB clt = Peers.StartOrb(out root2);
			try
			{
				Consumer c = new Consumer();
				root.activate_object(c);
				PushConsumer pc = PushConsumerHelper.narrow(clt.string_to_object(srv.object_to_string(root.servant_to_reference(c))));
				ObjectReference oref = ((ObjectBaseImpl)((ObjectImpl)pc)._get_delegate()).object_reference();
				/// little endian: a CodeSets context (ISO-8859-1, UTF-16), request 1 wants a reply, key, "push", no principal, an Any of the wstring "w€"
				MemoryStream body = new MemoryStream();
				BinaryWriter w = new BinaryWriter(body);
				// GIOP aligns from the message start; the 12-byte header is a multiple of 4, so
				// aligning on the body length is enough.
				Action align = () => { while (body.Length % 4 != 0) w.Write((byte)0); };
				// Context count 1, id 1 (CodeSets), encapsulation length 12: byte-order octet 1
				// with padding, then the char and wchar code sets.
				w.Write(1u); w.Write(1u); w.Write(12u); w.Write(1u); w.Write(0x00010001u); w.Write(0x00010109u);
				// Request id 1, response_expected 1 with three reserved bytes, then the object
				// key.
				w.Write(1u); w.Write(1u); w.Write((uint)oref.get_OBJKEY().Length); w.Write(oref.get_OBJKEY()); align();
				// The operation length 5 counts the null; then an empty principal.
				w.Write(5u); w.Write("push\0".ToCharArray()); align(); w.Write(0u);
				// The Any: kind 27 (tk_wstring), bound 0, then length 3 in 2-byte units counting
				// the null, the two chars and the null.
				w.Write(27u); w.Write(0u); w.Write(3u); w.Write((ushort)'w'); w.Write((ushort)0x20ac); w.Write((ushort)0);
				Any r;
				using (TcpClient tcp = new TcpClient("127.0.0.1", int.Parse(oref.Port)))
				{
					// Magic, GIOP 1.1, flags 1 for little-endian, message type 0 (Request); the
					// body size follows.
					tcp.GetStream().Write(new byte[] { (byte)'G', (byte)'I', (byte)'O', (byte)'P', 1, 1, 1, 0 });
					tcp.GetStream().Write(BitConverter.GetBytes((uint)body.Length));
					tcp.GetStream().Write(body.ToArray());
					// Waits while the connection is still open, so the server reads the request
					// before the client closes it.
					Assert.True(c.m_oGot.TryTake(out r, 3000), "raw push lost");
				}
				Assert.Equal("w\u20ac", r.extract_wstring());
				// The same value through the client ORB, which must count the null itself when
				// talking to this IIOP 1.1 server.
				pc.push(Label(clt, a => a.insert_wstring("w\u20ac")));
				Assert.True(c.m_oGot.TryTake(out r, 3000), "push lost");
				Assert.Equal("w\u20ac", r.extract_wstring());
			}
			finally
			{
				clt.destroy();
				srv.destroy();
			}
		}

		/// omniEvents on a free loopback port, data in a_strDir.
		static Process StartEvents(string a_strDir, out int a_iPort)
		{
			a_iPort = Peers.FreePort();
			return Peers.StartOnLoopback(a_strDir, "omniEvents", "-f -p " + a_iPort + " -l " + a_strDir + " -ORBendPointPublish giop:tcp:127.0.0.1:" + a_iPort, a_iPort);
		}

		[Fact]
		public void AnysGoThroughOmniEventsBothWays()
		{
			POA root, root2;
			string dir = Directory.CreateTempSubdirectory("data").FullName;
			int port;
			Process ev = StartEvents(dir, out port);
			ORB sup = Peers.StartOrb(out root, "-BigEndi", "TRUE");
			ORB con = Peers.StartOrb(out root2, "-BigEndi", "FALSE");
			try
			{
				// eventc prints text around the IOR, so it is cut from "IOR:" on.
				string ior = Peers.Run("eventc", "-c 1000000 -v corbaloc::127.0.0.1:" + port + "/omniEvents");
				EventChannel chSup = EventChannelHelper.narrow(sup.string_to_object(ior.Substring(ior.IndexOf("IOR:")).Trim()));
				// The consumer ORB gets its own reference by stringifying the supplier's.
				EventChannel chCon = EventChannelHelper.narrow(con.string_to_object(sup.object_to_string(chSup)));
				Consumer c = new Consumer();
				root2.activate_object(c);
				chCon.for_consumers().obtain_push_supplier().connect_push_consumer(PushConsumerHelper.narrow(root2.servant_to_reference(c)));
				ProxyPushConsumer pc = chSup.for_suppliers().obtain_push_consumer();
				// A nil supplier is accepted.
				pc.connect_push_supplier(null);
				// The proxy itself is the object reference placed in an Any.
				Any[] anys = SomeAnys(sup, pc);
				// The last two, the exceptions, are left out; see SomeAnys.
				for (int i = 0; i < anys.Length - 2; i++)
				{
					// Record.Exception keeps the index in the message instead of failing bare.
					Exception x = Record.Exception(() => pc.push(anys[i]));
					Assert.True(x == null, "any #" + i + " " + x);
					Any r;
					Assert.True(c.m_oGot.TryTake(out r, 3000), "any #" + i + " lost");
					Assert.True(anys[i].equal(r), "any #" + i);
				}
			}
			finally
			{
				con.destroy();
				sup.destroy();
				// omniEvents must be gone before its data folder is deleted.
				ev.Kill();
				ev.WaitForExit();
				Directory.Delete(dir, true);
			}
		}

		/// Echoes what it gets: operation "any" an Any, "str" a boxed StringValue, any other a value as it was read.
		class Echo : Servant, InvokeHandler
		{
			public override string[] _all_interfaces(POA a_oPoa, byte[] a_oId) { return new string[] { "IDL:T/Echo:1.0" }; }
			public OutputStream _invoke(string a_strOp, InputStream a_oIn, ResponseHandler a_oRh)
			{
				// Every operation but "any" reads a value; "str" thus reads the boxed string as a
				// value.
				object v = a_strOp == "any" ? a_oIn.read_any() : a_oIn.read_value();
				OutputStream o = a_oRh.createReply();
				if (a_strOp == "any")
					o.write_any((Any)v);
				else if (a_strOp == "str")
					StringValueHelper.write(o, (string)v);
				else
					o.write_value(v, (string)null);
				return o;
			}
		}

		class Factory : ValueFactory
		{
			/// <summary>
			/// Counts reads, to show that a repeated reference is an indirection and not read
			/// again.
			/// </summary>
			public int m_iUsed = 0;
			public object read_value(InputStream a_oIn) { m_iUsed++; return a_oIn.read_value(new T.Node()); }
		}

		static object Call(ORB a_oOrb, Dralevik.CORBA.Object a_oRef, string a_strOp, Action<OutputStream> a_oWrite, Func<InputStream, object> a_oRead)
		{
			// Stringifies and rebinds through a_oOrb so the call uses that ORB's marshalling,
			// whichever ORB made a_oRef.
			ObjectImpl o = (ObjectImpl)a_oOrb.string_to_object(a_oOrb.object_to_string(a_oRef));
			OutputStream os = o._request(a_strOp, true);
			a_oWrite(os);
			return a_oRead(o._invoke(os));
		}

		[Fact]
		public void ValuesCrossARemoteCall()
		{
			POA root, root2;
			ORB srv = Peers.StartOrb(out root, "-BigEndi", "FALSE");
			ORB clt = Peers.StartOrb(out root2);
			try
			{
				Factory f = new Factory();
				// Registered only on the server ORB; the client reads Nodes back with no
				// registered factory.
				srv.register_value_factory("IDL:T/Node:1.0", f);
				Echo e = new Echo();
				root.activate_object(e);
				Dralevik.CORBA.Object r = root.servant_to_reference(e);
				T.Node shared = new T.Node() { m_strName = "shared" };
				T.Node back = (T.Node)Call(clt, r, "node", os => os.write_value(new T.Node() { m_strName = "top", m_oLeft = shared, m_oRight = shared }, (string)null), ins => ins.read_value());
				Assert.Equal("top shared", back.m_strName + " " + back.m_oLeft.m_strName);
				// The shared Node comes back as one object, so sharing survives both hops.
				Assert.Same(back.m_oLeft, back.m_oRight);
				Assert.Null(back.m_oLeft.m_oLeft);
				Assert.Equal(2, f.m_iUsed);	/// the top node and the shared node; the second reference to it is an indirection
				Any va = clt.create_any();
				va.insert_Value(new T.Node() { m_strName = "in any", m_oLeft = shared, m_oRight = shared });
				T.Node vb = (T.Node)((Any)Call(clt, r, "any", os => os.write_any(va), ins => ins.read_any())).extract_Value();
				Assert.Equal("in any shared", vb.m_strName + " " + vb.m_oRight.m_strName);
				Assert.Same(vb.m_oLeft, vb.m_oRight);
				// A custom-marshalled value holding a Node, read back through its default factory.
				T.Custom cv = (T.Custom)Call(clt, r, "custom", os => os.write_value(new T.Custom() { m_oNode = shared }, (string)null), ins => ins.read_value());
				Assert.Equal("shared", cv.m_oNode.m_strName);
				Assert.Equal("b\u00f6x", Call(clt, r, "str", os => StringValueHelper.write(os, "b\u00f6x"), ins => StringValueHelper.read(ins)));
				// Arrays go as values; "arr" is just a name the Echo reads as a value.
				Assert.Equal(new int[] { 1, -2, 3 }, Call(clt, r, "arr", os => os.write_value(new int[] { 1, -2, 3 }, (string)null), ins => ins.read_value()));
				// A null element and a repeated element; the repeat comes back as the same object.
				T.Node[] arr = (T.Node[])Call(clt, r, "arr", os => os.write_value(new T.Node[] { shared, null, shared }, (string)null), ins => ins.read_value());
				Assert.Equal("shared", arr[0].m_strName);
				Assert.Same(arr[0], arr[2]);
				Assert.Null(arr[1]);
				// A leading null must not shift the element after it.
				arr = (T.Node[])Call(clt, r, "arr", os => os.write_value(new T.Node[] { null, shared }, (string)null), ins => ins.read_value());
				Assert.Null(arr[0]);
				Assert.Equal("shared", arr[1].m_strName);
				// A jagged array with a null row.
				int[][] jag = (int[][])Call(clt, r, "arr", os => os.write_value(new int[][] { null, new int[] { 4, 5 } }, (string)null), ins => ins.read_value());
				Assert.Null(jag[0]);
				Assert.Equal(new int[] { 4, 5 }, jag[1]);
				// Other has no factory under its id, so unmarshalling fails and arrives as
				// MARSHAL.
				Assert.Throws<MARSHAL>(() => Call(clt, r, "node", os => os.write_value(new T.Other(), (string)null), ins => ins.read_value()));
			}
			finally
			{
				clt.destroy();
				srv.destroy();
			}
		}
	}
}

namespace Dralevik.Tests.T
{
	/// A value type of a caller: a name and two references to its own kind.
	public class Node : StreamableValue
	{
		public string m_strName;
		public Node m_oLeft, m_oRight;
		/// <summary>
		/// Virtual so Other can report its own id.
		/// </summary>
		public virtual string[] _truncatable_ids() { return new string[] { "IDL:T/Node:1.0" }; }
		/// <summary>
		/// A value TypeCode with no members.
		/// </summary>
		public TypeCode _type() { return _ORB.ORB().create_value_tc(_truncatable_ids()[0], "Node", 0, null, null); }
		/// <summary>
		/// Must read in the order _write writes: name, left, right.
		/// </summary>
		public void _read(InputStream a_oIn) { m_strName = a_oIn.read_string(); m_oLeft = (Node)a_oIn.read_value(); m_oRight = (Node)a_oIn.read_value(); }
		public void _write(OutputStream a_oOut) { a_oOut.write_string(m_strName); a_oOut.write_value(m_oLeft, (string)null); a_oOut.write_value(m_oRight, (string)null); }
	}

	/// Found by its name for IDL:T/Node:1.0 where no factory is registered.
	public class NodeDefaultFactory : ValueFactory
	{
		public object read_value(InputStream a_oIn) { return a_oIn.read_value(new Node()); }
	}

	/// The IDL helper of Node, as an IDL compiler makes it; value arrays find the element type by it.
	public class NodeHelper
	{
		public static string id() { return "IDL:T/Node:1.0"; }
		public static TypeCode type() { return new Node()._type(); }
	}

	/// A custom-marshalled value that holds a Node.
	public class Custom : CustomValue
	{
		public Node m_oNode;
		public string[] _truncatable_ids() { return new string[] { "IDL:T/Custom:1.0" }; }
		public void marshal(DataOutputStream a_oOut) { a_oOut.write_Value(m_oNode); }
		public void unmarshal(DataInputStream a_oIn) { m_oNode = (Node)a_oIn.read_Value(); }
	}

	public class CustomDefaultFactory : ValueFactory
	{
		public object read_value(InputStream a_oIn) { return a_oIn.read_value(new Custom()); }
	}

	/// A value nobody has a factory for.
	public class Other : Node
	{
		public override string[] _truncatable_ids() { return new string[] { "IDL:T/Other:1.0" }; }
	}
}
