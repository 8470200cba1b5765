using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using Dralevik.CosNaming;
using Dralevik.CosNaming.NamingContextPackage;
using Dralevik.PortableServer;
using Xunit;

namespace Dralevik.Tests
{
	/// Remote and collocated calls over IIOP: a hand-written servant and stub, as a program's IDL mapping would make them.
	public class InvocationTests
	{
		const string ID = "IDL:dralevik/Test/Echo:1.0";

		/// "echo"(string, octets) -> string, octets reversed; "user" raises NotFound; "sys" raises BAD_PARAM; "note" is oneway; "sleep"(ms); "stop" shuts its ORB down.
		class Echo : Servant, InvokeHandler
		{
			public string m_strNote;
			public ManualResetEventSlim m_oNoted = new ManualResetEventSlim();
			public ORB m_oOrb;
			public bool m_bStopped;

			public override string[] _all_interfaces(POA a_oPoa, byte[] a_oid)
			{
				return new string[] { ID };
			}

			public OutputStream _invoke(string a_strOp, InputStream a_in, ResponseHandler a_resh)
			{
				OutputStream outp;
				switch (a_strOp)
				{
					case "echo":
						string str = a_in.read_string();
						byte[] data = new byte[a_in.read_ulong()];
						a_in.read_octet_array(data, 0, data.Length);
						Array.Reverse(data);
						outp = a_resh.createReply();
						outp.write_string(str + "!");
						outp.write_ulong((uint)data.Length);
						outp.write_octet_array(data, 0, data.Length);
						return outp;
					case "user":
						outp = a_resh.createExceptionReply();
						NotFoundHelper.write(outp, new NotFound(NotFoundReason.not_context, new NameComponent[] { new NameComponent("a", "b") }));
						return outp;
					case "sys":
						throw new BAD_PARAM(7, CompletionStatus.COMPLETED_NO);
					case "note":
						m_strNote = a_in.read_string();
						// OnewayDoesNotWait allows the caller under 250 ms, so a oneway that
						// waited for the servant would fail.
						Thread.Sleep(300);
						m_oNoted.Set();
						return null;
					case "sleep":
						Thread.Sleep(a_in.read_long());
						return a_resh.createReply();
					case "stop":
						m_oOrb.shutdown(false);
						// m_bStopped is set only after this pause, so
						// DestroyAfterShutdownInARequestWaitsForItsReply sees it true only if
						// destroy waited for this request.
						Thread.Sleep(300);
						m_bStopped = true;
						return a_resh.createReply();
				}
				// This is reached by any operation the switch does not name.
				throw new BAD_OPERATION();
			}
		}

		class EchoStub : ObjectImpl
		{
			public EchoStub(Dralevik.CORBA.Object a_obj)
			{
				_set_delegate(((ObjectImpl)a_obj)._get_delegate());
			}

			public override string[] _ids()
			{
				return new string[] { ID };
			}

			public string echo(string a_str, ref byte[] a_data)
			{
				// A RemarshalException means the request has to be built and sent again, so the
				// loop starts over with a new stream.
				while (true)
				{
					try
					{
						OutputStream outp = _request("echo", true);
						outp.write_string(a_str);
						outp.write_ulong((uint)a_data.Length);
						outp.write_octet_array(a_data, 0, a_data.Length);
						InputStream inp = _invoke(outp);
						string res = inp.read_string();
						// The reply's length prefix replaces the caller's array, so a_data may
						// come back a different size.
						a_data = new byte[inp.read_ulong()];
						inp.read_octet_array(a_data, 0, a_data.Length);
						return res;
					}
					catch (RemarshalException)
					{
					}
				}
			}

