/*
 * Implements a portable object adapter that forms a tree of adapters. Each adapter holds its
 * resolved policies, a map from object keys to active servants, its child adapters, and an
 * optional default servant and servant manager. Object keys are built from the adapter's full
 * name, a fixed separator and an id, and the id is recovered by cutting that prefix off again.
 * Requests enter through _invoke, which applies the manager state and the single-thread gate, then
 * dispatches either to the servant delegate for built-in object operations or to the servant's
 * InvokeHandler. The root adapter must be created through getRootPOA before any child, because
 * each adapter registers itself in the root's rooting table.
 */
using System;
using System.Collections;
using Dralevik.PortableServer;
using Dralevik.CORBA;

using Dralevik.CORBA.portable;

namespace Dralevik.CORBA.Impl.PortableServer {

    /// <summary>
    /// Zusammenfassung für POA.
    /// </summary>
    internal class POAImpl : LocalObject, Dralevik.PortableServer.POA
    {
        /// <summary>
        /// Referenze to ORB.
        /// </summary>
        private ORBImpl m_oOrb = null;
        /// <summary>
        /// POA Manager.
        /// </summary>
        private POAManagerImpl m_poaManager = null;
        /// <summary>
        /// Referenz to ServantManager.
        /// </summary>
        private Dralevik.PortableServer.ServantManager m_oServantManager = null;
        /// <summary>
        /// Referenz to AdapterActivator.
        /// </summary>
        private Dralevik.PortableServer.AdapterActivator m_oAdapterActivator = null;
        /// <summary>
        /// Map with all activ objects.
        /// </summary>
        private ActiveObjMap m_oActiveObjMap = null;
        /// <summary>
        /// Map with the Child POAs.
        /// </summary>
        private PoaMap m_oPoaMap = null;
        /// <summary>
        /// POA name.
        /// </summary>
        private String m_strPOAName = null;
        /// <summary>
        /// Referenz to parent POA.
        /// </summary>
        private POAImpl m_oParentPOA = null;
        /// <summary>
        /// True if the POA has destroyed.
        /// </summary>
        private bool m_bDestroyed = false;
        /// <summary>
        /// Array with the active policies for the POA.
        /// </summary>
        private Policy[] m_oPolicies = null;
        /// <summary>
        /// Syncronize object for the internal queue.
        /// </summary>
        private object m_oSync = new object();
        /// <summary>
        /// Default servant.
        /// </summary>
        private Dralevik.PortableServer.Servant m_oDefaultServant = null;
        /// <summary>
        /// Name of the POA.
        /// </summary>
        private String m_strFullName;
        /// <summary>
        /// Counter for Objectreference.
        /// </summary>
        private static uint m_iObjCnt = 1;
        /// <summary>
        /// Queue for requests if the POA is in HOLDING state.
        /// </summary>
        private Queue m_oQueue;
        /// <summary>
        /// Supported operations for CORBA::Object.
        /// </summary>
        private static Hashtable m_hasSpezOp = null;
        /// <summary>
        ///  Seperator between POA name and Objectname.
        /// </summary>
        private static String m_strKeyIdSep = "/-MC-/";
        /// <summary>
        /// The Hashable with all created POAs.
        /// </summary>
        private Hashtable m_oRootingTable = null;
        /// <summary>
        /// Synchronize object for POA access.
        /// </summary>
        private bool m_bThreadAccess = true;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="a_oOrb"></param>
        /// <param name="a_strName"></param>
        /// <param name="a_oPOAParent"></param>
        /// <param name="a_oPOAManager"></param>
        /// <param name="a_oPolicies"></param>
        public POAImpl(ORB a_oOrb,
            String a_strName,
            POAImpl a_oPOAParent,
            Dralevik.PortableServer.POAManager a_oPOAManager,
            Policy [] a_oPolicies)
        {
            // The cast requires an ORBImpl; any other ORB implementation fails here with
            // InvalidCastException before any state is built.
            m_oOrb             = (ORBImpl)a_oOrb;
            // Only the short name is stored here; the path-like full name is derived from it at
            // the end of the constructor.
            m_strPOAName       = a_strName;
            // The parent must be set before setPolicies runs, because getDefPolicies picks root or
            // child defaults by testing m_oParentPOA for null.
            m_oParentPOA       = a_oPOAParent;
            m_oActiveObjMap    = new ActiveObjMap();
            // Child adapters are kept in their own map so that find_POA, destroy, newState and
            // getPoaByObjKey can walk the tree downward from any adapter.
            m_oPoaMap          = new PoaMap();

            // The manager is resolved first, so that a child with no manager of its own can
            // inherit the parent's manager through the_POAManager.
            setPOAManager(a_oPOAManager, a_oPOAParent);
            // After this call m_oPolicies holds the caller's policies merged with the defaults,
            // and every later checkPolicy call reads that merged array.
            setPolicies(a_oPolicies);
            // The merged policies are validated against the caller's own array, so an
            // InvalidPolicy can only name an index the caller passed. With null policies the
            // defaults violate none of the three rules, so the loop over the null array is never
            // entered.
            checkPolicyCombination(a_oPolicies);
            // The debug dump runs after the merge, so it lists the effective policies rather than
            // only the ones the caller supplied.
            writeNewPOADbg();

            /// Set full name.
            m_strFullName = createFullName();

            /// Create Message queue.
            m_oQueue = new Queue();

            // The root is recognised by its name alone. Only that adapter creates the shared
            // rooting table; every other adapter adds itself to the table owned by the ORB's
            // RootPOA, so that RootPOA must already be set on the ORB.
            if (a_strName == "RootPOA") {
                // Hashtable.Synchronized wraps the table so that single Add and Remove calls from
                // different threads are serialised.
                m_oRootingTable = Hashtable.Synchronized(
                    new Hashtable());
                // The key is the full name, so for the root adapter it is just "RootPOA".
                // Hashtable.Add throws ArgumentException if the same full name is already
                // registered.
                m_oRootingTable.Add(m_strFullName, this);
            } else {
                // A second adapter with the same full path cannot register here, because
                // Hashtable.Add rejects duplicate keys. The constructor then throws after the
                // adapter has already been built.
                m_oOrb.RootPOA.RootingTable.Add(m_strFullName, this);
            }
        } // Fin Constructor.

        /// <summary>
        /// Static intanciate Root POA.
        /// </summary>
        /// <param name="a_oOrb"></param>
        /// <returns></returns>
        public static Dralevik.PortableServer.POA getRootPOA(ORBImpl a_oOrb) {
            // The root adapter is created on first use and cached on the ORB, and later calls
            // return that cached instance. The ORB's RootPOA is only assigned after the
            // constructor returns, which is why the constructor recognises the root by its name.
            if (a_oOrb.RootPOA == null) {
                // Passing null for the parent, the manager and the policies selects the
                // "RootPOAManager" lookup in setPOAManager and the root default policies in
                // setPolicies.
                a_oOrb.RootPOA = new POAImpl(a_oOrb,
                         "RootPOA", null, null, null);
                // The static table of built-in operation names must be filled before the first
                // _invoke, because isCorbaFkt reads it. It is filled here together with the root
                // adapter.
                setCorbaFkt();
            }
            // Returns the same instance on every call until destroyRootPOA or destroy clears the
            // ORB's reference.
            return a_oOrb.RootPOA;
        }

        /// <summary>
        /// Destroy root POA.
        /// </summary>
        public void destroyRootPOA() {
            // This only drops the ORB's reference. The adapter's children, maps and rooting table
            // are left as they are, and the next getRootPOA builds a fresh root.
            m_oOrb.RootPOA = null;
        }

        /// <summary>
        /// create a child POA.
        /// </summary>
        /// <param name="a_strAdapterName">Name of the POA.</param>
        /// <param name="a_oPOAMng">POA manager.</param>
        /// <param name="a_oPolicies">Array of policies.</param>
        /// <returns>"Dralevik.PortableServer.POA".</returns>
        public Dralevik.PortableServer.POA create_POA(
            String a_strAdapterName,
            Dralevik.PortableServer.POAManager a_oPOAMng,
            Policy [] a_oPolicies) {
            // A destroyed adapter accepts no new children. The same flag also makes the create_*
            // factories throw, which in turn makes every checkPolicy call fail.
            if (m_bDestroyed) {
                throw new OBJECT_NOT_EXIST("The POA has destroyed");
            }
            // Names are checked only among this adapter's direct children, so the same short name
            // may be used under different parents, where the full names differ.
            if (m_oPoaMap.hasChildAdapter(a_strAdapterName)) {
                throw new Dralevik.PortableServer.POAPackage.AdapterAlreadyExists();
            }
            // If the constructor throws, for example with InvalidPolicy, the child is added
            // neither to this map nor to the rooting table, because both registrations happen only
            // after the policy check.
            POAImpl oChildPOA = new POAImpl(m_oOrb, a_strAdapterName,
                 this, a_oPOAMng, a_oPolicies);
            /// Add the new poa to the map with child poas.
            m_oPoaMap.add(oChildPOA);
            // The child is returned only after it has been added to m_oPoaMap, so a following
            // find_POA on this adapter finds it.
            return oChildPOA;
        } // Fin create_POA.

        /// <summary>
        /// Fin a child POA.
        /// </summary>
        /// <param name="_adapter_name"></param>
        /// <param name="_activate_it"></param>
        /// <returns></returns>
        public Dralevik.PortableServer.POA find_POA(
            String _adapter_name, bool _activate_it) {
            /// Let the adapter activator create a missing child.
            if (_activate_it && m_oAdapterActivator != null &&
                !m_oPoaMap.hasChildAdapter(_adapter_name)) {
                // The activator is expected to create the missing child on this adapter, typically
                // through create_POA. Its boolean result is not examined; the lookup below decides
                // the outcome.
                m_oAdapterActivator.unknown_adapter(this, _adapter_name);
            }
            /// Check if the POA exist.
            if (m_oPoaMap.hasChildAdapter(_adapter_name)) {
                // When _activate_it is false, or no activator is set, only children that already
                // exist are found, and any other name raises AdapterNonExistent.
                return m_oPoaMap.getAdapter(_adapter_name);
            } else {
                throw new Dralevik.PortableServer.POAPackage.AdapterNonExistent();
            }
        } // Fin find POA.

