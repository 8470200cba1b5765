using System;

using Dralevik.CORBA.portable;
using Dralevik.CORBA;

using Dralevik.PortableServer;
using Dralevik.PortableServer.POAPackage;

namespace Dralevik.CORBA.Impl.PortableServer {

	internal class PoaMap {
    	private System.Collections.Hashtable m_hstPOA;

		/**
		* Enumerator for the enumeration of the POA map.
		* @return enumerator of the POA map
		*/
		public System.Collections.IDictionaryEnumerator Enumerator {
			get{
				// Adding or removing a POA while enumerating makes the enumerator throw
				// InvalidOperationException.
				return this.m_hstPOA.GetEnumerator(); 
			}
		}

		/**
		 * Constructor.
		 */
		public PoaMap(){
			this.m_hstPOA = new System.Collections.Hashtable();
		}
	            
    
		/**
		 * Adds a new (next below) POA to the list.
		 * @param  a_poa - POA, which will be added
		 */
		public void add(POAImpl a_poa) {
			try{
				// Hashtable.Add rejects a duplicate name with ArgumentException, reported as
				// AdapterAlreadyExists; a null name also lands here, since ArgumentNullException
				// derives from ArgumentException.
				this.m_hstPOA.Add(a_poa.the_name, a_poa);
			} catch(System.ArgumentException ){
				throw new AdapterAlreadyExists();
			}
		}
        
		/**
		 * Returns the POA map as Hashtable.
		 * @return the POA map as Hashtable
		 */
		public System.Collections.Hashtable getHashTab(){
			// Callers get the live table, not a copy.
			return this.m_hstPOA;
		}
        
		/**
		 * Removes a POA from the list of the known POAs.
		 * @param a_strPoaName - name of the POA to be removed
		 */
		public void remove(System.String a_strPoaName) {
			try{
				// Removing a name that is not registered does nothing.
				this.m_hstPOA.Remove(a_strPoaName);
			} catch(System.ArgumentException ){
				throw new AdapterAlreadyExists();
			}
		}
    
		/**
		 * Checks, if the adapter name is already registered.
		 * @param  a_strPoaName - Name to check
		 * @return true if the name is already regsitered otherweise false
		 */
		public bool hasChildAdapter(System.String a_strPoaName){
			return this.m_hstPOA.ContainsKey(a_strPoaName);
		}
    
		/**
		 * Delivers the POA for a name from the list of the child adapters.
		 * @param  a_strPoaName - name, on that base a POA must be found
		 * @return associated POA
		 */
		public POAImpl getAdapter(System.String a_strPoaName){
			// An unregistered name yields null rather than an exception.
			return (POAImpl)this.m_hstPOA[a_strPoaName];
		}
    
		public void printMap() {
		}
    
		public int getLength() {
	       	return this.m_hstPOA.Count;
		}
        
		public POA[] toArray() {
	        var l_oArray = new POA[this.m_hstPOA.Values.Count];
	        // Array order follows the hashtable, not insertion order.
	        this.m_hstPOA.Values.CopyTo( l_oArray, 0);
	        return l_oArray;
		}
    
	}

}
