using Dralevik.CONV_FRAME;
using Dralevik.GIOP;
using Dralevik.MCSystem.Net.Sockets;
using Dralevik.MCSystem.Threading;
using Dralevik.CORBA.portable;
using System;
using System.Collections;
using System.IO;
using System.Net;

namespace Dralevik.CORBA.Impl {
	/// <summary>
	/// Per-request handshake between the receiving thread and the caller. The receiving thread sets
	/// ReceivedEvent, then blocks on ReleaseEvent until the caller has taken the shared m_oBuffer
	/// and m_exReceive, because reading the next message replaces both.
	/// </summary>
	class CltConEvents {
		public AutoResetEvent m_ReceivedEvent = new AutoResetEvent(false);
		public AutoResetEvent m_ReleaseEvent = new AutoResetEvent(false);
	}

	/// <exclude />
	internal abstract class CltCon {
		protected string m_strIpHostName;
		protected string m_strHostPortNr;
		protected TcpClient m_SocketForServer;
		protected System.Net.Sockets.NetworkStream m_NetworkStream;
		protected Buffer m_oBuffer;
		protected Exception m_exReceive = null;
		protected Exception m_exConnect = null;
		protected Exception m_exSend = null;
		protected int m_iReceiveTimeout;
		protected ConType m_oConType;
		protected ORBImpl m_oOrbImp = null;
		protected Thread m_ReceivingThread;
		protected AutoResetEvent m_ReleaseEvent;
		protected System.Collections.Hashtable m_EventHash;

		protected uint m_uiCharCodeSetId = 0;
		protected uint m_uiWcharCodeSetId = 0;

		public CDRCodecInStream m_oCDRCodecInStream;

		protected abstract int recv(Buffer a_Buffer, int a_lSize, int a_iOffSet);

		#region BROADCAST_FEATURE
		/// <summary>
		/// Code set for char data, negotiated from the code set component
		///   of the object reference.
		/// </summary>
		public uint CharCodeSet {
			get { return m_uiCharCodeSetId; }
		}
		/// <summary>
		///   Code set for wchar data, negotiated from the code set component
		///   of the object reference.
		/// </summary>
		public uint WcharCodeSet {
			get { return m_uiWcharCodeSetId; }
		}

		protected bool m_bCodeSetWasSent = false;

		public bool CodeSetWasSent {
			get { return m_bCodeSetWasSent; }
			set { m_bCodeSetWasSent = value; }
		}

		#endregion BROADCAST_FEATURE

		/// <summary>
		/// Use count of references sharing this connection. It starts at 1 for the reference that
		/// caused its creation, and CltConMng closes the connection when it drops below 1.
		/// </summary>
		protected int m_iCount = 1;

		public int Count {
			get { return m_iCount; }
			set { m_iCount = value; }
		}

		public CltCon(ORBImpl a_oOrbImp, CodeSetComponentInfo a_oCodeSetComponentInfo) {
			m_oOrbImp = a_oOrbImp;
			DetermineCodeSet(a_oCodeSetComponentInfo);
		}
		/// <summary>
		/// Konstruktor für die Clientspezifische Klasse. 
		/// </summary>
		/// <param name = "a_strHost"> Gibt den Namen des Host mit, wo die Verbindung hin soll </param>
		/// <param name = "a_strPort"> Gibt den Port an auf die die Verbindung soll. </param>
		/// <param name = "a_oConType"> Gibt den Verbindungstyp mit aus der CORBA Referenz, erlaubte Parameter sind
		/// TCP, SSL oder TLS </param>
		public CltCon(ORBImpl a_oOrbImp, string a_strHost, string a_strPort, ConType a_oConType, CodeSetComponentInfo a_oCodeSetComponentInfo) {
			m_oOrbImp = a_oOrbImp;
			m_oConType = a_oConType;
			DetermineCodeSet(a_oCodeSetComponentInfo);
			// An InterORB connection leaves the stream, the event table and the decoder null. Its
			// subclass overrides send and recv, so none of them is used.
			if (a_oConType == ConType.InterORB)
				// Funktionalität wird über andere Connection Klasse abgewickelt
				return;

			m_strIpHostName = a_strHost;
			m_strHostPortNr = a_strPort;
			m_oCDRCodecInStream = new CDRCodecInStream(m_oOrbImp);
			// Keyed by request id. The receiving thread and the senders touch the table
			// concurrently, so it is synchronized.
			m_EventHash = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
			m_ReleaseEvent = new AutoResetEvent(false);
		}