        /// <summary>
        /// Destroy POA and objects.
        /// </summary>
        /// <param name="_etherealize_objects"></param>
        /// <param name="_wait_for_completion"></param>
        public void destroy(bool _etherealize_objects, bool _wait_for_completion) {

            // The flag is set first. From here on the_name, FullName, the_parent, the_children,
            // create_POA and the create_* factories throw OBJECT_NOT_EXIST, and so does every
            // checkPolicy call.
            m_bDestroyed = true;

            POAImpl oChildPOA = null;
            // The enumerator is fetched afresh after each child is destroyed, because each child
            // removes itself from this map and invalidates the old enumerator.
            IDictionaryEnumerator enmPoa = m_oPoaMap.Enumerator;
            /// Destroy child poas.
            while (enmPoa.MoveNext()) {
                // Example with children A and B: destroying A removes A from the map, the new
                // enumerator yields B, B removes itself too, and the next enumerator is empty,
                // which ends the loop.
                oChildPOA = (POAImpl) enmPoa.Value;
                // Children are destroyed depth-first with the same flags, so a whole subtree is
                // taken down before its parent unregisters itself.
                oChildPOA.destroy(_etherealize_objects, _wait_for_completion);
                // Re-reading the enumerator is what lets this loop survive the map changing
                // underneath it; reusing the old enumerator after a removal would throw
                // InvalidOperationException.
                enmPoa = m_oPoaMap.Enumerator;
            }
            /// Destroy POA in parent poa map.
            if (m_oParentPOA != null) {
                // The parent's child map is keyed by the short name, while the rooting table below
                // is keyed by the full name, so each removal uses its own key.
                m_oParentPOA.m_oPoaMap.remove(m_strPOAName);
                // The rooting table is reached through the ORB's root adapter, so this step needs
                // the root still to be set on the ORB while a child is being destroyed.
                m_oOrb.RootPOA.RootingTable.Remove(this.m_strFullName);
            } else {
                // Only the root has no parent, so this branch leaves it to the ORB to drop its
                // root adapter.
                m_oOrb.removeRootPOA();
            }
            /// Queued requests go their way again: to OBJECT_NOT_EXIST.
            dequeueRequest();
        } // Fin destroy.

        /// <summary>
        /// Get the name of the POA
        /// </summary>
        public String the_name {
            get	{
                // After destroy the name can no longer be read through this property, while
                // m_strPOAName itself stays in place for internal use.
                if (m_bDestroyed) {
                    throw new OBJECT_NOT_EXIST("The POA has destroyed");
                }
                return m_strPOAName;
            }
        }

        /// <summary>
        /// Get parent POA
        /// </summary>
        public POA the_parent {
            get	{
                if (m_bDestroyed) {
                    throw new OBJECT_NOT_EXIST("The POA has destroyed");
                }
                // The root adapter returns null here, since it is constructed with no parent.
                return m_oParentPOA;
            }
        }

        /// <summary>
        /// Get array with all child POAs.
        /// </summary>
        public POA [] the_children {
            get	{
                if (m_bDestroyed) {
                    throw new OBJECT_NOT_EXIST("The POA has destroyed");
                }
                // The array is built from the child map at call time, so children created or
                // destroyed afterwards do not change an array already returned.
                return m_oPoaMap.toArray();
            }
        }

        /// <summary>
        /// Get POA manager.
        /// </summary>
        public POAManager the_POAManager {
            get	{
                // Unlike the other accessors this one tests only for a missing manager, not the
                // destroyed flag, so a destroyed adapter still reports its manager.
                if (m_poaManager == null) {
                    throw new OBJECT_NOT_EXIST();
                }
                // Children created without a manager of their own are given this same instance by
                // setPOAManager, so one manager's state change reaches all of them.
                return m_poaManager;
            }
        }

        /// <summary>
        /// Get AdapterActivatio
        /// </summary>
        public AdapterActivator the_activator {
            get	{
                // No destroyed check is made here; find_POA reads this field when asked to
                // activate a missing child.
                return m_oAdapterActivator;
            }
            set	{
                m_oAdapterActivator = value;
            }
        }

        /// <summary>
        /// Get POAManageFactory
        /// </summary>
        public POAManagerFactory
            the_POAManagerFactory {
            get	{
                // The factory belongs to the ORB and is shared by all adapters; setPOAManager also
                // uses it to find or create "RootPOAManager".
                return m_oOrb.POAManagerFactory;
            }
        }
        #region ServantManagement

        /// <summary>
        /// Get servant manager.
        /// </summary>
        /// <returns>"Dralevik.PortableServer.ServantManager".</returns>
        public Dralevik.PortableServer.ServantManager get_servant_manager() {

            // checkPolicy builds a temporary policy object and compares its value text with the
            // held policies, so this throws WrongPolicy unless USE_SERVANT_MANAGER is among them.
            if (!checkPolicy(
                create_request_processing_policy(
                Dralevik.PortableServer.RequestProcessingPolicyValue.
                USE_SERVANT_MANAGER))) {
                throw new Dralevik.PortableServer.POAPackage.WrongPolicy();
            }
            // Returns null if the policy allows a manager but none has been set yet.
            return m_oServantManager;
        } // fin get_servant_manager.

        /// <summary>
        /// Set servant manager.
        /// </summary>
        /// <param name="_imgr">Referenze to servant manager.</param>
        public void set_servant_manager(Dralevik.PortableServer.ServantManager
            _imgr) {

            /// CHeck Method parameter.
            if (_imgr == null) {
                // A null manager is rejected with OBJ_ADAPTER minor code 4 before the policy is
                // checked, so a null argument gets this error even on a POA with the wrong policy.
                throw new OBJ_ADAPTER(4u,
                    CompletionStatus.COMPLETED_NO);
            }
            /// Check the POA policies.
            if (!checkPolicy(
                create_request_processing_policy(
                Dralevik.PortableServer.RequestProcessingPolicyValue.
                USE_SERVANT_MANAGER))) {
                throw new Dralevik.PortableServer.POAPackage.WrongPolicy();
            }
            // The manager can be set only once; a second call gets BAD_INV_ORDER minor code 6,
            // even with the same manager.
            if (m_oServantManager != null) {
                throw new BAD_INV_ORDER(6u,
                    CompletionStatus.COMPLETED_NO);
            }
            // Under RETAIN only a ServantActivator is accepted, and under NON_RETAIN only a
            // ServantLocator; any other kind of manager gets OBJ_ADAPTER minor code 4.
            if (checkPolicy(create_servant_retention_policy(
                Dralevik.PortableServer.ServantRetentionPolicyValue.RETAIN)) &&
                !(_imgr is Dralevik.PortableServer.ServantActivator)) {
                throw new
                    OBJ_ADAPTER(4u,
                    CompletionStatus.COMPLETED_NO);
            }
            if (checkPolicy(create_servant_retention_policy(
                Dralevik.PortableServer.ServantRetentionPolicyValue.NON_RETAIN))
                && !(_imgr is Dralevik.PortableServer.ServantLocator)) {
                throw new
                    OBJ_ADAPTER(4u,
                    CompletionStatus.COMPLETED_NO);
            }
            /// Set servant manager.
            m_oServantManager = _imgr;
        } // fin set_servant_manager.

        /// <summary>
        /// Get default servant.
        /// </summary>
        /// <returns>"Dralevik.PortableServer.Servant".</returns>
        public Dralevik.PortableServer.Servant get_servant() {
            // Requires USE_DEFAULT_SERVANT; otherwise WrongPolicy is thrown even if a default
            // servant happens to be set.
            if (!checkPolicy(create_request_processing_policy(
                Dralevik.PortableServer.RequestProcessingPolicyValue.
                USE_DEFAULT_SERVANT))) {
                throw new Dralevik.PortableServer.POAPackage.WrongPolicy();
            }
            if (m_oDefaultServant == null) {
                // NoServant tells the caller that the policy is right but set_servant has not yet
                // been called.
                throw new Dralevik.PortableServer.POAPackage.NoServant();
            }
            return m_oDefaultServant;
        } // fin get_servant.

        /// <summary>
        /// Check if POA has default servant.
        /// </summary>
        /// <returns>True if POA has default servant.</returns>
        public bool hasDefaultServant() {
            // Unlike get_servant this neither checks policies nor throws, so it can be used as a
            // quick test.
            if (m_oDefaultServant != null) {
                return true;
            }
            return false;
        } // fin hasDefaultServant.

        /// <summary>
        /// Set default servant.
        /// </summary>
        /// <param name="a_oServant"></param>
        public void set_servant(Dralevik.PortableServer.Servant a_oServant) {
            /// Chek POA policies.
            if (!checkPolicy(create_request_processing_policy(
                Dralevik.PortableServer.RequestProcessingPolicyValue.
                USE_DEFAULT_SERVANT))) {
                throw new Dralevik.PortableServer.POAPackage.WrongPolicy();
            }
            // The default servant is used by getInvokedServant for any key that is missing from
            // the active object map, and by id_to_servant and reference_to_servant as a fallback.
            m_oDefaultServant = a_oServant;
            // The servant is given a ServantDelegate bound to this POA if it has none, so built-in
            // operations dispatched to it can be handled.
            set_delegate(m_oDefaultServant);
        } // fin set_servant.
        #endregion ServantManagement

        #region ObjectActivation
        /// <summary>
        /// activate_object.
        /// </summary>
        /// <param name="a_oServant"></param>
        public byte [] activate_object(Dralevik.PortableServer.Servant
            a_oServant) {

            // Activation without an id needs both SYSTEM_ID, so that the POA invents the key, and
            // RETAIN, so that the key is kept in the active object map.
            if (!checkPolicy(create_id_assignment_policy(
                Dralevik.PortableServer.IdAssignmentPolicyValue.SYSTEM_ID))) {
                throw new Dralevik.PortableServer.POAPackage.WrongPolicy();
            }

            if (!checkPolicy(create_servant_retention_policy(
                Dralevik.PortableServer.ServantRetentionPolicyValue.RETAIN))) {
                throw new Dralevik.PortableServer.POAPackage.WrongPolicy();
            }

            // Under UNIQUE_ID a servant may be registered under one key only; under MULTIPLE_ID
            // every call adds a further key for the same servant.
            if (checkPolicy(create_id_uniqueness_policy(
                Dralevik.PortableServer.IdUniquenessPolicyValue.UNIQUE_ID))) {
                if (m_oActiveObjMap.containsServant(a_oServant)) {
                    throw new
                        Dralevik.PortableServer.POAPackage.ServantAlreadyActive();
                }
            }
            // createObj invents a key, registers it and builds a reference; reference_to_id then
            // strips this POA's prefix, so the caller receives only the id part of the key.
            return reference_to_id(createObj(a_oServant));
        } // fin activate_object.