			/// <summary>
			/// When a_bResp is false, _request makes a oneway call and no reply is read.
			/// </summary>
			public void call(string a_strOp, bool a_bResp, Action<OutputStream> a_args)
			{
				while (true)
				{
					try
					{
						OutputStream outp = _request(a_strOp, a_bResp);
						a_args?.Invoke(outp);
						_invoke(outp);
						return;
					}
					catch (RemarshalException)
					{
					}
					catch (Dralevik.CORBA.portable.ApplicationException ae)
					{
						// Only NotFound is known by its repository id; any other user exception
						// becomes MARSHAL with that id.
						if (ae.getId() == NotFoundHelper.id())
							throw NotFoundHelper.read(ae.getInputStream());
						throw new MARSHAL(ae.getId());
					}
				}
			}
		}

		/// Serves an Echo on a new ORB; gives the server ORB, the servant and the IOR.
		static ORB Serve(out Echo a_oEcho, out string a_strIor, params string[] a_args)
		{
			POA root;
			ORB orb = Peers.StartOrb(out root, a_args);
			a_oEcho = new Echo { m_oOrb = orb };
			root.activate_object(a_oEcho);
			a_strIor = orb.object_to_string(root.servant_to_reference(a_oEcho));
			return orb;
		}

		static void Calls(EchoStub a_oStub, int a_iCount, int a_iSize)
		{
			for (int i = 0; i < a_iCount; i++)
			{
				byte[] data = new byte[a_iSize];
				// Seeding with i gives each call its own content, so a reply crossed over from
				// another call differs.
				new Random(i).NextBytes(data);
				byte[] back = data;
				Assert.Equal("x" + i + "!", a_oStub.echo("x" + i, ref back));
				// The servant reverses the octets, so they are reversed back before comparing.
				Array.Reverse(back);
				Assert.Equal(data, back);
			}
		}

		/// Four threads of their own make 25 calls each, on a_oStub1 and a_oStub2 in turn; each reply must reach its caller.
		static void CallsInParallel(EchoStub a_oStub1, EchoStub a_oStub2)
		{
			System.Threading.Tasks.Task[] tasks = new System.Threading.Tasks.Task[4];
			for (int t = 0; t < tasks.Length; t++)
			{
				EchoStub by = t % 2 == 0 ? a_oStub1 : a_oStub2;
				// Each task uses its own size (100 to 103), so a reply delivered to the wrong task
				// fails the length or content check.
				int size = 100 + t;
				tasks[t] = System.Threading.Tasks.Task.Factory.StartNew(() => Calls(by, 25, size), System.Threading.Tasks.TaskCreationOptions.LongRunning);
			}
			Assert.True(System.Threading.Tasks.Task.WaitAll(tasks, 5000));
		}

		[Fact]
		public void TwoWayCallsToAnotherOrbShareOneConnection()
		{
			Echo echo;
			string ior;
			POA croot;
			ORB srv = Serve(out echo, out ior);
			ORB clt = Peers.StartOrb(out croot);
			try
			{
				EchoStub stub = new EchoStub(clt.string_to_object(ior));
				Calls(stub, 20, 100);
				EchoStub other = new EchoStub(clt.string_to_object(ior));
				Calls(other, 2, 10);
				CallsInParallel(stub, other);
				// Both stubs come from one IOR on one client ORB and must end up on the same
				// connection object.
				Assert.Same(((Dralevik.CORBA.Impl.ObjectBaseImpl)stub._get_delegate()).object_reference().Connection, ((Dralevik.CORBA.Impl.ObjectBaseImpl)other._get_delegate()).object_reference().Connection);
			}
			finally
			{
				clt.destroy();
				srv.destroy();
			}
		}

		/// Runs a_test with a stub on an Echo served by the caller's own ORB (the InterORB path).
		static void Local(Action<EchoStub, Echo> a_test, params string[] a_args)
		{
			Echo echo;
			string ior;
			ORB orb = Serve(out echo, out ior, a_args);
			try
			{
				EchoStub stub = new EchoStub(orb.string_to_object(ior));
				a_test(stub, echo);
				// Checked after a_test, so the calls went over the in-process connection and not
				// over TCP.
				Assert.IsType<Dralevik.CORBA.Impl.CltConInterORB>(((Dralevik.CORBA.Impl.ObjectBaseImpl)stub._get_delegate()).object_reference().Connection);
			}
			finally
			{
				orb.destroy();
			}
		}