		/// <summary>
		/// Picks the code sets for this connection in this order: the peer's native set if it
		/// equals ours; the peer's native set if it is among our conversion sets; our native set if
		/// it is among the peer's; the first common conversion set in the peer's order; otherwise
		/// UTF-8 for char and UTF-16 for wchar. Zero means "not yet found", so a set with id 0 is
		/// never picked by the search loops.
		/// </summary>
		void DetermineCodeSet(Dralevik.CONV_FRAME.CodeSetComponentInfo a_oCodeSetComponentInfo) {
			#region char code set
			m_uiCharCodeSetId = 0;
			// A peer native char set of 0 is taken as ISO 8859-1 without negotiating.
			if (a_oCodeSetComponentInfo.ForCharData.native_code_set == 0)
				m_uiCharCodeSetId = PDUTool.CodeSetId.ISO8859_1;
			else
				if (a_oCodeSetComponentInfo.ForCharData.native_code_set != PDUTool.NativeCodeSetComponentInfo.ForCharData.native_code_set) {
					try {
						foreach (uint uiCodeSetId in PDUTool.NativeCodeSetComponentInfo.ForCharData.conversion_code_sets) {
							if (uiCodeSetId == a_oCodeSetComponentInfo.ForCharData.native_code_set) {
								m_uiCharCodeSetId = uiCodeSetId;
								break;
							}
						}
						if (m_uiCharCodeSetId == 0) {
							foreach (uint uiCodeSetId in a_oCodeSetComponentInfo.ForCharData.conversion_code_sets) {
								if (uiCodeSetId == PDUTool.NativeCodeSetComponentInfo.ForCharData.native_code_set) {
									m_uiCharCodeSetId = uiCodeSetId;
									break;
								}
							}
						}
						if (m_uiCharCodeSetId == 0) {
							foreach (uint uiCltCS in a_oCodeSetComponentInfo.ForCharData.conversion_code_sets) {
								foreach (uint uiSrvCS in PDUTool.NativeCodeSetComponentInfo.ForCharData.conversion_code_sets) {
									if (uiCltCS == uiSrvCS) {
										m_uiCharCodeSetId = uiSrvCS;
										break;
									}
								}
								if (m_uiCharCodeSetId != 0)
									break;
							}
						}
					}
					catch {
					}
					if (m_uiCharCodeSetId == 0)
						m_uiCharCodeSetId = PDUTool.CodeSetId.UTF_8;
				}
				else {
					m_uiCharCodeSetId = a_oCodeSetComponentInfo.ForCharData.native_code_set;
				}
			#endregion char code set
			#region wchar code set
			// Unlike char, a wchar native set of 0 gets no default here.
			m_uiWcharCodeSetId = 0;
			if (a_oCodeSetComponentInfo.ForWcharData.native_code_set != PDUTool.NativeCodeSetComponentInfo.ForWcharData.native_code_set) {
				try {
					foreach (uint uiCodeSetId in PDUTool.NativeCodeSetComponentInfo.ForWcharData.conversion_code_sets) {
						if (uiCodeSetId == a_oCodeSetComponentInfo.ForWcharData.native_code_set) {
							m_uiWcharCodeSetId = uiCodeSetId;
							break;
						}
					}
					if (m_uiWcharCodeSetId == 0) {
						foreach (uint uiCodeSetId in a_oCodeSetComponentInfo.ForWcharData.conversion_code_sets) {
							if (uiCodeSetId == PDUTool.NativeCodeSetComponentInfo.ForWcharData.native_code_set) {
								m_uiWcharCodeSetId = uiCodeSetId;
								break;
							}
						}
					}
					if (m_uiWcharCodeSetId == 0) {
						foreach (uint uiCltCS in a_oCodeSetComponentInfo.ForWcharData.conversion_code_sets) {
							foreach (uint uiSrvCS in PDUTool.NativeCodeSetComponentInfo.ForWcharData.conversion_code_sets) {
								if (uiCltCS == uiSrvCS) {
									m_uiWcharCodeSetId = uiSrvCS;
									break;
								}
							}
							if (m_uiWcharCodeSetId != 0)
								break;
						}
					}
				}
				catch {
				}
				if (m_uiWcharCodeSetId == 0)
					m_uiWcharCodeSetId = PDUTool.CodeSetId.UTF_16;
			}
			else
				m_uiWcharCodeSetId = a_oCodeSetComponentInfo.ForWcharData.native_code_set;
			#endregion wchar code set
		}