        /// <summary>
        /// activate_object_with_id.
        /// </summary>
        /// <param name="a_oId"></param>
        /// <param name="a_oServant"></param>
        public void activate_object_with_id(byte [] a_oId, Dralevik.PortableServer.Servant
            a_oServant)
        {
            // Only RETAIN is required here; the id supplied by the caller becomes the key suffix
            // directly, without going through the counter.
            if (!checkPolicy(create_servant_retention_policy(
                Dralevik.PortableServer.ServantRetentionPolicyValue.RETAIN))) {
                throw new
                    Dralevik.PortableServer.POAPackage.WrongPolicy();
            }
            /// Check object is active.
            if (m_oActiveObjMap.containsKey(createObjKey(a_oId))) {
                // The full key, prefix plus id, is what is looked up, so the same id may be active
                // in different POAs at once.
                throw new
                    Dralevik.PortableServer.POAPackage.ObjectAlreadyActive();
            }

            /// Check Servant is active.
            if (checkPolicy(create_id_uniqueness_policy(
                Dralevik.PortableServer.IdUniquenessPolicyValue.UNIQUE_ID))) {
                // This is the same uniqueness rule as in activate_object; it is checked only after
                // the object-active test, so a clash on the id is reported first.
                if (m_oActiveObjMap.containsServant(a_oServant)) {
                    throw new
                        Dralevik.PortableServer.POAPackage.ServantAlreadyActive();
                }
            }
            // The reference returned by createObj is not passed on; activation only needs the map
            // entry and the servant's delegate.
            createObj(createObjKey(a_oId), a_oServant);
        } // fin activate_object_with_id.

        /// <summary>
        /// Deactivates an active object in the Object Adapter.
        /// This operation has at-most-once semantics: if it
        /// is called more than once for the same Object Id, the
        /// ObjectNotActive exception is raised after the first call for
        /// that Object Id.
        /// </summary>
        /// <param name="_oid">target Object Id.</param>
        public void deactivate_object(byte [] _oid) {
            // A null id returns silently instead of raising ObjectNotActive.
            if (_oid == null) {
                return;
            }
            // Deactivation means removing an entry from the active object map, so it is only valid
            // under RETAIN.
            if (!checkPolicy(create_servant_retention_policy(
                Dralevik.PortableServer.ServantRetentionPolicyValue.
                RETAIN))) {
                throw new
                    Dralevik.PortableServer.POAPackage.WrongPolicy();
            }
            // The same prefix plus id layout as in activation is rebuilt, so a key made by
            // activate_object_with_id is found again here.
            byte [] keyObj = createObjKey(_oid);
            m_oOrb.Debug.WriteLine(2,
                "Deactivate Object URL:", ArrayToString(keyObj));
            m_oOrb.Debug.WriteLine(2,
                "           Object ID :",
                ArrayToString(extractObjIdFromObjKey(keyObj)));
            m_oOrb.Debug.WriteLine(2,
                "           Object Key:",
                keyObj, (uint) keyObj.Length);
            // The containment test and the removal happen under one lock, so of two concurrent
            // deactivations of the same id one removes the entry and the other falls through to
            // ObjectNotActive.
            lock(m_oActiveObjMap) {
                if (m_oActiveObjMap.containsKey(keyObj)) {
                    m_oActiveObjMap.remove(keyObj);
                    return;
                }
            }
            // Reached both for ids that were never activated and for a second deactivation of the
            // same id.
            throw new
                Dralevik.PortableServer.POAPackage.ObjectNotActive();
        } // fin deactivate object.
        #endregion ObjectActivation

        #region ReferenceCreation
        /// <summary>
        /// Create external reference and activate object
        /// but don't coniect servant.
        /// </summary>
        /// <param name="a_strIntf">Interface nae of object.</param>
        /// <returns>"Dralevik.CORBA.Object".</returns>
        public Dralevik.CORBA.Object create_reference(String a_strIntf) {
            // Requires SYSTEM_ID because the key is invented from the interface name, the shared
            // counter and the clock.
            if (!checkPolicy(create_id_assignment_policy(
                Dralevik.PortableServer.IdAssignmentPolicyValue.SYSTEM_ID))) {
                throw new
                    Dralevik.PortableServer.POAPackage.WrongPolicy();
            }
            // No servant is registered, so requests on this reference find no map entry and reach
            // a servant only if a default servant is set; otherwise getInvokedServant raises
            // OBJECT_NOT_EXIST.
            return m_oOrb.getReference(
                 this, createObjKey(a_strIntf), a_strIntf);
        } // fin create_reference.

        /// <summary>
        /// Create external reference and activate object also,
        /// but don't conect servant.
        /// </summary>
        /// <param name="a_oId">ObjectID.</param>
        /// <param name="a_strIntf">Interface name.</param>
        /// <returns>"Dralevik.CORBA.Object".</returns>
        public Dralevik.CORBA.Object create_reference_with_id(byte [] a_oId,
            String a_strIntf)
        {
            // No policy is checked here; the key is this POA's prefix plus the given id, so it
            // equals the key that activate_object_with_id would register for that id.
            return m_oOrb.getReference(this, createObjKey(a_oId), a_strIntf);
        } // fin create_reference_with_id.

        /// <summary>
        /// Return Objektid for a active Servant.
        /// </summary>
        /// <param name="servant">Searched servant.</param>
        /// <returns></returns>
        public byte [] servant_to_id(Dralevik.PortableServer.Servant
            servant) {
            // Used only in the default-servant branch near the end.
            byte [] id;

            // When USE_DEFAULT_SERVANT is not set, RETAIN and either UNIQUE_ID or
            // IMPLICIT_ACTIVATION are required up front; with a default servant these checks are
            // skipped.
            if (!checkPolicy(create_request_processing_policy(
                Dralevik.PortableServer.RequestProcessingPolicyValue.
                USE_DEFAULT_SERVANT))) {
                if (!checkPolicy(create_servant_retention_policy(
                    Dralevik.PortableServer.ServantRetentionPolicyValue.
                    RETAIN))) {
                    throw new
                        Dralevik.PortableServer.POAPackage.WrongPolicy();
                }
                if (!checkPolicy(create_id_uniqueness_policy(
                    Dralevik.PortableServer.IdUniquenessPolicyValue.UNIQUE_ID))
                    && !checkPolicy(
                    create_implicit_activation_policy(
                    Dralevik.PortableServer.ImplicitActivationPolicyValue.
                    IMPLICIT_ACTIVATION))) {
                    throw new
                        Dralevik.PortableServer.POAPackage.WrongPolicy();
                }
            }
            // With the root defaults (RETAIN, UNIQUE_ID, IMPLICIT_ACTIVATION) this branch answers
            // first, so an unregistered servant gets ServantNotActive here, and the
            // implicit-activation branch below is reached only under MULTIPLE_ID.
            if (checkPolicy(create_servant_retention_policy(
                Dralevik.PortableServer.ServantRetentionPolicyValue.RETAIN)) &&
                checkPolicy(create_id_uniqueness_policy(
                Dralevik.PortableServer.IdUniquenessPolicyValue.UNIQUE_ID))) {
                // Looks the servant up by value in the map and returns its key, or null if the
                // servant is not registered.
                byte [] key = m_oActiveObjMap.getKey(servant);
                if (key == null) {
                    throw new
                        Dralevik.PortableServer.POAPackage.ServantNotActive();
                }
                // Only the part after the separator is returned. For example, the key
                // "RootPOA/-MC-/abc" yields the id "abc".
                return extractObjIdFromObjKey(key);
            }

            if (checkPolicy(create_servant_retention_policy(
                Dralevik.PortableServer.ServantRetentionPolicyValue.RETAIN)) &&
                checkPolicy(create_implicit_activation_policy(
                Dralevik.PortableServer.ImplicitActivationPolicyValue.
                IMPLICIT_ACTIVATION))) {
                // Under MULTIPLE_ID a servant that is already registered is activated again under
                // a new key, so repeated calls return different ids.
                byte [] actual_key = m_oActiveObjMap.getKey(servant);
                if (actual_key == null ||
                    checkPolicy(create_id_uniqueness_policy(
                    Dralevik.PortableServer.IdUniquenessPolicyValue.
                    MULTIPLE_ID)))
                {
                    // Checked only here because this branch registers a new object; the policy
                    // checks above would already have thrown for a destroyed POA.
                    if (m_bDestroyed) {
                        throw new OBJECT_NOT_EXIST("The POA has destroyed");
                    }

                    // The key is built from the prefix, the servant's ToString text, the shared
                    // counter and clock fields, so two calls differ at least by the counter.
                    byte [] new_key = createObjKey(servant);
                    /// Active servant.
                    m_oActiveObjMap.add(new_key, servant);

                    m_oOrb.Debug.WriteLine(5,
                        "Servant to reference",
                        "Servant:" + servant.ToString() +
                        " POA:" + m_strPOAName +
                        " Objectkey:" + BitConverter.ToString(new_key));

                    /// Set servant deleagte.
                    ServantDelegate sd = set_delegate(servant);
                    // The first name returned by _all_interfaces becomes the type of the
                    // reference, so servants must list their most derived interface first.
                    string [] interface_names =
                        servant._all_interfaces(this, null);
                    // The reference is stored on the delegate, so the servant keeps a link to the
                    // reference made for it.
                    sd.ObjRef = m_oOrb.getReference(this,
                        new_key, interface_names[0]);
                    // Going through reference_to_id strips the prefix again, so the caller
                    // receives the id rather than the full key.
                    return reference_to_id(sd.ObjRef);
                }
            }
            /// Check default servant.
            if (checkPolicy(create_request_processing_policy(
                Dralevik.PortableServer.RequestProcessingPolicyValue.
                USE_DEFAULT_SERVANT))) {
                try {
                    // Under USE_DEFAULT_SERVANT the servant must report its own id, which normally
                    // works only inside an invocation; any exception it throws becomes
                    // ServantNotActive.
                    id = servant._object_id();
                }catch (Exception ) {
                    throw new
                        Dralevik.PortableServer.POAPackage.ServantNotActive();
                }
                return id;
            }
            // Reached when no branch applies, for example under NON_RETAIN without a default
            // servant.
            throw new
                Dralevik.PortableServer.POAPackage.ServantNotActive();
        } // fin servant_to_id.

        /// <summary>
        /// Set Servant Delegate.
        /// </summary>
        /// <param name="servant">Servant.</param>
        /// <returns>Servant delegate.</returns>
        private ServantDelegate set_delegate(Dralevik.PortableServer.Servant
            servant) {
            try	{
                // If the servant has no delegate, or one that is not a ServantDelegate, the call
                // or the cast throws, and the catch installs a new delegate bound to this POA.
                return (ServantDelegate)servant._get_delegate();
            } catch (Exception ) {
                // The new delegate is tied to this POA, so later built-in operations and
                // _this_object on the servant resolve through this adapter.
                ServantDelegate sd = new ServantDelegate(m_oOrb);
                sd.setPOA(this);
                servant._set_delegate(sd);
                return sd;
            }
        } // fin set_delegate;


