/*
 * Client-side delegate that carries a stub's calls to the remote object held in m_ObjRef. request
 * builds an outgoing request stream, first sending a locate request when there is no connection
 * and the ORB property asks for it. invoke sends that stream and returns the reply stream. A
 * ForwardRequest from either step makes forward swap m_ObjRef for the forwarded target and throw
 * RemarshalException, so the caller must build the request again; is_a and non_existent loop on
 * that exception for their built-in operations. Equality and hashing use a host:port/key string.
 */
using System;
using Dralevik.CORBA.portable;
using Dralevik.CONV_FRAME;
using Dralevik.GIOP;
using Dralevik.PortableServer;
using Dralevik.CORBA;
using System.IO;

namespace Dralevik.CORBA.Impl
{
	internal class ObjectBaseImpl	: Dralevik.CORBA.portable.Delegate
	{
		/// <summary>
		/// Replaced by forward and set to null by release; every member that reads it fails after
		/// that.
		/// </summary>
		private ObjectReference		m_ObjRef =null;
		/// <summary>
		/// Count of duplicate calls minus release calls; it goes back to 0 whenever a new reference
		/// is set.
		/// </summary>
		private int					iCltCnt = 0;
		

		public ObjectBaseImpl()
		{
		}

		public void object_reference(ObjectReference a_ObjRef)
		{
			m_ObjRef = a_ObjRef;
			iCltCnt = 0;
		}

		public ObjectReference object_reference()
		{
			return m_ObjRef;
		}

		public override OutputStream request(Object self, String a_strOperation, bool a_bResponseExpected) 
		{
			// Runs only while this reference has no connection and the ORB's locate-request
			// property is on.
			if (m_ObjRef.Connection == null && m_ObjRef.ORB.prop.m_bLocateRequest)
			{
				try
				{
					new PDULocateRequestOutStream(this).send();
				}
				catch (ForwardRequest fr)
				{
					// forward always throws RemarshalException, so no request stream is built for
					// the old target.
					forward(fr);
				}
			}
			return new PDURequestOutStream(this, a_strOperation, a_bResponseExpected);
		}
       
		public override InputStream invoke(Object self, OutputStream output) 
		{
			// Checked before anything is sent, which is why the completion status is COMPLETED_NO.
			if (!m_ObjRef.ORB.running) 
			{
				throw new BAD_INV_ORDER("ORB was shutdown.", 0x4f4d0004, CompletionStatus.COMPLETED_NO);
			}
			InputStream returnValue = null;
			// output must be a stream returned by request; any other stream type throws
			// InvalidCastException here.
			PDURequestOutStream poRequest=(PDURequestOutStream) output;
			
			try 
			{
				returnValue = poRequest.send();
			} 
			catch (ForwardRequest fr) 
			{
				m_ObjRef.getOrb().Debug.WriteLine(2, "Rec: Dralevik.PortableServer.ForwardRequest");
				// forward always throws, so this path never reaches the return below.
				forward(fr);
			} 
			catch (Dralevik.CORBA.portable.ApplicationException ae) 
			{
				m_ObjRef.ORB.Debug.WriteLine(2, "Rec: Dralevik.CORBA.portable.ApplicationException. " + ae.getId());
				throw ae;
			}
			catch (Exception e)
			{
				m_ObjRef.ORB.Debug.WriteLine(1, e.ToString());
				throw e;
			}
			return (returnValue); 
		}

		/// Switches to the forwarded reference; the stub marshals its request again, to the new target.
		private void forward(ForwardRequest a_fr)
		{
			if (!m_ObjRef.getOrb().prop.m_bHoldForwardCon)
			{
				m_ObjRef.ORB.CltConMng.disconnect(m_ObjRef);
			}
			// The forwarded reference must be an ObjectImpl whose delegate is an ObjectBaseImpl;
			// otherwise the casts throw.
			m_ObjRef = ((ObjectBaseImpl)((ObjectImpl)a_fr.forward_reference)._get_delegate()).object_reference();
			throw new RemarshalException();
		}

		public override ORB orb(Object self)
		{
			return m_ObjRef.ORB;
		}

		public override void printIOR(Object self)
		{
			m_ObjRef.printIOR();
		}

