/*
 * Backs a servant's built-in operations with an ORB, a POA and a cached POA Current. The ORB
 * arrives at construction, setPOA may set the servant's own POA once, and ObjRef may supply an
 * object reference. this_object returns that reference when it is set and otherwise asks a POA for
 * one. object_id resolves POACurrent on first use, and _invoke answers only the _is_a and
 * _non_existent pseudo-operations.
 */
using System;
using System.Threading;
using Dralevik.PortableServer;
using Dralevik.PortableServer.POAPackage;
using Dralevik.CORBA.portable;
using Dralevik.CORBA;


namespace Dralevik.CORBA.Impl
{
	internal class ServantDelegate : Dralevik.PortableServer.portable.Delegate
	{
		private ORBImpl m_oOrb   = null;
		private Dralevik.PortableServer.POA m_oPOA   = null;
		private Dralevik.PortableServer.POA m_oSelfPOA   = null;
		private Dralevik.PortableServer.Current m_oCurrent = null;
		private Dralevik.CORBA.Object m_oObjRef = null;
		
		public ServantDelegate(ORBImpl orb)
		{
			m_oOrb=orb;
		}

		public Dralevik.CORBA.Object ObjRef
		{
			get
			{
				return m_oObjRef;
			}
			set
			{
				m_oObjRef = value;
			}
		}
		public void setPOA(Dralevik.PortableServer.POA a_oPOA)
		{
			// A second call is rejected, so the servant's POA cannot be switched once it is set.
			if (m_oSelfPOA != null)
				throw new Dralevik.CORBA.BAD_INV_ORDER("The Servant is already been connected with a POA");
			m_oSelfPOA = a_oPOA;
		}
		private void check()
		{
			if (m_oOrb == null)
				throw new Dralevik.CORBA.BAD_INV_ORDER("The Servant is not connected with an ORB");
		}
		public Dralevik.CORBA.Object this_object(Dralevik.PortableServer.Servant a_self)
		{
			check();
			if (m_oObjRef != null)
				return m_oObjRef;
			try
			{
				// default_POA is tried once more if it raises OBJ_ADAPTER. Its result is kept in
				// m_oPOA, so later default_POA calls return that POA instead of the root POA.
				m_oPOA=default_POA(a_self);
			}
			catch(OBJ_ADAPTER)
			{
				m_oPOA=default_POA(a_self);
			}
			if (m_oPOA == null)
			{
				throw new OBJ_ADAPTER("null value returned by  _default_POA() on Servant " + a_self);
			}
			try
			{
				// A POA set through setPOA takes precedence over the default one. The reference
				// obtained here is not stored in m_oObjRef, so each call made while ObjRef is
				// unset goes back to the POA.
				return (m_oSelfPOA != null ? m_oSelfPOA : m_oPOA).servant_to_reference(a_self);
			}
			catch(Dralevik.PortableServer.POAPackage.ServantNotActive e)
			{
				throw new OBJ_ADAPTER(e.ToString());
			}
			catch(Dralevik.PortableServer.POAPackage.WrongPolicy e)
			{
				throw new OBJ_ADAPTER(e.ToString());
			}
		}

		public ORB orb(Dralevik.PortableServer.Servant a_self)
		{
			check();
			return m_oOrb;
		}

		public Dralevik.PortableServer.POA poa(Dralevik.PortableServer.Servant a_self)
		{      
			check();
			// Returns only the POA given to setPOA, which is null until that call is made.
			return m_oSelfPOA;
		} 

		public byte[] object_id(Dralevik.PortableServer.Servant a_self)
		{
			check();
			// Thread-specific Current implementation
			if (m_oCurrent == null) 
				_getPOACurrent();
			try 
			{
				// NoContext is raised when no request is being dispatched on this thread; it is
				// turned into OBJ_ADAPTER.
				return m_oCurrent.get_object_id();
			} 
			catch (Dralevik.PortableServer.CurrentPackage.NoContext e) 
			{
				throw new OBJ_ADAPTER(e.ToString());
			}
		}

		private void _getPOACurrent() 
		{
			lock(this)
			{
				// Checked again under the lock so that two threads racing past the unlocked test
				// resolve POACurrent only once; a failure to resolve or narrow becomes INITIALIZE.
				if (m_oCurrent == null) 
				{
					try 
					{
						m_oCurrent =  CurrentHelper.narrow(m_oOrb.resolve_initial_references("POACurrent"));
					} 
					catch (System.Exception e) 
					{
						throw new INITIALIZE(e.ToString());
					}
				}
			}
		}
		
		/**
		 * By default, servants are associated with the root poa.
		 */
		public POA default_POA(Dralevik.PortableServer.Servant self)
		{
			check();
			try 
			{
				if (m_oPOA != null)
					return m_oPOA;
				return m_oOrb.getRootPOA();
			} 
			catch (Dralevik.CORBA.ORBPackage.InvalidName e)
			{
				throw new INITIALIZE(e.ToString());
			}
		}

		public bool non_existent(Dralevik.PortableServer.Servant self)
		{
			check();
			return false;
		}
		/**
		 * Only _is_a and _non_existent pseudo-operations
		 * are supported for generic servants.
		 */
		public bool is_a(Dralevik.PortableServer.Servant self, String repid)
		{
			// First check if the given id corresponds to
			// one of the interface ids from _all_interfaces().
			String[] allInterfaces = self._all_interfaces(null,null);
			// Example: with interfaces {"IDL:A:1.0"}, both "IDL:A:1.0" and
			// "IDL:omg.org/CORBA/Object:1.0" give true, while "IDL:B:1.0" gives false.
			foreach (string i in allInterfaces)
			{
				if (i == repid)
					return true;
			}

			// Also check against the "basic" CORBA::Object interface
			if (repid != "IDL:omg.org/CORBA/Object:1.0")
				return false;
			return true;
		}
		/**
		 * Invoke a operation. Only _is_a and _non_existent are supported.
		 */
		public Dralevik.CORBA.portable.OutputStream _invoke(Dralevik.PortableServer.Servant self, String method, Dralevik.CORBA.portable.InputStream _input,Dralevik.CORBA.portable.ResponseHandler handler)
		{
			Dralevik.CORBA.portable.OutputStream _output = null;
			// Check for "_is_a" or "_non_existent", no other
			// operations are supported on generic servants.
			switch (method)
			{
				case "_is_a":
					_output	= handler.createReply();
					_output.write_boolean(self._is_a(_input.read_string()));
					break;
				case "_non_existent":
					_output	= handler.createReply();
					_output.write_boolean(self._non_existent());
					break;
				default:
					// Any other operation name ends in a System.Exception that carries the name.
					throw new System.Exception("Unknown operation: " + method);
			}

			return _output;
		}
	}
}