        /// <summary>
        /// Reference to a active Servant.
        /// </summary>
        /// <param name="servant">Searched servant.</param>
        /// <returns>"Dralevik.CORBA.Object".</returns>
        public Dralevik.CORBA.Object servant_to_reference(
            Dralevik.PortableServer.Servant servant) {

            /// Check if there a connect servant.
            try {
                // Inside an invocation of this very servant on this POA, the reference of the
                // current request is returned unchanged.
                if (m_oOrb.getPOACurrent().get_servant() == servant &&
                    m_oOrb.getPOACurrent().get_POA() == this) {
                    return m_oOrb.getPOACurrent().get_reference();
                }
                // NoContext is thrown on purpose so that it lands in the catch below together with
                // any failure from the POA current, sending both cases down the same policy path.
                throw new Dralevik.PortableServer.CurrentPackage.NoContext();
            } catch (Exception ) {
                // Outside an invocation context the POA needs RETAIN; if these checks pass, the
                // catch ends and execution continues with the lookups below.
                if (!checkPolicy(create_servant_retention_policy(
                    Dralevik.PortableServer.ServantRetentionPolicyValue.RETAIN)))
                    {
                    throw new
                        Dralevik.PortableServer.POAPackage.WrongPolicy();
                }
                // Either UNIQUE_ID or IMPLICIT_ACTIVATION must hold, since otherwise a servant
                // cannot be mapped to a single reference here.
                if (!checkPolicy(create_id_uniqueness_policy(
                    Dralevik.PortableServer.IdUniquenessPolicyValue.UNIQUE_ID))
                    && !checkPolicy(
                    create_implicit_activation_policy(
                    Dralevik.PortableServer.ImplicitActivationPolicyValue.
                    IMPLICIT_ACTIVATION))) {
                    throw new
                        Dralevik.PortableServer.POAPackage.WrongPolicy();
                }
            }

            // A registered servant under UNIQUE_ID has exactly one key, and its _this_object gives
            // the matching reference.
            if (checkPolicy(create_servant_retention_policy(
                Dralevik.PortableServer.ServantRetentionPolicyValue.RETAIN)) &&
                checkPolicy(create_id_uniqueness_policy(
                Dralevik.PortableServer.IdUniquenessPolicyValue.UNIQUE_ID)) &&
                m_oActiveObjMap.containsServant(servant)) {
                // This relies on the servant's delegate, which createObj or set_servant installed
                // when the servant was registered.
                return servant._this_object();
            }

            if (checkPolicy(create_servant_retention_policy(
                Dralevik.PortableServer.ServantRetentionPolicyValue.RETAIN)) &&
                checkPolicy(create_implicit_activation_policy(
                Dralevik.PortableServer.ImplicitActivationPolicyValue.
                IMPLICIT_ACTIVATION))) {
                // Under MULTIPLE_ID even a registered servant gets a fresh key and reference on
                // each call; under UNIQUE_ID only an unregistered servant is activated here.
                if (checkPolicy(create_id_uniqueness_policy(
                    Dralevik.PortableServer.IdUniquenessPolicyValue.
                    MULTIPLE_ID)) || !m_oActiveObjMap.containsServant(servant)) {

                    // The key is built from the servant's ToString text, the shared counter and
                    // clock fields, just as in servant_to_id.
                    byte [] key = createObjKey(servant);
                    /// Active servant.
                    m_oActiveObjMap.add(key, servant);

                    m_oOrb.Debug.WriteLine(5,
                        "Servant to reference",
                        "Servant:" + servant.ToString() +
                        " POA:" + m_strPOAName +
                        " Objectkey:" + BitConverter.ToString(key));

                    /// Set servant deleagte.
                    ServantDelegate sd = new ServantDelegate(m_oOrb);
                    // Unlike servant_to_id this path always creates a new delegate, replacing any
                    // delegate the servant already had.
                    sd.setPOA(this);
                    servant._set_delegate(sd);
                    // The first interface name becomes the reference type, the same rule as in
                    // createObj.
                    string [] interface_names =
                        servant._all_interfaces(this, null);
                    /// Create reference.
                    sd.ObjRef = m_oOrb.getReference(this,
                        key, interface_names[0]);
                    // The reference is stored on the delegate before being returned, so later
                    // calls through the servant find it.
                    return sd.ObjRef;
                }
            }
            // Reached under RETAIN without IMPLICIT_ACTIVATION when the servant is not registered.
            throw new
                Dralevik.PortableServer.POAPackage.ServantNotActive();
        } // fin servant_to_reference.

        /// <summary>
        /// Return servant reference by a ObjektObjectReference.
        /// </summary>
        /// <param name="oRef">ObjectObjectReference.</param>
        /// <returns>"Dralevik.PortableServer.Servant".</returns>
        public Dralevik.PortableServer.Servant reference_to_servant(
            Dralevik.CORBA.Object oRef) {
            // Either RETAIN, for a map lookup, or USE_DEFAULT_SERVANT, for the fallback, must be
            // set.
            if (!checkPolicy(create_servant_retention_policy(
                Dralevik.PortableServer.ServantRetentionPolicyValue.
                RETAIN)) &&
                !checkPolicy(create_request_processing_policy(
                Dralevik.PortableServer.RequestProcessingPolicyValue.
                USE_DEFAULT_SERVANT))) {
                throw new
                    Dralevik.PortableServer.POAPackage.WrongPolicy();
            }

            // This call is made only for its check: it throws WrongAdapter when the reference's
            // key lacks this POA's prefix, and its result is not used.
            reference_to_id(oRef);
            byte [] key;
            // A plain ObjectReference carries its key directly; any other object is treated as an
            // ObjectImpl, and the key is read through its delegate's reference.
            if (oRef is ObjectReference) {
                key = ((ObjectReference)oRef).get_OBJKEY();
            }	else {
                ObjectBaseImpl ob = (ObjectBaseImpl) ((Dralevik.CORBA.portable.ObjectImpl) oRef)._get_delegate();
                key = ob.object_reference().get_OBJKEY();
            }

            // The whole key, prefix included, is looked up, so the map holds full keys rather than
            // bare ids.
            if (checkPolicy(
                create_servant_retention_policy(
                Dralevik.PortableServer.ServantRetentionPolicyValue.RETAIN))
                && m_oActiveObjMap.containsKey(key)) {
                return m_oActiveObjMap.getServant (key);
            }	else {
                if (checkPolicy(
                    create_request_processing_policy(
                    Dralevik.PortableServer.
                    RequestProcessingPolicyValue.USE_DEFAULT_SERVANT)) &&
                    m_oDefaultServant != null) {
                    // The default servant answers for any key of this POA that is not in the map,
                    // including keys that were never activated.
                    return m_oDefaultServant;
                }
            }
            throw new
                Dralevik.PortableServer.POAPackage.ObjectNotActive();
        } // fin reference_to_servant.

        /// <summary>
        /// Return Objectid by a Objektreferenz.
        /// </summary>
        /// <param name="oRef">ObjectReference.</param>
        /// <returns>Object id.</returns>
        public byte [] reference_to_id(Dralevik.CORBA.Object oRef) {
            // A null reference gives a null id instead of an exception.
            if (oRef == null) {
                return null;
            }
            // The prefix is the full name plus the separator. For "RootPOA/child" it is
            // "RootPOA/child/-MC-/".
            byte [] prefix = createObjKeyPrefix();
            byte [] key;
            if (oRef is ObjectReference) {
                key = ((ObjectReference)oRef).get_OBJKEY();
            }	else {
                ObjectBaseImpl ob = (ObjectBaseImpl) ((Dralevik.CORBA.portable.ObjectImpl) oRef)._get_delegate();
                key = ob.object_reference().get_OBJKEY();
            }
            // The key must start with this POA's prefix byte for byte. A key from "RootPOA/child"
            // checked at the root differs at index 7 ('c' against '-') and gets WrongAdapter, as
            // does any key shorter than the prefix.
            for (int i = 0; i < prefix.Length; i++) {
                if (i >= key.Length || prefix[i] != key[i]) {
                    throw new
                        Dralevik.PortableServer.POAPackage.WrongAdapter();
                }
            }
            // Once the prefix matches, the id is everything after the first separator found in the
            // key.
            return Dralevik.CORBA.Impl.PortableServer.POAImpl.
                extractObjIdFromObjKey(key);
        } // fin reference_to_id.

        /// <summary>
        /// Return servant reference by a ObjektIdObjectReference.
        /// </summary>
        /// <param name="a_oId">ObjectId.</param>
        /// <returns>"Dralevik.PortableServer.Servant".</returns>
        public Dralevik.PortableServer.Servant id_to_servant(byte [] a_oId) {
            // The same policy rule as in reference_to_servant: RETAIN or USE_DEFAULT_SERVANT is
            // needed.
            if (!checkPolicy(create_servant_retention_policy(
                Dralevik.PortableServer.ServantRetentionPolicyValue.RETAIN)) &&
                !checkPolicy(create_request_processing_policy(
                Dralevik.PortableServer.RequestProcessingPolicyValue.
                USE_DEFAULT_SERVANT))) {
                throw new
                    Dralevik.PortableServer.POAPackage.WrongPolicy();
            }

            // The key is rebuilt from the prefix and the id, so only ids of this POA match.
            if (checkPolicy(create_servant_retention_policy(
                Dralevik.PortableServer.ServantRetentionPolicyValue.RETAIN)) &&
                m_oActiveObjMap.containsKey(createObjKey(a_oId))) {
                return m_oActiveObjMap.getServant(createObjKey(a_oId));
            }	else {
                if (checkPolicy(create_request_processing_policy(
                    Dralevik.PortableServer.RequestProcessingPolicyValue.
                    USE_DEFAULT_SERVANT)) && m_oDefaultServant != null) {
                    // Under USE_DEFAULT_SERVANT an id that is not in the map still resolves to the
                    // default servant instead of raising ObjectNotActive.
                    return m_oDefaultServant;
                }
            }
            throw new
                Dralevik.PortableServer.POAPackage.ObjectNotActive();
        } //fin id_to_servant.

        /// <summary>
        /// Reference for a active ObjektId.
        /// </summary>
        /// <param name="a_oId">ObjektId.</param>
        /// <returns>"Dralevik.CORBA.Object".</returns>
        public Dralevik.CORBA.Object id_to_reference(byte [] a_oId) {
            // Only active objects can be turned into references here, so RETAIN is required; there
            // is no default-servant fallback.
            if (!checkPolicy(create_servant_retention_policy(
                Dralevik.PortableServer.ServantRetentionPolicyValue.
                RETAIN))) {
                throw new
                    Dralevik.PortableServer.POAPackage.WrongPolicy();
            }

            if (m_oActiveObjMap.containsKey(createObjKey(a_oId))) {
                // The reference type is the first interface name the registered servant reports
                // for this id.
                return m_oOrb.getReference(this, createObjKey(a_oId),
                    m_oActiveObjMap.getServant(createObjKey(a_oId))._all_interfaces(this, a_oId)[0]);
            } else {
                throw new
                    Dralevik.PortableServer.POAPackage.ObjectNotActive();
            }
        } // fin id_to_reference.