		/// <summary>
		/// Destructor Clientkonnection, Hier wird das Objekt aufgeräumt. Der Thread wird abgebaut und
		/// Kontakt zum Server abgebaut.
		/// </summary>
		~CltCon() {
			// Exceptions are swallowed because the finalizer may run after the ORB or the socket
			// is already gone.
			try {
				m_oOrbImp.Debug.WriteLine(10, "~CltCon: Destroy client connection");
			}
			catch {
			}
			try {
				disconnect(true);
			}
			catch {
			}
		}
		/// <summary>
		/// In Connect wird die eigentliche Verbindung zum Server aufgebaut und der Thread zum
		/// Datenempfang erzeugt. Immer wenn auf eine Referenz zugegriffen wird, kann es passieren das die 
		/// Verbindung neu erstellt werden muss.
		/// </summary>

		public virtual void connect() {
			m_exReceive = null;
			m_exConnect = null;

			// With zero or fewer retries no attempt is made and COMM_FAILURE is thrown at once.
			// Each failed attempt waits m_iConnectRetriesInterval ms before the next.
			for (int i = m_oOrbImp.prop.m_iConnectRetries; i > 0; i--) {
				try {
					m_oOrbImp.Debug.WriteLine(2, "Create new client connection"
						, " To  Remote-Host:" + m_strIpHostName
						+ " Remote Port:" + m_strHostPortNr
						+ " Type:" + m_oConType);
					m_SocketForServer = new TcpClient();
					// IPAddress.Parse throws FormatException for anything that is not a literal
					// address, which sends the name through DNS.
					try {
						// It's an IP address string. So the neutral IPAddress.Parse() method
						// can be used.
						IPAddress ipHostAddress = IPAddress.Parse(m_strIpHostName);
						m_SocketForServer.Connect(ipHostAddress, Convert.ToInt32(m_strHostPortNr));
					}
					catch (FormatException) {
						// It's a host name. So the IP address has to be retrieved via
						// DNS lookup.
						m_SocketForServer.Connect(m_strIpHostName, Convert.ToInt32(m_strHostPortNr));
					}
					m_NetworkStream = m_SocketForServer.GetStream();
					m_oOrbImp.Debug.WriteLine(2, "Connected as client"
						, " To  Remote-Host:" + m_strIpHostName
						+ " Remote Port:" + m_strHostPortNr
						+ " Type:" + m_oConType);
					if (m_oOrbImp.prop.m_iCltRecTimeOut > 0) {
						m_iReceiveTimeout = m_oOrbImp.prop.m_iCltRecTimeOut;
						m_oOrbImp.Debug.WriteLine(2, "Set ReceiveTimeout:" + m_iReceiveTimeout);
					}
					else {
						// A configured receive timeout of 0 or less means recv(uint) waits without
						// limit.
						m_iReceiveTimeout = System.Threading.Timeout.Infinite;
					}

					m_SocketForServer.SendTimeout = m_oOrbImp.prop.m_iCltSndTimeOut;
					if (m_oOrbImp.prop.m_iCltSndTimeOut > 0)
						m_oOrbImp.Debug.WriteLine(2, "Set SendTimeout:" + m_SocketForServer.SendTimeout);
					m_ReceivingThread = new Thread(new System.Threading.ThreadStart(InitReceive));
					// A background thread does not keep the process alive at exit.
					m_ReceivingThread.IsBackground = true;
					m_ReceivingThread.Name = "CltCon";
				}
				catch (Exception ex) {
					// The next connection must again carry the code set context.
					m_bCodeSetWasSent = false;
					m_oOrbImp.Debug.WriteLine(1, ex.ToString());
					System.Threading.Thread.Sleep(m_oOrbImp.prop.m_iConnectRetriesInterval);
					continue;
				}
				return;
			}
			m_exConnect = new COMM_FAILURE("Connection attempt failed.");
			throw m_exConnect;
		}

