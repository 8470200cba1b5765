using System;

using Dralevik.CORBA.portable;
using Dralevik.CORBA;

namespace Dralevik.CORBA.Impl.PortableServer{
	
	internal class POAManagerFactoryImpl : LocalObject , Dralevik.PortableServer.POAManagerFactory
	{
		/*
		 * The list of the managers available from this Factory
		*/

		private ORBImpl m_oOrb;
		private System.Collections.Hashtable m_hstManagers;

	
		/**
		 * Creates a new POAManagerFactoryImpl object.
		 *
		 * @param a_oOrb The Orb of this ManagerFactory.
		 */
		public POAManagerFactoryImpl( ORBImpl a_oOrb )
		{
			m_oOrb = a_oOrb;
			m_hstManagers = System.Collections.Hashtable.Synchronized( new System.Collections.Hashtable() );
		}

	
		/**
		 * This method creates a new POAManager
		 *
		 * @param strId The ID string of the POAManager
		 * @param _Policies Policies assignet to the POAManager
		 *
		 * @return New POA Manager
		 *
		 * @throws Dralevik.PortableServer.POAManagerFactoryPackage.ManagerAlreadyExists
		 */
		public Dralevik.PortableServer.POAManager create_POAManager( System.String a_strId, Policy[] _policies )
		{
			// Locking SyncRoot makes the check and the add one atomic step. The synchronized
			// wrapper only guards single calls, so two threads could otherwise both pass the check
			// with the same id.
			lock ( m_hstManagers.SyncRoot )
			{
				// A null id makes Hashtable throw ArgumentNullException here instead of creating a
				// manager.
				if ( m_hstManagers.ContainsKey( a_strId ) )
				{
					throw new Dralevik.PortableServer.POAManagerFactoryPackage.ManagerAlreadyExists();
				}

				m_hstManagers.Add( a_strId, new Dralevik.CORBA.Impl.PortableServer.POAManagerImpl( m_oOrb, a_strId ) );
				// Returns the same instance just stored, so later find and list calls hand out
				// this object.
				return ( Dralevik.PortableServer.POAManager )m_hstManagers[ a_strId ];
			}
		}

	
		/**
		 * This method return a list of the managers available from this Factory
		 *
		 * @return the list of the managers
		 */
		public Dralevik.PortableServer.POAManager[] list()
		{
			var l_oPOAManagers = new Dralevik.PortableServer.POAManager[ m_hstManagers.Count ];
			m_hstManagers.Values.CopyTo( l_oPOAManagers, 0 );
			return l_oPOAManagers;
		}

		
		/**
		 * Searches a POAManager per its ID string
		 *
		 * @param strId The id string of the POAManager to find
		 *
		 * @return The POAManager if found. Otherwise null
		 */
		public Dralevik.PortableServer.POAManager find( System.String a_strId)
		{
			// A null id throws ArgumentNullException, not a null result.
			if ( m_hstManagers.ContainsKey( a_strId ) )
			{
				return ( Dralevik.PortableServer.POAManager )m_hstManagers[ a_strId ];
			}

			return null;
		}
	}
	
}