        /// <summary>
        /// Get ObjekId.
        /// </summary>
        public byte [] id {
            get {
                // ASCIIEncoding turns any character above 127 in the full name into '?', so this
                // differs from the key prefix, which keeps the low byte of each character.
                System.Text.ASCIIEncoding asen = new System.Text.ASCIIEncoding();
                return asen.GetBytes(
                    m_strFullName);
            }
        }
        #endregion ReferenceCreation

        #region Invokation


        /// <summary>
        /// Invoke a a
        /// </summary>
        /// <param name="a_SrvReq"></param>
        public void _invoke(ServerRequestImpl a_SrvReq) {
            // Requests reach here already routed to this POA, for example through getPoaByObjKey.
            m_oOrb.Debug.WriteLine(5, "Invoke POA", "POA:" + m_strFullName);
            /// Check POA state.
            if (!checkPOAState(a_SrvReq)) {
                return;
            }
            /// Check single thread policy.
            if (!checkSingleThd(a_SrvReq)) {
                return;
            }
            /// Corba function or User Function.
            try {
                // Built-in names such as "_is_a" are tried first on a default servant, if one
                // exists; if that raises BAD_OPERATION, the request falls back to the delegate's
                // built-in handling.
                if (isCorbaFkt(a_SrvReq.op_name())) {
                    /// Check default servant.
                    try {
                        if (m_oDefaultServant != null) {
                            invokeUserFkt(a_SrvReq);
                        } else {
                            invokeCorbaFkt(a_SrvReq);
                        }
                    } catch (Dralevik.CORBA.BAD_OPERATION) {
                        invokeCorbaFkt(a_SrvReq);
                    }
                } else {
                    invokeUserFkt(a_SrvReq);
                }

            } catch (ForwardRequest fw) {
                // Every failure path releases the single-thread flag and, in ACTIVE state, drains
                // the queue before the exception travels on to the caller, which then produces the
                // error reply.
                exitPOA();
                throw fw;
            } catch (SystemException se) {
                exitPOA();
                throw se;
            } catch (System.Exception ) {
                exitPOA();
                throw;
            }
            
            // The POA is released before the reply is written, so a queued request can go on while
            // this reply is being sent. exitPOA runs under ORB_CTRL_MODEL too, where it only
            // drains the queue.
            exitPOA();
            // On success the reply is written here; for built-in operations the stream returned by
            // the delegate is not used by this method.
            a_SrvReq.writeReply();
        } // fin  _invoke.

        /// <summary>
        /// Create a Objectkey.
        /// </summary>
        /// <param name="a_oObjKey"> Objektkey.</param>
        /// <param name="servant">Servant which implements the corba object.</param>
        /// <returns>"Dralevik.CORBA.Object".</returns>
        public Dralevik.CORBA.Object createObj(
            byte [] a_oObjKey,
            Dralevik.PortableServer.Servant servant)
        {
            /// Active Servant.
            m_oActiveObjMap.add(a_oObjKey, servant);

            // The map entry is added before the reference is built, so the object is already
            // findable by its key.
            m_oOrb.Debug.WriteLine(5,
                "Servant to reference",
                "Servant:" + servant.ToString() +
                " POA:" + m_strPOAName +
                " Objectkey:" + BitConverter.ToString(a_oObjKey));

            /// Set delegate to servant.
            ServantDelegate sd = set_delegate(servant);
            // The first interface name becomes the reference type, so servants must put their most
            // derived interface first.
            string [] interface_names =
                servant._all_interfaces(this, null);

            // Storing the reference on the delegate lets the servant's own _this_object and
            // servant_to_reference return it later.
            sd.ObjRef = m_oOrb.getReference(this,
                a_oObjKey, interface_names[0]);
            // The returned reference carries the full key passed in, so reference_to_id on it
            // yields the id part of that key.
            return sd.ObjRef;
        }

        /// <summary>
        /// Create a Objectkey.
        /// </summary>
        /// <param name="servant"></param>
        /// <returns>"Dralevik.CORBA.Object".</returns>
        public Dralevik.CORBA.Object createObj(
            Dralevik.PortableServer.Servant
            servant) {
            // The invented key uses the servant's ToString text, the shared counter and clock
            // fields, so this overload never takes an id from the caller.
            byte [] key = createObjKey(servant);
            return createObj(key, servant);
        }

        /// <summary>
        /// Return the invoked servant.
        /// For corba and user servants.
        /// </summary>
        /// <param name="a_SrvReq"></param>
        /// <returns>"Dralevik.PortableServer.Servant".</returns>
        private Dralevik.PortableServer.Servant getInvokedServant(
            ServerRequestImpl a_SrvReq) {
            Dralevik.PortableServer.Servant serv = null;
            // Keys that are missing from the map go to the default servant; without one the
            // request fails with OBJECT_NOT_EXIST.
            if (!m_oActiveObjMap.containsKey(a_SrvReq.getObjKey())) {
                if (m_oDefaultServant == null) {
                    throw new OBJECT_NOT_EXIST();
                }
                serv = m_oDefaultServant;
                m_oOrb.Debug.WriteLine(5,
                    "Use default servant",
                    "Servant:" + m_oDefaultServant.ToString());
            }	else {
                // The servant registered under the full key of the request is used.
                serv = m_oActiveObjMap.getServant (a_SrvReq.getObjKey());
            }
            return serv;
        } // fin getInvokedServant.

        /// <summary>
        /// Invoke Internal POA Operations.
        /// </summary>
        /// <param name="a_SrvReq"></param>
        /// <returns></returns>
        private Dralevik.CORBA.portable.OutputStream invokeCorbaFkt(
            ServerRequestImpl a_SrvReq)
        {
            Dralevik.PortableServer.Servant serv =
                getInvokedServant(a_SrvReq);

            m_oOrb.Debug.WriteLine(5,
                "Invoke Servant",
                "Servant:" + serv.ToString() +
                " Function:" + a_SrvReq.op_name());

            // Built-in operations are run by the servant's ServantDelegate. A servant whose
            // delegate is not a ServantDelegate makes this cast throw, and the exception reaches
            // _invoke.
            return ((ServantDelegate)serv._get_delegate())._invoke(
                serv, a_SrvReq.op_name(), a_SrvReq.getInpStream(), a_SrvReq);
        } // fin invokeCorbaFkt.

        /// <summary>
        /// Start the invocation context of a user operation.
        /// </summary>
        /// <param name="a_SrvReq"></param>
        /// <param name="oServant"></param>
        private void startInvokeUserFkt(
            ServerRequestImpl a_SrvReq,
            Dralevik.PortableServer.Servant oServant)
        {
            m_oOrb.Debug.WriteLine(5, "_StartInvocation");

            // The request key is cut down to its id; a key without the separator is returned
            // whole, and a null key gives null.
            byte [] oid = extractObjIdFromObjKey(a_SrvReq.getObjKey());
            // A key that ends exactly at the separator gives an empty id; in that case, as with a
            // null id, the whole key is used so the context never holds an empty id.
            if (oid == null || oid.Length == 0) {
                oid = a_SrvReq.getObjKey();
            }

            // The context pushed here lets servant_to_reference and the POA current see this POA,
            // this servant and this id during the call.
            m_oOrb.getPOACurrent()._StartInvocation(
                new InvokeContextImpl(m_oOrb, this, oServant, oid));
        } // fin startInvokeUserFkt.

        /// <summary>
        /// Closes the context opened by startInvokeUserFkt; invokeUserFkt calls it from a finally
        /// block, so it runs even when the servant throws.
        /// </summary>
        private void endInvokeUserFkt(
            ServerRequestImpl a_SrvReq,
            Dralevik.PortableServer.Servant oServant) {
            m_oOrb.getPOACurrent()._EndInvocation();
            m_oOrb.Debug.WriteLine(5, "_EndInvocation ok");
        } // fin endInvokeUserFkt.

        /// <summary>
        /// Invoke User Operation. 
        /// </summary>
        /// <param name="a_SrvReq"></param>
        /// <returns>"Dralevik.CORBA.portable.OutputStream".</returns>
        private Dralevik.CORBA.portable.OutputStream invokeUserFkt(
            ServerRequestImpl a_SrvReq)
        {
            // A key that is unknown and has no default servant throws OBJECT_NOT_EXIST before any
            // context is opened, so no end call is needed.
            Dralevik.PortableServer.Servant serv = getInvokedServant(a_SrvReq);

            // The context is opened outside the try; if opening it throws, the end call is not
            // made.
            startInvokeUserFkt(a_SrvReq, serv);

            m_oOrb.Debug.WriteLine(5,
                "Invoke Servant",
                "Servant:" + serv.ToString() +
                " Function:" + a_SrvReq.op_name());

            Dralevik.CORBA.portable.OutputStream oOut;
            try {
                // The servant must implement InvokeHandler; if the cast fails, the exception is
                // raised inside the try, so the context is still closed.
                oOut = ((InvokeHandler)serv)._invoke(
                     a_SrvReq.op_name(), a_SrvReq.getInpStream(), a_SrvReq);

                m_oOrb.Debug.WriteLine(5,
                    "Invoke Servant ok");
            } finally {
                // Closing in finally keeps the POA current from holding a stale context after a
                // servant exception.
                endInvokeUserFkt(a_SrvReq, serv);
            }
            // The returned stream goes back to _invoke, which writes the reply through the request
            // object instead of using it.
            return oOut;
        } // fin invokeUserFkt.
        #endregion Invokation

        /// <summary>
        /// Search a POA with the request Objekt.
        /// </summary>
        /// <param name="a_oObjKey"></param>
        /// <returns></returns>
        public POAImpl getPoaByObjKey(byte [] a_oObjKey) {

            // The search is depth-first: this POA's own map first, then each child subtree in
            // turn, and the first POA holding the key wins.
            if (m_oActiveObjMap.containsKey(a_oObjKey)) {
                m_oOrb.Debug.WriteLine(3,"Root Request to POA",
                    "POA:" + m_strPOAName +
                    " Objectkey:" + BitConverter.ToString(a_oObjKey));
                return this;
            }

            POAImpl oChildPOA = null, oPoaRet = null;
            // Each level's child table is walked in hash order, so the order among siblings is not
            // defined.
            Hashtable oChildPOAs = m_oPoaMap.getHashTab();
            IDictionaryEnumerator enmKeys = oChildPOAs.GetEnumerator();
            while (enmKeys.MoveNext()) {
                oChildPOA = (POAImpl)enmKeys.Value;
                oPoaRet = oChildPOA.getPoaByObjKey(a_oObjKey);
                if (oPoaRet != null) {
                    return oPoaRet;
                }
            }
            // Null means no POA in this subtree has the key active; the caller decides what to do
            // then.
            return null;
        } // Fin getPoaByObjKey.