		[Fact]
		public void TwoWayCallToAnObjectOfTheCallersOwnOrb()
		{
			Local((stub, echo) =>
			{
				Calls(stub, 5, 100);
				CallsInParallel(stub, stub);
				Assert.True(stub._is_a(ID));
				Assert.False(stub._non_existent());
			});
		}

		[Fact]
		public void CollocatedErrorPathsKeepRepliesApart()
		{
			Local((stub, echo) =>
			{
				// a oneway that raises must leave no reply behind for this thread's next call
				stub.call("sys", false, null);
				stub.call("note", false, o => o.write_string("own"));
				Assert.True(echo.m_oNoted.Wait(2000));
				Calls(stub, 1, 10);
				Assert.Throws<NotFound>(() => stub.call("user", true, null));
				Assert.Throws<BAD_PARAM>(() => stub.call("sys", true, null));
				// the late reply of a timed out call is not taken for the next call's
				Assert.Throws<COMM_FAILURE>(() => stub.call("sleep", true, o => o.write_long(1000)));
				// The sleep lasts 1000 ms and the timeout is 500 ms, so the late reply arrives
				// within about 500 ms more; 800 ms lets it land before the next calls.
				Thread.Sleep(800);
				Calls(stub, 2, 10);
			}, "-LocReq", "TRUE", "-CltRecTimeout", "500");
		}

		/// Runs a_test with a stub on an Echo served by another ORB.
		static void Remote(string[] a_srvArgs, string[] a_cltArgs, Action<ORB, EchoStub, Echo> a_test)
		{
			Echo echo;
			string ior;
			POA croot;
			ORB srv = Serve(out echo, out ior, a_srvArgs);
			ORB clt = Peers.StartOrb(out croot, a_cltArgs);
			try
			{
				a_test(clt, new EchoStub(clt.string_to_object(ior)), echo);
			}
			finally
			{
				clt.destroy();
				srv.destroy();
			}
		}

		[Fact]
		public void ExceptionsArriveAsRaised()
		{
			Remote(new string[0], new string[0], (clt, stub, echo) =>
			{
				NotFound nf = Assert.Throws<NotFound>(() => stub.call("user", true, null));
				Assert.Equal(NotFoundReason.not_context, nf.why);
				Assert.Equal("b", nf.rest_of_name[0].kind);
				BAD_PARAM bp = Assert.Throws<BAD_PARAM>(() => stub.call("sys", true, null));
				Assert.Equal(7u, bp.minor);
				Assert.Throws<BAD_OPERATION>(() => stub.call("nosuch", true, null));
				Calls(stub, 1, 10);
			});
		}

		[Fact]
		public void OnewayDoesNotWait()
		{
			Remote(new string[0], new string[0], (clt, stub, echo) =>
			{
				Calls(stub, 1, 10);
				int start = Environment.TickCount;
				stub.call("note", false, o => o.write_string("hi"));
				// TickCount wraps only after about 24.9 days, so the difference is fine over such
				// a short span.
				Assert.True(Environment.TickCount - start < 250);
				Assert.True(echo.m_oNoted.Wait(2000));
				Assert.Equal("hi", echo.m_strNote);
				// a oneway that raises gets no reply: the connection goes on
				stub.call("sys", false, null);
				// This gives the servant time to raise before the next calls on the same
				// connection.
				Thread.Sleep(200);
				Calls(stub, 3, 10);
			});
		}

		[Fact]
		public void ReceiveTimeoutGivesCommFailure()
		{
			Remote(new string[0], new string[] { "-CltRecTimeout", "300" }, (clt, stub, echo) =>
			{
				Assert.Throws<COMM_FAILURE>(() => stub.call("sleep", true, o => o.write_long(800)));
			});
		}

