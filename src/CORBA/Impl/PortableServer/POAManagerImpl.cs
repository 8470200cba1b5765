/*
 * Holds the processing state of one POA manager, which starts in HOLDING, and reports each change
 * to the root POA of its ORB. activate, hold_requests and discard_requests move the manager to
 * ACTIVE, HOLDING or DISCARDING, and deactivate moves it to INACTIVE. Each of them first throws
 * AdapterInactive when the current state is none of ACTIVE, HOLDING and DISCARDING, so once
 * INACTIVE the manager can no longer change state.
 */
using System;

using Dralevik.CORBA.portable;
using Dralevik.CORBA;

namespace Dralevik.CORBA.Impl.PortableServer{
	
	
	internal class POAManagerImpl : LocalObject , Dralevik.PortableServer.POAManager
	{
		private Dralevik.PortableServer.POAManagerPackage.State m_oState;
		private ORBImpl m_oOrb;
		private System.String m_strId; //profile id of this manager
		
		public POAManagerImpl( ORBImpl a_oOrb, System.String a_strId )
		{
			m_oState = Dralevik.PortableServer.POAManagerPackage.State.HOLDING;
			m_oOrb = a_oOrb;
			m_strId = a_strId;
		}
		
		private void  changeState()
		{
			// Called after every state change and passes this manager itself to newState on the
			// root POA.
			m_oOrb.getRootPOA().newState( this );
		}
		
		public void  activate()
		{
			if ( m_oState != Dralevik.PortableServer.POAManagerPackage.State.HOLDING &&
			     m_oState != Dralevik.PortableServer.POAManagerPackage.State.DISCARDING &&
			     m_oState != Dralevik.PortableServer.POAManagerPackage.State.ACTIVE )
			{
				throw new Dralevik.PortableServer.POAManagerPackage.AdapterInactive();
			}
			
			// The state is set before changeState, so get_state already returns the new value when
			// newState is called.
			m_oState = Dralevik.PortableServer.POAManagerPackage.State.ACTIVE;
			changeState();
		}
		
		public void  hold_requests( System.Boolean wait_for_completion )
		{
			if ( m_oState != Dralevik.PortableServer.POAManagerPackage.State.ACTIVE && 
			     m_oState != Dralevik.PortableServer.POAManagerPackage.State.DISCARDING &&
			     m_oState != Dralevik.PortableServer.POAManagerPackage.State.HOLDING )
			{
				throw new Dralevik.PortableServer.POAManagerPackage.AdapterInactive();
			}
			
			m_oState = Dralevik.PortableServer.POAManagerPackage.State.HOLDING;
			changeState();
		}
		
		public void  discard_requests( System.Boolean wait_for_completion )
		{
			if ( m_oState != Dralevik.PortableServer.POAManagerPackage.State.ACTIVE && 
			     m_oState != Dralevik.PortableServer.POAManagerPackage.State.HOLDING && 
			     m_oState != Dralevik.PortableServer.POAManagerPackage.State.DISCARDING )
			{
				throw new Dralevik.PortableServer.POAManagerPackage.AdapterInactive();
			}
			
			m_oState = Dralevik.PortableServer.POAManagerPackage.State.DISCARDING;
			changeState();
		}
		
		public void  deactivate( System.Boolean etherealize_objects, System.Boolean wait_for_completion )
		{
			if ( m_oState != Dralevik.PortableServer.POAManagerPackage.State.ACTIVE && 
			     m_oState != Dralevik.PortableServer.POAManagerPackage.State.HOLDING && 
			     m_oState != Dralevik.PortableServer.POAManagerPackage.State.DISCARDING )
			{
				throw new Dralevik.PortableServer.POAManagerPackage.AdapterInactive();
			}
			
			m_oState = Dralevik.PortableServer.POAManagerPackage.State.INACTIVE;
			changeState();
		}
		
		public Dralevik.PortableServer.POAManagerPackage.State get_state()
		{
			return m_oState;
		}
		
		public System.String get_id()
		{
			// Returns the id given to the constructor, which POAManagerFactoryImpl also uses as
			// the key of its table.
			return m_strId;
		}
	}
	
}