        /// <summary>
        /// Return the table with all created POas.
        /// </summary>
        public System.Collections.Hashtable RootingTable {
            get {
                // Only the root adapter creates this table, so on any other adapter this returns
                // null; children use the root's table through the ORB.
                return m_oRootingTable;
            }
        }

        /// <summary>
        /// Create the prefix of an Objektkey.
        /// </summary>
        /// <returns></returns>
        private byte [] createObjKeyPrefix()  {
            // Example: the root gives "RootPOA/-MC-/", 7 name characters plus 6 separator
            // characters, so 13 bytes.
            String poa_name = m_strFullName + m_strKeyIdSep;
            int len = poa_name.Length;
            byte [] arch = new byte [len];
            char [] arCar = new char [len];
            poa_name.CopyTo (0, arCar, 0, len);
            for (int i = 0; i < len; i++) {
                // Each character is cut to its low byte, so names are expected to use characters
                // below 256; ArrayToString reverses this only for those.
                arch[i] = (byte) arCar [i];
            }
            return arch;
        }

        /// <summary>
        /// Convert byt Array to string.
        /// </summary>
        /// <param name="a_arKey"></param>
        /// <returns></returns>
        public static string ArrayToString(byte [] a_arKey) {
            // A null array gives an empty string, so callers can pass a missing key without a
            // test.
            String strTemp = "";
            for (int i = 0; a_arKey != null && i < a_arKey.Length; i++) {
                // Each byte becomes the character with the same code 0 to 255, the inverse of the
                // byte casts used when building keys.
                strTemp += (char) a_arKey [i];
            }
            return strTemp;
        } // fin ArrayToString.

        /// <summary>
        /// extract Object ID from Objectkey
        /// Objekt id, POA name and ObjektKeySeperator.
        /// </summary>
        /// <param name="a_oObjKey"></param>
        /// <returns></returns>
        private static byte [] extractObjIdFromObjKey(byte [] a_oObjKey) {
            // Keys are handled as text so the separator can be found with IndexOf.
            String str = ArrayToString(a_oObjKey);
            // Without a separator the whole key is taken to be the id and returned unchanged.
            if (str.IndexOf (m_strKeyIdSep) < 0) {
                return a_oObjKey;
            }
            // The id starts just after the first separator. Example: in "RootPOA/-MC-/abc" the
            // separator is at 7, so pos is 13 and the id is "abc".
            int pos = str.IndexOf (m_strKeyIdSep, 0) + m_strKeyIdSep.Length;
            if (pos > str.Length) {
                return new byte [0];
            }

            // A key that ends with the separator gives pos equal to the length, so this copies
            // nothing and returns an empty array.
            char [] arKey = new char [str.Length - pos];
            str.CopyTo(pos, arKey, 0, str.Length - pos);

            byte [] arBKey = new byte [arKey.Length];
            for (int i = 0; i < arKey.Length; i++) {
                // The same low-byte cast as in key building, so ids survive the round trip when
                // their bytes come from such keys.
                arBKey [i] = (byte)arKey [i];
            }
            return arBKey;
        } // fin extractObjIdFromObjKey.

        /// <summary>
        /// Create an Objektkey.
        /// </summary>
        /// <param name="a_oId"></param>
        /// <returns></returns>
        private byte [] createObjKey(byte [] a_oId) {
            // The id must not be null, since its Length is read. Example: id "abc" at the root
            // gives "RootPOA/-MC-/abc", 16 bytes.
            byte [] poa_name = createObjKeyPrefix();
            byte [] fkey = new byte [poa_name.Length + a_oId.Length];

            poa_name.CopyTo (fkey, 0);
            // The id is appended byte for byte, so any byte values are kept even though the prefix
            // is text.
            a_oId.CopyTo (fkey,	 poa_name.Length);
            return fkey;
        } // fin createObjKey.

        /// <summary>
        /// Create an Objektkey.
        /// </summary>
        /// <param name="a_strIntf"></param>
        /// <returns></returns>
        private byte [] createObjKey(String a_strIntf) {
            // The clock is read once, so month, minute and millisecond come from the same moment.
            DateTime oTime = DateTime.Now;

            // Interlocked.Increment returns the new value, and subtracting 1 gives the old one, so
            // the first key uses 1. The counter is static and shared by all POAs. Example:
            // interface "Intf", counter 1, month 3, minute 7, millisecond 45 give
            // "RootPOA/-MC-/Intf13745".
            string key = ArrayToString(createObjKeyPrefix()) +
                a_strIntf + (System.Threading.Interlocked.Increment(ref m_iObjCnt) - 1) + oTime.Month + oTime.Minute +
                oTime.Millisecond;
            int keySize = key.Length;
            byte [] keyBytes = new byte [keySize];
            char [] keyChar = new char [keySize];
            key.CopyTo(0, keyChar, 0, keySize);
            // The same low-byte cast as for the prefix, so reference_to_id finds the prefix again
            // byte for byte.
            for (int i = 0; i < keySize; i++) {
                keyBytes[i] = (byte) keyChar [i];
            }
            // The three debug lines show the key as text, the id cut from it, and the raw bytes.
            m_oOrb.Debug.WriteLine(2, "Create Object URL:",
                ArrayToString(keyBytes));
            m_oOrb.Debug.WriteLine(2, "       Object ID :",
                ArrayToString(extractObjIdFromObjKey(keyBytes)));
            m_oOrb.Debug.WriteLine(2, "       Object Key:",
                keyBytes, (uint) keyBytes.Length);
            return keyBytes;
        } // fin createObjKey.

        /// <summary>
        /// Create an Objektkey.
        /// </summary>
        /// <param name="a_Servant"></param>
        /// <returns></returns>
        private byte [] createObjKey(
            Dralevik.PortableServer.Servant a_Servant) {
            // The clock is read once for all three time fields of the key.
            DateTime oTime = DateTime.Now;

            // The servant's ToString text and a "/" come before the counter. Example: counter 2,
            // month 3, minute 7, millisecond 45 give prefix + text + "/23745".
            string key = ArrayToString(createObjKeyPrefix()) +
                a_Servant.ToString() + "/" + (System.Threading.Interlocked.Increment(ref m_iObjCnt) - 1) + oTime.Month + oTime.Minute +
                oTime.Millisecond;
            int keySize = key.Length;
            byte [] keyBytes = new byte [keySize];
            char [] keyChar = new char [keySize];
            key.CopyTo(0, keyChar, 0, keySize);
            // Each character is cut to its low byte, the same rule used for the prefix.
            for (int i = 0; i < keySize; i++) {
                keyBytes[i] = (byte) keyChar [i];
            }
            m_oOrb.Debug.WriteLine(2, "Create Object URL:",
                ArrayToString(keyBytes));
            m_oOrb.Debug.WriteLine(2, "       Object ID :",
                ArrayToString(extractObjIdFromObjKey(keyBytes)));
            m_oOrb.Debug.WriteLine(2, "       Object Key:",
                keyBytes, (uint) keyBytes.Length);
            return keyBytes;
        } // fin createObjKey.

        //-----------------------------------------------------
        // Single thread enqueue/

        /// <summary>
        /// Queue request if the POA is in HOLDING State.
        /// </summary>
        /// <param name="a_SrvReq"></param>
        /// <returns></returns>
        private bool enqueueRequest(ServerRequestImpl a_SrvReq) {
            m_oOrb.Debug.WriteLine(5, "enqueueRequest");

            // The queue is shared by the state check, the single-thread gate and dequeueRequest,
            // so every access goes through m_oSync.
            lock(m_oSync) {
                m_oQueue.Enqueue (a_SrvReq);
            }
            // The result is always true; callers return false themselves to signal that the
            // request was queued.
            return true;
        } // fin enqueQueRequest.


        /// <summary>
        /// Forward messages which are in HOLDING State.
        /// </summary>
        private void dequeueRequest() {

            // Count is read without the lock only as a loop hint; the check under the lock
            // decides, so a concurrent drain ends this loop cleanly.
            while (m_oQueue.Count > 0) {
                ServerRequestImpl oReq;
                lock (m_oSync) {
                    if (m_oQueue.Count == 0) {
                        return;
                    }
                    oReq = (ServerRequestImpl) m_oQueue.Dequeue ();
                }
                // Each request is handed back to the ORB's server thread pool rather than run on
                // this thread, so the caller does not block on the queued work.
                m_oOrb.SrvThdPool.AddMsg(oReq);
            }
        } // fin dequeueRequest.

        /// <summary>
        /// Synchronize with the POA.
        /// </summary>
        /// <returns></returns>
        private bool enterPOA() {
            bool bRet = false;
            // A test-and-set under the instance lock: only the caller that flips the flag from
            // true to false gets true.
            lock(this) {
                if (m_bThreadAccess == true) {
                    m_bThreadAccess = false;
                    bRet = true;
                }
            }
            return bRet;
        } // Fin enterPOA.

        /// <summary>
        /// End Synchornize with the POA.
        /// </summary>
        private void exitPOA() {
            // Resetting the flag under the same lock lets the next enterPOA succeed.
            lock (this) {
                if (m_bThreadAccess == false)	{
                    m_bThreadAccess = true;
                }
            }
            /// Requests that waited for this one.
            if (m_poaManager.get_state() ==
                Dralevik.PortableServer.POAManagerPackage.State.ACTIVE) {
                dequeueRequest();
            }
        } // Fin exitPOA.

        /// <summary>
        /// Synchronize requests in POA, if POA has policy
        /// model single thread.
        /// </summary>
        /// <param name="a_SrvReq"></param>
        /// <returns></returns>
        private bool checkSingleThd(ServerRequestImpl a_SrvReq) {
            // Under ORB_CTRL_MODEL requests run concurrently and skip the gate.
            if (checkPolicy(create_thread_policy(
                Dralevik.PortableServer.ThreadPolicyValue.ORB_CTRL_MODEL))){
                return true;
            }
            // enterPOA takes the same lock again, which .NET monitors allow on the same thread.
            // Holding it here keeps the policy test, the flag change and the queueing together.
            lock (this) {
                if (checkPolicy(create_thread_policy(
                    Dralevik.PortableServer.ThreadPolicyValue.SINGLE_THREAD_MODEL))
                    && !enterPOA())  {
                    // A busy POA queues the request, and _invoke returns without calling exitPOA,
                    // so the running request keeps the flag.
                    enqueueRequest(a_SrvReq);
                    return false;
                }
            }
            // Any thread policy other than the two tested here also passes the gate.
            return true;
        } // fin checkSingleThd.