		[Fact]
		public void DestroyAfterShutdownInARequestWaitsForItsReply()
		{
			Remote(new string[0], new string[0], (clt, stub, echo) =>
			{
				// The call runs on its own thread because run below blocks until "stop" shuts the
				// server ORB down.
				System.Threading.Tasks.Task call = System.Threading.Tasks.Task.Factory.StartNew(() => stub.call("stop", true, null), System.Threading.Tasks.TaskCreationOptions.LongRunning);
				echo.m_oOrb.run();
				echo.m_oOrb.destroy();
				Assert.True(echo.m_bStopped);
				Assert.True(call.Wait(2000));
			});
		}

		[Fact]
		public void CallWhileTheOnlyWorkerIsBusyAddsOneWorker()
		{
			// "-TP 1" starts the server with one worker thread.
			Remote(new string[] { "-TP", "1" }, new string[0], (clt, stub, echo) =>
			{
				System.Threading.Tasks.Task slow = System.Threading.Tasks.Task.Factory.StartNew(() => stub.call("sleep", true, o => o.write_long(1000)), System.Threading.Tasks.TaskCreationOptions.LongRunning);
				// The pause lets the slow call take the only worker before the next call arrives.
				Thread.Sleep(300);
				Calls(stub, 1, 10);
				Assert.True(slow.Wait(5000));
				// One worker was added for the second call, and only one.
				Assert.Equal(2, ((Dralevik.CORBA.Impl.ORBImpl)echo.m_oOrb).SrvThdPool.count);
			});
		}

		[Theory]
		[InlineData("-IIOPVers 1.0 -BigEndi TRUE", "")]
		[InlineData("-IIOPVers 1.1", "-BigEndi TRUE -LocReq TRUE")]
		[InlineData("-BigEndi TRUE", "-IIOPVers 1.1 -BigEndi FALSE")]
		[InlineData("", "-IIOPVers 1.0 -BigEndi TRUE -LocReq TRUE")]
		public void VersionsAndByteOrdersInteroperate(string a_strSrv, string a_strClt)
		{
			Remote(a_strSrv.Split(' ', StringSplitOptions.RemoveEmptyEntries), a_strClt.Split(' ', StringSplitOptions.RemoveEmptyEntries), (clt, stub, echo) =>
			{
				// With 1000 octets, each call crosses the 8-aligned body in the other side's byte
				// order and GIOP version.
				Calls(stub, 2, 1000);
				Assert.Throws<NotFound>(() => stub.call("user", true, null));
			});
		}

		[Fact]
		public void MegabyteArgumentAndResultCrossWhole()
		{
			// 1 << 20 is 1048576 octets each way.
			Remote(new string[0], new string[0], (clt, stub, echo) => Calls(stub, 2, 1 << 20));
		}

		[Fact]
		public void PseudoOperationsOnARemoteReference()
		{
			Remote(new string[0], new string[0], (clt, stub, echo) =>
			{
				Assert.True(stub._is_a(ID));
				Assert.False(stub._is_a("IDL:dralevik/Test/Other:1.0"));
				Assert.False(stub._non_existent());
				EchoStub same = new EchoStub(clt.string_to_object(clt.object_to_string(stub)));
				Assert.True(stub._is_equivalent(same));
				Assert.Equal(stub._hash(1000), same._hash(1000));
				// _hash(10) must stay within 0..10.
				Assert.InRange(stub._hash(10), 0, 10);
				Assert.Same(clt, stub._get_delegate().orb(stub));
			});
		}

		[Fact]
		public void UnknownObjectKeyGivesObjectNotExist()
		{
			Remote(new string[0], new string[0], (clt, stub, echo) =>
			{
				// The port is the server's own, so the request reaches a live ORB that has no
				// object under this key.
				EchoStub none = new EchoStub(clt.string_to_object("corbaloc::1.2@127.0.0.1:" + ((Dralevik.CORBA.Impl.ObjectBaseImpl)stub._get_delegate()).object_reference().Port + "/NoSuchKey"));
				Assert.Throws<OBJECT_NOT_EXIST>(() => none.call("echo", true, null));
				Assert.True(none._non_existent());
			});
		}