		public override bool is_a(Object self, String repositoryIdentifier) 
		{
			bool	bHasOneWayOrLocate = false;
			bool	bRes = false;
		
			// Connecting here sets the flag, so a freshly connected reference skips the local
			// check and asks the server.
			if (m_ObjRef.Connection == null)
			{
				try
				{
					m_ObjRef.ORB.CltConMng.connect(m_ObjRef);
					bHasOneWayOrLocate = true;
				}
				catch (IOException)
				{
					return(false);
				}
			}
			// The local check only looks at ids[0]: with ids {"IDL:A:1.0", base id}, Length - 1 is
			// 1, so the loop runs once. A request for the base id always goes to the server.
			if ( !bHasOneWayOrLocate && !repositoryIdentifier.StartsWith("IDL:omg.org/CORBA/Object:1.0"))
			{
				if ( m_ObjRef.m_strTypeId == repositoryIdentifier)
				{
					return(true);
				}
				else
				{
					string	[] ids = m_ObjRef._ids();

					for (int i = 0; ids != null && i < ids.Length -1; i++)
					{
						if (ids[i] == repositoryIdentifier)
						{
							return(true);
						}
					}
				}
			}
			while(true) 
			{
				try 
				{
					// A RemarshalException means m_ObjRef now points at the forwarded target, so
					// the loop builds the request again.
					OutputStream output = request(self, "_is_a", true);
					output.write_string(repositoryIdentifier);
					InputStream input = invoke(self, output); 
					bRes =  input.read_boolean();
				} 
				catch (RemarshalException) 
				{
					continue;
				}
				catch (ForwardRequest fr) 
				{
					int		iFR = 0;
					if (!m_ObjRef.getOrb().prop.m_bHoldForwardCon)
					{
						m_ObjRef.ORB.CltConMng.disconnect(m_ObjRef);
					}
					m_ObjRef.getOrb().Debug.WriteLine(2, "Exception: ForwardRequest");
					// Follows forward after forward with no upper limit; after more than 100 of
					// them, each retry first waits 100 ms.
					while(true) 
					{
						try 
						{
							Dralevik.CORBA.portable.ObjectImpl pi =(Dralevik.CORBA.portable.ObjectImpl) fr.forward_reference;
							ObjectBaseImpl cb = (ObjectBaseImpl) pi._get_delegate();
							m_ObjRef =cb.object_reference();
							return(is_aForwardException(self, repositoryIdentifier));
						} 
						catch (ForwardRequest fr2) 
						{
							fr=fr2;
							m_ObjRef.getOrb().Debug.WriteLine(2, "Exception: ForwardRequest");
							if (iFR > 100)
							{
								System.Threading.Thread.Sleep (100);
							} 
							else
							{
								iFR++;
							}
						} 
					}
				}
				break;
			}
			return (bRes);
		}

		/// <summary>
		/// Repeats is_a's checks and remote query without a ForwardRequest handler, so a further
		/// forward reaches the retry loop in is_a.
		/// </summary>
		private bool is_aForwardException(Object self, String repositoryIdentifier)
		{
			bool	bHasOneWayOrLocate = false;
		
			if (m_ObjRef.Connection == null)
			{
				try
				{
					m_ObjRef.ORB.CltConMng.connect(m_ObjRef);
					bHasOneWayOrLocate = true;
				}
				catch (IOException)
				{
					return(false);
				}
			}
			if ( !bHasOneWayOrLocate && !repositoryIdentifier.StartsWith("IDL:omg.org/CORBA/Object:1.0"))
			{
				if ( m_ObjRef.m_strTypeId == repositoryIdentifier)
				{
					return(true);
				}
				else
				{
					string[]	ids = m_ObjRef._ids();

					for (int i = 0; ids != null && i < ids.Length -1; i++)
					{
						if (ids[i] == repositoryIdentifier)
						{
							return(true);
						}
					}
				}
			}
			bool bRes = false;
			while(true) 
			{
				try 
				{
					OutputStream output = request(self, "_is_a", true);
					output.write_string(repositoryIdentifier);
					InputStream input = invoke(self, output); 
					bRes =  input.read_boolean();
				} 
				catch (RemarshalException) 
				{
					continue;
				}
				break;
			}
			return (bRes);
		}

		public override bool is_equivalent(Object self, Object other) 
		{
			// Two references are equal when host, port and object key match, even if their type
			// ids differ; other must be an ObjectImpl with an ObjectBaseImpl delegate.
			return(addressKey() == ((ObjectBaseImpl)((ObjectImpl)other)._get_delegate()).addressKey());
		}

		/// Host, port and object key: the same for every reference to one object.
		private string addressKey()
		{
			// For host "h", port 2809 and key {0x0A, 0xFF}, this gives "h:2809/0AFF"; a null key
			// gives an empty hex part.
			return(m_ObjRef.HostName + ":" + m_ObjRef.Port + "/" + Convert.ToHexString(m_ObjRef.get_OBJKEY() ?? new byte[0]));
		}

		public override bool non_existent(Object self) 
		{
			if (m_ObjRef.Connection == null)
			{
				try
				{
					// Connects and queries the base id; any failure is ignored, and the
					// _non_existent request below runs anyway.
					is_a(self, "IDL:omg.org/CORBA/Object:1.0");
				}
				catch (Exception)
				{
				}
			}
			bool value = false;
  
			while (true) 
			{
				try 
				{
					OutputStream output = request(self, "_non_existent", true);
					InputStream input = invoke(self, output);
					value = input.read_boolean();
				} 
				catch (RemarshalException) 
				{
					continue;
				}
				catch (OBJECT_NOT_EXIST)
				{
					return(true);
				}
				break;
			}
			return(value);
		}

		public override int hash(Object self, int maximum) 
		{
			// The unsigned cast keeps the result non-negative. For maximum 9 the divisor is 10, so
			// the result lies in 0..9.
			return (int)((uint)addressKey().GetHashCode() % ((uint)maximum + 1));
		}

		public override Object duplicate(Object self) 
		{
			iCltCnt++;
			return(self);
		}

		public override void release(Object self) 
		{
			// A release with no duplicate still outstanding drops the reference. After one
			// duplicate, the first release only lowers the count to 0, and the second release
			// drops it.
			if (iCltCnt <= 0)
			{
				m_ObjRef=null;
			}
			iCltCnt--;
		}

		public override Request request(Object self, string operation)
		{
			return new DiiRequestImpl(this, operation);
		}

   }
}
