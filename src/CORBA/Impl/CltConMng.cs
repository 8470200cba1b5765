using System;
using System.Collections;
using Dralevik.MCSystem.Net.Sockets;
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA.Impl
{
	/// <exclude />
	internal class CltConMngFac
	{
		static public ICltConMng create(ORBImpl a_oOrb)
		{

			// Every ORB gets its own manager and its own connection tables.
			return new CltConMng(a_oOrb);


		}
	}
	/// <exclude />
	internal class CltConHolder
	{
		/// <exclude />
		private CltCon m_oCltCon;
		/// <exclude />
		private Exception m_oEx;
		
/// <exclude />
		public CltCon Connection
		{
			get{return m_oCltCon;}
			set{m_oCltCon=value;}
		}
/// <exclude />
		public Exception Ex
		{
			get{return m_oEx;}
			set{m_oEx=value;}
		}
		
	}
	/// <exclude />
	internal class CltConMng : ICltConMng
	{
		ORBImpl m_oOrbImp;
		Hashtable m_oCltHash;
		Hashtable m_oConHash;
		
		public CltConMng(ORBImpl a_oORBImpl)
		{
			// create default PERORB connection container
			this.m_oOrbImp = a_oORBImpl;
			// m_oCltHash maps a peer key to its CltConHolder, and m_oConHash maps connection hash
			// codes to the open connections that disconnectAll closes.
			this.m_oCltHash = Hashtable.Synchronized(new Hashtable());
			this.m_oConHash = Hashtable.Synchronized(new Hashtable());
		}
		public void connect(ObjectReference a_oObjRef)
		{
			if (a_oObjRef.ConType==ConType.InterORB)
			{
				// In-ORB connections are never shared or counted. Each reference gets its own.
				a_oObjRef.Connection = new CltConInterORB(m_oOrbImp, a_oObjRef.HostName, a_oObjRef.Port, a_oObjRef.CodeSetComponentInfo);
				return;
			}
			CltCon oCltCon = null;
			CltConHolder oCltConHolder = new CltConHolder();
			
			// Peer key, for example host "srv", port "1050" and type TCP give "srv:1050,TCP".
			string key=a_oObjRef.HostName +":"+a_oObjRef.Port+","+a_oObjRef.ConType;
			lock(this)
			{
				for (;;)
				{
					// if RemoteClientConnection
					switch (this.m_oOrbImp.prop.CltConnection)
					{
						case "PERCLIENT":
							if (m_oCltHash.ContainsKey(key))
							{
								oCltConHolder = (CltConHolder)m_oCltHash[key];
								// reset last exception
								oCltConHolder.Ex=null;
							}
							else
								m_oCltHash.Add(key, oCltConHolder);
							break;
						case "PEROBJECT":
							break;
						default:
							goto case "PERCLIENT";
					}
					break;
				}
			}
			// Lock order is holder, then manager. The connection is built with only the holder
			// locked, so other keys are not held up meanwhile.
			lock(oCltConHolder)
			{
				lock(this)
				{
					// get connection
					oCltCon = oCltConHolder.Connection;
					if (oCltCon != null)
					{
						// A reused connection gains a user. A newly built one starts with a count
						// of 1.
						oCltCon.Count++;
						// remark amount of connections a User for this con
						a_oObjRef.Connection = oCltCon;
						return;
					}
					// get last exception
					if (oCltConHolder.Ex != null)
						throw oCltConHolder.Ex;
				}
				// create new connection
				try
				{
					switch(a_oObjRef.ConType)
					{
						case ConType.TCP:
							oCltCon = new CltConTcp(m_oOrbImp
								, a_oObjRef.HostName
								, a_oObjRef.Port
								,a_oObjRef.CodeSetComponentInfo);
							  break;
						case ConType.TLS:
						case ConType.SSL:
							// Caught below and stored in the holder, so later callers for this key
							// fail the same way.
							throw new Exception("SSL is not supported in this version. Please, contact www.Dralevik.example for further information.");
					}
				}
				catch (Exception ex)
				{
					lock(this)
					{
						oCltConHolder.Ex=ex;
						throw ex;
					}
				}
				// add and return connection
				if (oCltCon != null)
				{
					m_oConHash.Add(oCltCon.GetHashCode(),oCltCon);
					oCltConHolder.Connection = oCltCon;
				}
				// A connection type other than the ones handled above leaves the reference with a
				// null connection. send then throws RemarshalException.
				a_oObjRef.Connection=oCltCon;
			}
		}
		public void disconnect(ObjectReference a_oObjRef)
		{
			string key = a_oObjRef.HostName +":"+a_oObjRef.Port+","+a_oObjRef.ConType;
			// remove connection
			lock(this)
			{
				// check Connection
				if (a_oObjRef.Connection == null)
				{
					// No connection to release, so only the holder for the key is dropped.
					m_oCltHash.Remove(key);
					return;
				}
				// decr usecount
				a_oObjRef.Connection.Count--;
				// disconnect and remove
				if (a_oObjRef.Connection.Count<1)
				{
					m_oOrbImp.Debug.WriteLine(5,"Disconnect client: "+key);
					m_oCltHash.Remove(key);
					// close connection
					a_oObjRef.Connection.disconnect(true);
					// remove from connection container
					m_oConHash.Remove(a_oObjRef.Connection.GetHashCode());
				}
			}
		}
		/// <summary>
		/// disconnect all remaining connections. this method is called before a 
		/// normal shutdown of the bundle.
		/// </summary>
		public void disconnectAll()
		{
			// a copy: a call that fails meanwhile removes its connection from m_oConHash
			foreach (CltCon con in new ArrayList(m_oConHash.Values))
			{
				// No CloseConnection is sent, and the table entries stay.
				con.disconnect(false);
			}
		}
		
		public void send( ObjectReference a_oObjRef, Buffer a_Buffer, bool bResponseExpected, bool bHasCodeSetInfo, bool bIsRequest, uint uiRequestId )
		{
			CltCon oCltCon = null;
			lock(this)
			{
				// The connection is read under the lock, and a null connection makes the caller
				// reconnect and marshal again. The send runs outside the lock so a slow peer does
				// not block other references.
				oCltCon = a_oObjRef.Connection;
				if (oCltCon==null)
					throw new RemarshalException();
			}
			// call send function from client connection;
			oCltCon.send(a_Buffer, bResponseExpected, bHasCodeSetInfo, bIsRequest, uiRequestId);
		}
		public Buffer recv(ObjectReference a_oObjRef, uint uiReplyId)
		{
			return a_oObjRef.Connection.recv(uiReplyId);
		}
	}
}