		/// <summary>
		/// Trennt die vorhandene Verbindung.
		/// </summary>
		public virtual void disconnect(bool bCloseMessage) {
			lock (this) {
				// A null stream means the connection is already closed, so repeated calls do
				// nothing.
				if (m_NetworkStream == null)
					return;

				m_oOrbImp.Debug.WriteLine(2, "Close client connection"
					, " To  Remote-Host:" + m_strIpHostName
					+ " Remote Port:" + m_strHostPortNr
					+ " Type:" + m_oConType);

				try {
					if (bCloseMessage) {
						PDUCloseConnectionOutStream closeconnection = new PDUCloseConnectionOutStream(m_oOrbImp);
						// Sent with no response expected and not as a request. No event entry is
						// created, the code set rule does not apply, and the stream is not null,
						// so send does not reconnect. Re-entering lock(this) is allowed by
						// Monitor.
						send(closeconnection.getBuffer(), false, false, false, 0);
					}
					this.disconnect();
				}
				catch {
				}

				m_bCodeSetWasSent = false;

				if (m_NetworkStream != null) {
					m_NetworkStream.Close();
					m_NetworkStream = null;
				}
				if (m_SocketForServer != null) {
					m_SocketForServer.Close();
					m_SocketForServer = null;
				}
			}
		}

		protected virtual void disconnect() {
		}

		/// <summary>
		/// ReadMsg Liest eine Nachricht aus dem Recv Pufffer. Hier wird der GIOPmsgType von
		/// der Nachricht ermittelt.
		/// </summary>
		/// <returns></returns>
		protected MsgType_1_1 ReadMsg() {
			// A fresh buffer for each message, because a caller may still hold the previous one
			// returned by recv(uint).
			m_oBuffer = new Buffer(true);
			//
			//	* Empfangen des Nachrichtenkopfes
			//
			int iReceivedSize = recv(m_oBuffer, PDUTool.GIOPHeaderLen, 0);
			if (iReceivedSize >= PDUTool.GIOPHeaderLen) {
				//  Prüft ob Giop Kennung im Nachrichtenkopf ist
				// auch hier kann es passieren das Einstellungen im ORB nicht stimmen evelt.
				// auf Little und Bigindien einstellungen überprüfen.
				int iMsgType = PDUTool.getMsgType(m_oBuffer.getStream());
				if (iMsgType < 0) {
					throw new IOException("No GIOP Message.");
				}
				m_oBuffer.BigEndianess = PDUTool.MsgIsBigEndianCoded(m_oBuffer.getStream());
				// jetzt die Größe der Nachricht evaluieren..
				// So wird fesgestellt wie lange der Array sein muß für den Empfang
				// für die Rest-Nachricht
				int iMsgSize = PDUTool.EvaluateMsgLength(m_oBuffer.getStream());
				if (iReceivedSize == PDUTool.GIOPHeaderLen) {
					m_oBuffer.Length = iMsgSize + PDUTool.GIOPHeaderLen;
					//mit den ermittelten Informationen wird die Nachricht komplettiert.
					recv(m_oBuffer, iMsgSize, PDUTool.GIOPHeaderLen);
				}
				return (MsgType_1_1)iMsgType;
			}
			throw new IOException("GIOP header too short.");

		}

		void InitReceive() {
			Thread ct = Thread.CurrentThread;
			m_oOrbImp.Debug.WriteLine(2, "Client thread started");
			try {
				while (true) {
					MsgType_1_1 iMsgType = ReadMsg();
					if (iMsgType == MsgType_1_1.CloseConnection) {
						lock (this) {
							m_oOrbImp.Debug.WriteLine(2, "CloseConnection received");
							disconnect(false);
							object[] keys;
							// Enumerating a synchronized Hashtable is not thread-safe, so the keys
							// are copied under its lock first.
							lock (m_EventHash) {
								keys = new object[m_EventHash.Keys.Count];
								m_EventHash.Keys.CopyTo(keys, 0);
							}
							// m_exReceive is shared, so waiters are woken one at a time. Each one
							// is released before the field is cleared for the next.
							// RemarshalException tells the caller to send the request again.
							foreach (uint uiKey in keys) {
								m_exReceive = new RemarshalException();
								CltConEvents ev = (CltConEvents)m_EventHash[uiKey];
								ev.m_ReceivedEvent.Set();
								ev.m_ReleaseEvent.WaitOne();
								m_EventHash.Remove(uiKey);
								m_exReceive = null;
							}
							m_oOrbImp.Debug.WriteLine(2, "Client thread terminating");
							Thread.FreeDataSlot();
							return;
						}
					}
					else {
						uint uiMsgId = m_oCDRCodecInStream.getMsgId(m_oBuffer);
						CltConEvents ev = (CltConEvents)m_EventHash[uiMsgId];
						ev.m_ReceivedEvent.Set();
						// Waits until the caller has taken m_oBuffer before ReadMsg overwrites it.
						ev.m_ReleaseEvent.WaitOne();
						// For a fragmented message the entry stays, so the later fragments reach
						// the same waiter.
						if (!PDUTool.isFragmentation(m_oBuffer.getStream()))
							m_EventHash.Remove(uiMsgId);
						continue;
					}
				}
			}
			catch (Exception e) {
				lock (this) {
					try {
						m_oOrbImp.Debug.WriteLine(1, e.ToString());
						disconnect(false);
						object[] keys;
						lock (m_EventHash) {
							keys = new object[m_EventHash.Keys.Count];
							m_EventHash.Keys.CopyTo(keys, 0);
						}
						// Same wake-up as for CloseConnection, but every pending call gets the
						// read error.
						foreach (uint uiKey in keys) {
							m_exReceive = new IOException(e.Message);
							CltConEvents ev = (CltConEvents)m_EventHash[uiKey];
							ev.m_ReceivedEvent.Set();
							ev.m_ReleaseEvent.WaitOne();
							m_EventHash.Remove(uiKey);
							m_exReceive = null;
						}
						m_oOrbImp.Debug.WriteLine(2, "Client thread terminating");
						Thread.FreeDataSlot();
						return;
					}
					catch {
						return;
					}
				}
			}
		}