		[Theory]
		[InlineData("-LocReq FALSE")]
		[InlineData("-LocReq TRUE")]
		public void LocationForwardFromOmniMapperIsFollowed(string a_strClt)
		{
			Remote(new string[0], a_strClt.Split(' '), (clt, stub, echo) =>
			{
				string dir = Directory.CreateTempSubdirectory("map").FullName;
				// The mapper forwards the name Echo to the stub's IOR.
				File.WriteAllText(dir + "/map.cfg", "Echo " + clt.object_to_string(stub) + "\n");
				int port = Peers.FreePort();
				Process mapper = Peers.StartOnLoopback(dir, "omniMapper", "-v -port " + port + " -config " + dir + "/map.cfg", port);
				try
				{
					EchoStub fwd = new EchoStub(clt.string_to_object("corbaloc::127.0.0.1:" + port + "/Echo"));
					Calls(fwd, 2, 10);
				}
				finally
				{
					mapper.Kill();
					mapper.WaitForExit();
					Directory.Delete(dir, true);
				}
			});
		}

		[Fact]
		public void FragmentedGiop12RequestIsReassembled()
		{
			Remote(new string[0], new string[0], (clt, stub, echo) =>
			{
				Dralevik.CORBA.Impl.ObjectReference oref = ((Dralevik.CORBA.Impl.ObjectBaseImpl)stub._get_delegate()).object_reference();
				byte[] b = EchoRequest(oref.get_OBJKEY(), "frag", 42);
				using (TcpClient tcp = new TcpClient("127.0.0.1", int.Parse(oref.Port)))
				{
					NetworkStream ns = tcp.GetStream();
					// This splits the body at a multiple of 8 near its half; for example, 200
					// octets give 200 / 16 * 8 = 96.
					int first = b.Length / 16 * 8;
					// Type 0 is a Request; flags 3 mean little endian plus more fragments follow.
					Send(ns, 0, 3, b[..first]);
					// Type 7 is a Fragment; it starts with the request id 5, then the next 8
					// octets.
					Send(ns, 7, 3, BitConverter.GetBytes(5u), b[first..(first + 8)]);
					// Flags 1 mark the last fragment, which carries the rest of the body.
					Send(ns, 7, 1, BitConverter.GetBytes(5u), b[(first + 8)..]);
					tcp.ReceiveTimeout = 3000;
					EchoReply(ns, "frag", 42);
				}
			});
		}

		[Fact]
		public void FragmentsOfTwoConnectionsWithOneRequestIdStayApart()
		{
			Remote(new string[0], new string[0], (clt, stub, echo) =>
			{
				Dralevik.CORBA.Impl.ObjectReference oref = ((Dralevik.CORBA.Impl.ObjectBaseImpl)stub._get_delegate()).object_reference();
				byte[] a = EchoRequest(oref.get_OBJKEY(), "frag", 42), b = EchoRequest(oref.get_OBJKEY(), "gram", 43);
				int first = a.Length / 16 * 8;
				using (TcpClient ta = new TcpClient("127.0.0.1", int.Parse(oref.Port)), tb = new TcpClient("127.0.0.1", int.Parse(oref.Port)))
				{
					NetworkStream na = ta.GetStream(), nb = tb.GetStream();
					// a fragment of no known request is passed over
					Send(na, 7, 1, BitConverter.GetBytes(9u), new byte[8]);
					// both requests have id 5; each connection's fragments go to its own request
					Send(na, 0, 3, a[..first]);
					// The pauses make the server hold connection a's partial request 5 when
					// connection b's request 5 starts.
					Thread.Sleep(200);
					Send(nb, 0, 3, b[..first]);
					Thread.Sleep(200);
					Send(na, 7, 1, BitConverter.GetBytes(5u), a[first..]);
					Send(nb, 7, 1, BitConverter.GetBytes(5u), b[first..]);
					ta.ReceiveTimeout = tb.ReceiveTimeout = 3000;
					EchoReply(na, "frag", 42);
					EchoReply(nb, "gram", 43);
				}
			});
		}