        /// <summary>
        /// Call this function for all POA.
        /// </summary>
        public void newState(POAManagerImpl oPOAManagerImpl) {
            // The whole subtree is walked, because a child may use a different manager than its
            // parent; only adapters using the changed manager react.
            if (oPOAManagerImpl == m_poaManager) {
                newState();
            }
            IDictionaryEnumerator enmPoa = m_oPoaMap.Enumerator;
            while (enmPoa.MoveNext()) {
                ((POAImpl)enmPoa.Value).newState(oPOAManagerImpl);
            }
        } // fin newState.

        /// <summary>
        /// State has chnaged.
        /// </summary>
        public void newState() {
            m_oOrb.Debug.WriteLine(2, "POA, state has changed. PoaName:" +
                FullName + " Sate:" + m_poaManager.get_state());
            // Leaving HOLDING in any direction drains the queue, so the requests are run again and
            // then meet the new state in checkPOAState; HOLDING keeps them queued.
            switch (m_poaManager.get_state()) {
                /// Mesage queue must be forwared.
                case Dralevik.PortableServer.POAManagerPackage.State.ACTIVE:
                case Dralevik.PortableServer.POAManagerPackage.State.DISCARDING:
                case Dralevik.PortableServer.POAManagerPackage.State.INACTIVE:
                    dequeueRequest();
                    break;
                case Dralevik.PortableServer.POAManagerPackage.State.HOLDING:
                    break;
            }
        } // fin newState.

        /// <summary>
        /// Check if the POA is active to handle messages.
        /// </summary>
        /// <param name="a_SrvReq"></param>
        /// <returns></returns>
        private bool checkPOAState(ServerRequestImpl a_SrvReq) {
            // The state is read once per request, so a change while the request runs affects only
            // later requests.
            switch (m_poaManager.get_state()) {
                case Dralevik.PortableServer.POAManagerPackage.State.
                    DISCARDING:
                    m_oOrb.Debug.WriteLine(2,"POA is DISCARDING");
                    // DISCARDING rejects with TRANSIENT minor code 1, a failure the client may
                    // retry.
                    throw new
                        TRANSIENT(1u,
                        CompletionStatus.COMPLETED_NO);
                case Dralevik.PortableServer.POAManagerPackage.State.
                    HOLDING:
                    m_oOrb.Debug.WriteLine(2,"POA is HOLDING");
                    // Under HOLDING the request is kept, and newState or destroy hands it on
                    // later.
                    enqueueRequest(a_SrvReq);
                    return false;
                case Dralevik.PortableServer.POAManagerPackage.State.
                    INACTIVE:
                    m_oOrb.Debug.WriteLine(1,"POA is INACTIVE");
                    // INACTIVE rejects with OBJ_ADAPTER minor code 1.
                    throw new
                        OBJ_ADAPTER(1u,
                        CompletionStatus.COMPLETED_NO);
                case Dralevik.PortableServer.POAManagerPackage.State.
                    ACTIVE:
                    m_oOrb.Debug.WriteLine(5,"POA is ACTIVE");
                    return true;
            }
            // Any state not listed returns false without queueing, so the request gets neither a
            // reply nor an error here.
            return false;
        } // fin checkPOAState.

        // Spezial Corba POA functions. 

        /// <summary>
        /// Check type of operation.
        /// Function from client POA or User function.
        /// </summary>
        /// <param name="a_strOpNam">Operation Namen.</param>
        /// <returns>True if it's a function from the POA.</returns>
        private bool isCorbaFkt(String a_strOpNam) {
            // The table is static and shared by all POAs; it is filled by setCorbaFkt when the
            // root adapter is first created.
            if (m_hasSpezOp.ContainsKey(a_strOpNam)) {
                return true;
            }
            return false;
        } // fin isCorbaFkt.

        /// <summary>
        /// Intitialize POA Operation table.
        /// </summary>
        private static void setCorbaFkt() {
            // The null test makes this run once per process even if the root is destroyed and
            // built again. Only the keys matter; the values are empty strings.
            if (m_hasSpezOp == null) {
                m_hasSpezOp = new Hashtable ();
                m_hasSpezOp.Add ("_is_a", "");
                m_hasSpezOp.Add ("_interface", "");
                m_hasSpezOp.Add ("_non_existent", "");
                m_hasSpezOp.Add ("_get_policy", "");
                m_hasSpezOp.Add ("_get_domain_managers", "");
                m_hasSpezOp.Add ("_set_policy_overrides", "");
            }
        } //fin setCorbaFkt.

         // Init Phase.

        /// <summary>
        /// Set POA manger.
        /// </summary>
        private void setPOAManager(Dralevik.PortableServer.POAManager a_oPOAManager,
            POAImpl a_oPOAParent) {
            /// Create new PoaManger for Rootpoa.
            if (a_oPOAManager == null && a_oPOAParent == null) {
                // The root reuses a manager named "RootPOAManager" if the factory has one, for
                // example after the root was destroyed and built again; otherwise it creates it.
                m_poaManager = (POAManagerImpl)m_oOrb.POAManagerFactory.find("RootPOAManager");
                if (m_poaManager == null) {
                    m_poaManager = (POAManagerImpl)m_oOrb.POAManagerFactory.create_POAManager("RootPOAManager", null);
                }
            } else if (a_oPOAManager == null && a_oPOAParent != null) {
                // A child given no manager shares its parent's, so changes of that manager's state
                // reach both.
                m_poaManager = (POAManagerImpl)a_oPOAParent.the_POAManager;
            } else {
                // An explicit manager must be a POAManagerImpl; any other implementation fails the
                // cast.
                m_poaManager = (POAManagerImpl)a_oPOAManager;
            }

        } // fin setPOAManager.

        /// <summary>
        /// Write dbg info for new POA.
        /// </summary>
        private void writeNewPOADbg() {
            // Nothing is built unless debugging is on.
            if (m_oOrb.Debug.m_bDbgEnable) {
                String strDump = "";
                if (m_oParentPOA != null) {
                    strDump = "Name:" + m_strPOAName + " Parent:" +
                        m_oParentPOA.the_name + " Policies:";
                } else {
                    strDump = "Name:" + m_strPOAName + " Policies:";
                }

                for (int i = 0; m_oPolicies != null && i < m_oPolicies.Length; i++) {
                    // Each policy must implement PolicyDbgHlp for this cast, the same assumption
                    // checkPolicy relies on.
                    strDump += "\n\t" + m_oPolicies [i].ToString() +
                        " \tValue: " + ((PolicyDbgHlp)m_oPolicies[i]).valueToString();
                }
                m_oOrb.Debug.WriteLine (3, "New POA", strDump);
            }
        } // fin writeNewPOADbg.

        /// <summary>
        /// Set POA Policies.
        /// </summary>
        private void setPolicies(Policy [] a_oPolicies) {
            // A null or empty array gives the defaults for this level, root or child, chosen
            // through m_oParentPOA.
            if (a_oPolicies == null || a_oPolicies.Length == 0) {
                m_oPolicies = getDefPolicies();
            } else {
                // The caller's array is kept for now; addMissingPolicies then replaces m_oPolicies
                // with a new merged array.
                m_oPolicies = a_oPolicies;
            }
            /// Add missing policies.
            addMissingPolicies();
        } // fin setPolicies.

        /// <summary>
        /// Default policies for a POA.
        /// </summary>
        /// <returns></returns>
        private Policy [] getDefPolicies() {
            // The root and child defaults differ only in implicit activation: the root allows it
            // and children do not.
            if (m_oParentPOA == null) {
                return getDefPoliciesRootPOA();
            } else {
                return getDefPoliciesChildPOA();
            }
        } // fin getDefPolicies.

        private Policy [] getDefPoliciesChildPOA() {
            // Default child policies are ORB_CTRL_MODEL, TRANSIENT, UNIQUE_ID, SYSTEM_ID, RETAIN,
            // USE_ACTIVE_OBJECT_MAP_ONLY and NO_IMPLICIT_ACTIVATION.
            Policy [] policies = new Policy [7];
            policies [0] =
                create_thread_policy (
                Dralevik.PortableServer.ThreadPolicyValue.ORB_CTRL_MODEL);
            policies [1] =
                create_lifespan_policy (
                Dralevik.PortableServer.LifespanPolicyValue.TRANSIENT);
            policies [2]	=
                create_id_uniqueness_policy (
                Dralevik.PortableServer.IdUniquenessPolicyValue.UNIQUE_ID);
            policies [3] =
                create_id_assignment_policy (
                Dralevik.PortableServer.IdAssignmentPolicyValue.SYSTEM_ID);
            policies [4] =
                create_servant_retention_policy (
                Dralevik.PortableServer.ServantRetentionPolicyValue.RETAIN);
            policies [5] =
                create_request_processing_policy (
                Dralevik.PortableServer.
                RequestProcessingPolicyValue.USE_ACTIVE_OBJECT_MAP_ONLY);
            policies [6] =
                create_implicit_activation_policy (
                Dralevik.PortableServer.ImplicitActivationPolicyValue.
                NO_IMPLICIT_ACTIVATION);
            return policies;
        } // fin getDefPoliciesChildPOA.

        private Policy [] getDefPoliciesRootPOA() {
            // These are the same as the child defaults except that slot 6 is IMPLICIT_ACTIVATION,
            // which is what lets servant_to_reference activate servants on the root.
            Policy [] policies = new Policy [7];
            policies [0] =
                create_thread_policy (
                Dralevik.PortableServer.ThreadPolicyValue.ORB_CTRL_MODEL);
            policies [1] =
                create_lifespan_policy (
                Dralevik.PortableServer.LifespanPolicyValue.TRANSIENT);
            policies [2]	=
                create_id_uniqueness_policy (
                Dralevik.PortableServer.IdUniquenessPolicyValue.UNIQUE_ID);
            policies [3] =
                create_id_assignment_policy (
                Dralevik.PortableServer.IdAssignmentPolicyValue.SYSTEM_ID);
            policies [4] =
                create_servant_retention_policy (
                Dralevik.PortableServer.ServantRetentionPolicyValue.RETAIN);
            policies [5] =
                create_request_processing_policy (
                Dralevik.PortableServer.
                RequestProcessingPolicyValue.USE_ACTIVE_OBJECT_MAP_ONLY);
            policies [6] =
                create_implicit_activation_policy (
                Dralevik.PortableServer.ImplicitActivationPolicyValue.
                IMPLICIT_ACTIVATION);
            return policies;
        } // fin getDefPoliciesRootPOA.