		public virtual Buffer recv(uint uiReplyId) {
			m_oOrbImp.Debug.WriteLine(5, "Receiving ...");
			CltConEvents ev = (CltConEvents)m_EventHash[uiReplyId];
			if (!ev.m_ReceivedEvent.WaitOne(m_iReceiveTimeout, false)) {
				// On timeout ReleaseEvent is set in advance, so a reply that arrives later does
				// not block the receiving thread. The entry stays in the table.
				ev.m_ReleaseEvent.Set();
				throw new IOException("Timeout received");
			}
			if (m_exReceive != null) {
				// Both the exception and the buffer are captured before ReleaseEvent, because the
				// receiving thread clears m_exReceive and replaces m_oBuffer right after release.
				Exception ex = m_exReceive;
				ev.m_ReleaseEvent.Set();
				throw ex;
			}
			Buffer oBuffer = m_oBuffer;
			ev.m_ReleaseEvent.Set();
			return oBuffer;
		}

		public void AddToEventHash(Buffer a_Buffer, uint uiRequestId) {
		}

		/// <summary>
		/// Sendet nachrichten an den Server.
		/// </summary>
		/// <param name="a_Buffer">Nachricht mit der Verbindung aufgebaut werden soll. </param>
		/// <param name="bResponseExpected">Wird geprüft ob der Merker gesetzt ist
		/// wird ein IIOPReply erwartet.</param>

		public virtual int send(Buffer a_Buffer, bool bResponseExpected, bool bHasCodeSetInfo, bool bIsRequest, uint uiRequestId) {
			m_exSend = null;
			m_exConnect=null;
			lock (this) {
				if (m_exSend != null)
					throw m_exSend;
				if (m_exConnect != null)
					throw m_exConnect;
				// A request without code set context on a connection that has not yet carried one
				// is refused. The caller then marshals it again with the context.
				if (!m_bCodeSetWasSent && !bHasCodeSetInfo) {
					if (bIsRequest) {
						throw new RemarshalException();
					}
				}
				// The stream is null after a disconnect. The connection is then re-established
				// lazily on the next send.
				if (m_NetworkStream == null) {
					connect();
				}
				// Registered before sending, so the entry exists even if the reply arrives at
				// once. A duplicate request id makes Hashtable.Add throw.
				if (bResponseExpected)
					m_EventHash.Add(uiRequestId, new CltConEvents());
				try {
					send(a_Buffer);
				}
				catch (Exception ex) {
					m_EventHash.Remove(uiRequestId);
					m_exSend = ex;
					throw m_exSend;
				}
				// Only a request marks the context as delivered. Any other message, such as
				// CloseConnection, clears the mark.
				m_bCodeSetWasSent = bIsRequest;
				// Number of bytes in the message, up to the write cursor.
				return a_Buffer.WriteCursorPos;
			}
		}

		/// <summary>
		/// Transport hook that every stream-based subclass must override.
		/// </summary>
		protected virtual void send(Buffer a_Buffer) {
			throw new IOException("missing implementation for send");
		}

	}
}
