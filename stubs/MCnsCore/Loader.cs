// Stand-in for the maker's MCnsCore.dll (embedded name service), which cannot be had.
using System.Text;
using Dralevik.CORBA;
using Dralevik.PortableServer;

namespace MCnsCore
{
	/// <summary>
	/// Entry points called by reflection from Dralevik.CORBA.Impl.EmbeddedNS: serves an in-memory naming tree in the ORB.
	/// </summary>
	public class Loader
	{
		private static POA m_oPOA = null;

		/// <summary> Activates the root naming context with object id "NameService" and maps the object key alias "NameService" to it. </summary>
		public static void startup(ORB a_oOrb)
		{
			POA oRoot = (POA)a_oOrb.resolve_initial_references("RootPOA");
			POA oPOA = oRoot.create_POA("NameService", null, new Policy[] {
				oRoot.create_lifespan_policy(LifespanPolicyValue.PERSISTENT),
				oRoot.create_id_assignment_policy(IdAssignmentPolicyValue.USER_ID) });
			oPOA.the_POAManager.activate();
			oPOA.activate_object_with_id(Encoding.ASCII.GetBytes("NameService"), new NamingContextImpl(oPOA));
			// the POA's object key: "<parent name>/<POA name>/-MC-/<object id>"
			_ORB.setAlias(a_oOrb, "NameService", oRoot.the_name + "/" + oPOA.the_name + "/-MC-/NameService");
			m_oPOA = oPOA;
		}

		/// <summary> Destroys the name service POA with all its contexts. </summary>
		public static void destroy()
		{
			if (m_oPOA != null)
				m_oPOA.destroy(false, false);
			m_oPOA = null;
		}
	}
}