        /// <summary>
        /// Add missing policies.
        /// </summary>
        private void addMissingPolicies() {
            /// Bauen den missing Policy Array.
            ArrayList alPolicies = new ArrayList();

            // The defaults give the order and the number of the result: each default slot takes
            // the first caller policy whose ToString text equals that default's, or the default
            // itself.
            Policy [] defPolicies = getDefPolicies();
            // Reset for every default slot, so one slot's match does not carry into the next.
            bool isMissing = true;

            for (int i = 0; defPolicies != null && i < defPolicies.Length; i++)	{
                isMissing = true;

                for (int j = 0; m_oPolicies != null && j < m_oPolicies.Length; j++){
                    // Matching uses ToString text, not the value, so the caller's value wins in
                    // its slot; a second caller policy with the same text is never picked.
                    if (m_oPolicies[j].ToString() ==
                        defPolicies[i].ToString()) {
                        alPolicies.Add(m_oPolicies[j]);
                        isMissing = false;
                        break;
                    }
                }  /// for.
                if (isMissing) {
                    // Each outer pass adds exactly one entry, so the list ends with as many
                    // entries as there are defaults, seven.
                    alPolicies.Add(defPolicies [i]);
                }
            } //for.
            // The merged array replaces the caller's, so caller policies that match no default
            // slot are left out of m_oPolicies.
            m_oPolicies = new Policy [alPolicies.Count];
            for (int i = 0; defPolicies != null && i < defPolicies.Length; i++) {
                // The result keeps the default order. Example: a caller giving only a thread
                // policy whose text matches the default's gets it in slot 0 and defaults in slots
                // 1 to 6.
                m_oPolicies [i] = (Policy) alPolicies [i];
            }
        } // fin addMissingPolicies.

        /// <summary>
        /// Check that the policies fit together, else InvalidPolicy
        /// with the index of the given policy that does not fit.
        /// </summary>
        /// <param name="a_oPolicies">Policies given to create_POA.</param>
        private void checkPolicyCombination(Policy [] a_oPolicies) {
            // The rules are checked on the merged policies, and only the first broken rule is
            // reported.
            String strWrong = null;
            // Implicit activation needs system ids and retention, because it must invent a key and
            // store it in the map.
            if (checkPolicy(create_implicit_activation_policy(
                Dralevik.PortableServer.ImplicitActivationPolicyValue.IMPLICIT_ACTIVATION)) &&
                (checkPolicy(create_id_assignment_policy(
                Dralevik.PortableServer.IdAssignmentPolicyValue.USER_ID)) ||
                checkPolicy(create_servant_retention_policy(
                Dralevik.PortableServer.ServantRetentionPolicyValue.NON_RETAIN)))) {
                // The offending value is kept as enum text so it can be compared with each caller
                // policy's value text below.
                strWrong = Dralevik.PortableServer.ImplicitActivationPolicyValue.IMPLICIT_ACTIVATION.ToString();
            } else if (checkPolicy(create_servant_retention_policy(
                Dralevik.PortableServer.ServantRetentionPolicyValue.NON_RETAIN)) &&
                checkPolicy(create_request_processing_policy(
                Dralevik.PortableServer.RequestProcessingPolicyValue.USE_ACTIVE_OBJECT_MAP_ONLY))) {
                strWrong = Dralevik.PortableServer.ServantRetentionPolicyValue.NON_RETAIN.ToString();
            } else if (checkPolicy(create_request_processing_policy(
                Dralevik.PortableServer.RequestProcessingPolicyValue.USE_DEFAULT_SERVANT)) &&
                !checkPolicy(create_id_uniqueness_policy(
                Dralevik.PortableServer.IdUniquenessPolicyValue.MULTIPLE_ID))) {
                strWrong = Dralevik.PortableServer.RequestProcessingPolicyValue.USE_DEFAULT_SERVANT.ToString();
            }
            // The exception is raised only if a caller policy carries the offending value; a clash
            // that comes from a default alone passes without error.
            for (short i = 0; strWrong != null && i < a_oPolicies.Length; i++) {
                if (((PolicyDbgHlp)a_oPolicies[i]).valueToString() == strWrong) {
                    // The index is that of the first matching policy in the caller's array, as
                    // InvalidPolicy reports it.
                    throw new Dralevik.PortableServer.POAPackage.InvalidPolicy(i);
                }
            }
        } // fin checkPolicyCombination.

        /// <summary>
        /// Check policy.
        /// </summary>
        /// <returns></returns>
        private bool checkPolicy(Policy a_oPolicy) {
            // Policies are compared by their value text alone, whatever the policy kind, and an
            // unset array matches nothing.
            for (int i = 0; m_oPolicies != null && i < m_oPolicies.Length; i++) {
                if(((PolicyDbgHlp)m_oPolicies[i]).valueToString() ==
                    ((PolicyDbgHlp) a_oPolicy).valueToString()) {
                    // The probe passed in is a new object built by a create_* method, which throws
                    // once the POA is destroyed, so after destroy every policy check fails.
                    return true;
                }
            }
            return false;
        } // fin checkPolicy.


        /// <summary>
        /// Create the name for the POA, if there a parent POA
        /// in the POA path.
        /// </summary>
        /// <returns></returns>
        private String createFullName() {
            // Example: a child "grand" of "child" under the root gets "RootPOA/child/grand".
            String strTemp = "";
            if (m_oParentPOA != null) {
                // The parent's FullName throws if the parent is destroyed, but create_POA refuses
                // to build children on a destroyed parent before this is reached.
                strTemp = m_oParentPOA.FullName + "/" + m_strPOAName;
            } else {
                strTemp = m_strPOAName;
            }
            return strTemp;
        } // fin createFullName.

        /// <summary>
        /// Return the complit POA name.
        /// </summary>
        public String FullName {
            get  {
                // After destroy the full name is hidden from callers, while internal key building
                // still reads m_strFullName directly.
                if (m_bDestroyed) {
                    throw new OBJECT_NOT_EXIST("The POA has destroyed");
                }
                return m_strFullName;
            }
        }
         
        // Create Methods
        #region Create Methods

        /// <summary>
        /// ThreadPolicy create_thread_policy.
        /// </summary>
        /// <param name="_value"></param>
        /// <returns> Interface PortableServer.ThreadPolicy.</returns>
        public Dralevik.PortableServer.ThreadPolicy create_thread_policy(Dralevik.PortableServer.ThreadPolicyValue _value) {
            // Every create method refuses after destroy, and otherwise wraps the value in a new
            // policy object that is compared by its value text.
            if (m_bDestroyed) {
                throw new OBJECT_NOT_EXIST("The POA has destroyed");
            }
            return new ThreadPolicyImpl(_value);
        }

        /// <summary>
        /// LifespanPolicy create_lifespan_policy.
        /// </summary>
        /// <param name="_value"></param>
        /// <returns>"Interface Dralevik.PortableServer.LifespanPolicy".</returns>
        public Dralevik.PortableServer.LifespanPolicy create_lifespan_policy(Dralevik.PortableServer.LifespanPolicyValue _value) {
            if (m_bDestroyed) {
                throw new OBJECT_NOT_EXIST("The POA has destroyed");
            }
            // The lifespan value is held with the other policies, but no method shown here
            // branches on it.
            return new LifespanPolicyImpl(_value);
        }

        /// <summary>
        /// IdUniquenessPolicy create_id_uniqueness_policy.
        /// </summary>
        /// <param name="_value"></param>
        /// <returns>"Dralevik.PortableServer.IdUniquenessPolicy".</returns>
        public Dralevik.PortableServer.IdUniquenessPolicy create_id_uniqueness_policy(Dralevik.PortableServer.IdUniquenessPolicyValue _value) {

            if (m_bDestroyed) {
                throw new OBJECT_NOT_EXIST("The POA has destroyed");
            }
            // Uniqueness decides whether one servant may be registered under several keys.
            return new IdUniquenessPolicyImpl(_value);
        }

        /// <summary>
        /// IdAssignmentPolicy create_id_assignment_policy.
        /// </summary>
        /// <param name="_value"></param>
        /// <returns>"Dralevik.PortableServer.IdAssignmentPolicy".</returns>
        public Dralevik.PortableServer.IdAssignmentPolicy create_id_assignment_policy(Dralevik.PortableServer.IdAssignmentPolicyValue _value) {
            if (m_bDestroyed) {
                throw new OBJECT_NOT_EXIST("The POA has destroyed");
            }
            // Assignment decides whether keys are invented, as with SYSTEM_ID, or built from
            // caller ids.
            return new IdAssignmentPolicyImpl(_value);
        }

        /// <summary>
        /// ImplicitActivationPolicy create_implicit_activation_policy.
        /// </summary>
        /// <param name="_value"></param>
        /// <returns>"Dralevik.PortableServer.ImplicitActivationPolicy".</returns>
        public Dralevik.PortableServer.ImplicitActivationPolicy create_implicit_activation_policy(Dralevik.PortableServer.ImplicitActivationPolicyValue _value) {
            if (m_bDestroyed) {
                throw new OBJECT_NOT_EXIST("The POA has destroyed");
            }
            // Implicit activation lets servant_to_reference and servant_to_id register unknown
            // servants.
            return new ImplicitActivationPolicyImpl(_value);
        }

        /// <summary>
        /// ServantRetentionPolicy create_servant_retention_policy.
        /// </summary>
        /// <param name="_value"></param>
        /// <returns>Dralevik.PortableServer.ServantRetentionPolicy".</returns>
        public Dralevik.PortableServer.ServantRetentionPolicy create_servant_retention_policy(Dralevik.PortableServer.ServantRetentionPolicyValue _value) {
            if (m_bDestroyed) {
                throw new OBJECT_NOT_EXIST("The POA has destroyed");
            }
            // Retention decides whether the active object map is used.
            return new ServantRetentionPolicyImpl(_value);
        }

        /// <summary>
        /// RequestProcessingPolicy create_request_processing_policy.
        /// </summary>
        /// <param name="_value"></param>
        /// <returns>"Dralevik.PortableServer.RequestProcessingPolicy".</returns>
        public Dralevik.PortableServer.RequestProcessingPolicy create_request_processing_policy(Dralevik.PortableServer.RequestProcessingPolicyValue _value) {
            if (m_bDestroyed) {
                throw new OBJECT_NOT_EXIST("The POA has destroyed");
            }
            // Request processing selects the map only, a default servant or a servant manager.
            return new RequestProcessingPolicyImpl(_value);
        }
        #endregion
    } // fin POAImpl
} // Fin Dralevik.CORBA.Impl.PortableServer
