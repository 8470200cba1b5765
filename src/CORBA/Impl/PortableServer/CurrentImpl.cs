/*
 * Tracks, per thread, which invocation the POA is currently dispatching, so that code running
 * inside a servant can ask for its POA, object id, reference and servant. _StartInvocation stores
 * an InvokeContext under the current thread's Name, and _EndInvocation removes it. Between these
 * two calls the InvokeContext property and the get_ methods read the stored context back; outside
 * them they throw NoContext. InvokeContextImpl is the stored record: it holds the ORB, POA,
 * servant and object id, and builds an object reference on demand.
 */
namespace Dralevik.CORBA.Impl.PortableServer
{
	using System;
	using Dralevik.PortableServer;
	using Dralevik.MCSystem.Threading;
	using Dralevik.PortableServer.CurrentPackage;

	internal class CurrentImpl : LocalObject, Current
	{
		//locals
		private		ORBImpl				m_oOrb				= null;
		/// <summary>
		/// Guards every read and write of the invocation table.
		/// </summary>
		private		object				m_oSync				= null;
		/// <summary>
		/// Maps a thread name to the context of that thread's current invocation.
		/// </summary>
		private		System.Collections.Hashtable		m_oHstInvocations	= null;
		
		private CurrentImpl(ORBImpl a_oOrb) 
		{
			this.m_oOrb	= a_oOrb;
			this.m_oSync	= new Object();
			this.m_oHstInvocations = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
			this.m_oHstInvocations	= new System.Collections.Hashtable();
		}
		#region New methods
		public static CurrentImpl _Current_init(ORBImpl a_oOrb)
		{
			return new CurrentImpl(a_oOrb);
		}

		public void _StartInvocation(InvokeContext a_oInvokeContext)
		{
			this.m_oOrb.Debug.WriteLine(5, "CurrentImpl::_StartInvocation");
			
			//be sure that other invocation was terminated
			this._EndInvocation();
			
			//finaly store ext pipeline
			lock(this.m_oSync)
			{
				// The earlier _EndInvocation removes any leftover entry, so this Add does not meet
				// a duplicate key for the thread's name.
				this.m_oHstInvocations.Add(Thread.CurrentThread.Name, a_oInvokeContext);
			}

			this.m_oOrb.Debug.WriteLine(5, "CurrentImpl::_StartInvocation ok");
		}


		public void _EndInvocation()
		{
			this.m_oOrb.Debug.WriteLine(5, "CurrentImpl::_EndInvocation");

			//clean up ext pipeline
			lock(this.m_oSync)
			{
				if (this.m_oHstInvocations.ContainsKey(Thread.CurrentThread.Name))
				{
					this.m_oHstInvocations.Remove(Thread.CurrentThread.Name);
				}
			}

			this.m_oOrb.Debug.WriteLine(5, "CurrentImpl::_EndInvocation ok");
		}


		public	InvokeContext	InvokeContext
		{
			get
			{
				this.m_oOrb.Debug.WriteLine(5, "CurrentImpl::InvokeContext");

				//read current step in invocation pipeline
				InvokeContext oInvokeContext;
				// A failed read and a missing entry both surface as NoContext.
				try
				{
					lock(this.m_oSync)
					{
						oInvokeContext = (InvokeContext) this.m_oHstInvocations[Thread.CurrentThread.Name];
					}
				}
				catch (Exception)
				{
					throw new NoContext();		// no current invocation
				}
				if (oInvokeContext == null)
					throw new NoContext();

				this.m_oOrb.Debug.WriteLine(5, "CurrentImpl::InvokeContext ok");
				return oInvokeContext;
			}
		}

		#endregion
		#region Current members

		#region CurrentOperations Members

		public POA get_POA()
		{
			this.m_oOrb.Debug.WriteLine(5, "CurrentImpl::get_POA");
			// Throws NoContext when called on a thread that has no invocation in progress.
			return this.InvokeContext.POA;
		}

		public byte[] get_object_id()
		{
			this.m_oOrb.Debug.WriteLine(5, "CurrentImpl::get_object_id");
			return this.InvokeContext.ObjId;
		}

		public Dralevik.CORBA.Object get_reference()
		{
			this.m_oOrb.Debug.WriteLine(5, "CurrentImpl::get_reference");
			return this.InvokeContext.ObjRef;
		}

		public Servant get_servant()
		{
			this.m_oOrb.Debug.WriteLine(5, "CurrentImpl::get_servant");
			return this.InvokeContext.Servant;
		}

		#endregion

		#endregion
	}

	//===============================================================================
	// 		
	//===============================================================================

	internal class InvokeContextImpl : InvokeContext
	{
		//privates
		private	ORBImpl		m_oOrb		= null;
		/// <summary>
		/// The POA, servant and object id are set only in the constructor and read by the
		/// properties below.
		/// </summary>
		private	POAImpl		m_oPOA		= null;
		private	Servant		m_oServant	= null;
		private	byte[]		m_ObjId		= null;

		public InvokeContextImpl(ORBImpl a_oOrb, POAImpl a_oPOA, Servant a_oServant, byte[] a_ObjId)
		{
			this.m_oOrb		= a_oOrb;
			this.m_oPOA		= a_oPOA;
			this.m_oServant = a_oServant;
			this.m_ObjId	= a_ObjId;
		}

		public ORBImpl ORB
		{
			get
			{
				return this.m_oOrb;
			}
		}
		public POA POA
		{
			get
			{
				return this.m_oPOA;
			}
		}
		public Servant Servant
		{
			get
			{
				return this.m_oServant;
			}
		}
		public byte[] ObjId
		{
			get
			{
				return this.m_ObjId;
			}
		}
		public Dralevik.CORBA.Object ObjRef
		{
			get
			{
				// Builds a new reference on every read, from the object id and the first
				// repository id that the servant reports for this POA and id.
				return this.m_oPOA.create_reference_with_id(this.m_ObjId, this.m_oServant._all_interfaces(this.m_oPOA, this.m_ObjId)[0]);
			}
		}

	}
	
}