		/// The little endian GIOP 1.2 Request body (request id 5, wants a reply) of "echo"(a_str of four letters, 99 zero octets and a_last) to a_key.
		static byte[] EchoRequest(byte[] a_key, string a_str, byte a_last)
		{
			// header fields (response flags 1, SYNC_WITH_SERVER, wants a reply), then the arguments at an 8-aligned offset
			MemoryStream body = new MemoryStream();
			BinaryWriter w = new BinaryWriter(body);
			// Offsets count from the start of the message, so the 12-octet GIOP header that Send
			// puts before the body is included. For example, a body of 13 octets with n = 8 pads
			// to 20, since 20 + 12 = 32.
			Action<int> align = n => { while ((body.Length + 12) % n != 0) w.Write((byte)0); };
			// Request id 5, response flags 1, three reserved octets, and target address form 0
			// followed by the object key.
			w.Write(5u); w.Write((byte)1); w.Write(new byte[3]); w.Write((short)0); align(4);
			w.Write((uint)a_key.Length); w.Write(a_key); align(4);
			// Operation name length 5 covers "echo" and its terminating zero; 0u means no service
			// contexts. GIOP 1.2 starts the arguments 8-aligned.
			w.Write(5u); w.Write("echo\0".ToCharArray()); align(4); w.Write(0u); align(8);
			// BinaryWriter writes chars in UTF-8, so a letter takes one octet. The 100 octets are
			// 99 zeros then a_last, so a_last comes back first.
			w.Write((uint)a_str.Length + 1); w.Write((a_str + "\0").ToCharArray()); align(4); w.Write(100u); w.Write(new byte[99]); w.Write(a_last);
			return body.ToArray();
		}

		/// Reads the reply to EchoRequest(a_str, a_last) from a_ns: request id 5, NO_EXCEPTION, a_str + "!", a_last first.
		static void EchoReply(NetworkStream a_ns, string a_str, byte a_last)
		{
			byte[] reply = new byte[64];
			int n = 0;
			// Octets 0..40 are needed. A four-letter a_str puts the reply's fixed layout at these
			// offsets: the header up to 12, the request id at 12, the status at 16, the context
			// count at 20, the body at 24 (string length), the chars at 28, the octet count at 36
			// and the reversed octets at 40.
			while (n < 41)
			{
				int r = a_ns.Read(reply, n, reply.Length - n);
				Assert.True(r > 0);
				n += r;
			}
			// Octet 7 of the header is the message type; 1 is a Reply.
			Assert.Equal(1, reply[7]);
			Assert.Equal(5u, BitConverter.ToUInt32(reply, 12));
			Assert.Equal(0u, BitConverter.ToUInt32(reply, 16));
			Assert.Equal(a_str + "!", System.Text.Encoding.ASCII.GetString(reply, 28, 5));
			Assert.Equal(a_last, reply[40]);
		}

		/// Writes one little endian GIOP 1.2 message of a_type with a_flags (1 little endian, 2 more fragments follow).
		static void Send(NetworkStream a_ns, byte a_type, byte a_flags, params byte[][] a_parts)
		{
			int len = 0;
			foreach (byte[] p in a_parts)
				len += p.Length;
			// Magic, then version 1.2, flags and type, as the 8 octets before the size.
			a_ns.Write(new byte[] { (byte)'G', (byte)'I', (byte)'O', (byte)'P', 1, 2, a_flags, a_type });
			a_ns.Write(BitConverter.GetBytes((uint)len));
			foreach (byte[] p in a_parts)
				a_ns.Write(p);
		}
	}
}
