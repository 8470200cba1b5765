using System;
using System.Collections;
using System.IO;


namespace Dralevik.CORBA.Impl
{
	/// <summary>
	/// The ORBs of this process by their id: init with the id of a live ORB gives that ORB.
	/// </summary>
	internal class ORBContainer
	{
		private static Hashtable m_oOrbs = new Hashtable();

		/// <summary>
		/// A null id means "". A live ORB with that id is returned, and the new arguments are
		/// ignored.
		/// </summary>
		public static ORB init(string[] a_args, string a_strOrbId, TextWriter a_oDebugStream)
		{
			lock (m_oOrbs)
			{
				if (a_strOrbId == null)
					a_strOrbId = "";
				if (m_oOrbs[a_strOrbId] != null)
					return (ORB)m_oOrbs[a_strOrbId];
				ORBImpl oOrb = new ORBImpl(a_args, a_strOrbId, a_oDebugStream);
				m_oOrbs[oOrb.id()] = oOrb;
				return oOrb;
			}
		}

		public static void remove(ORBImpl a_oOrb)
		{
			lock (m_oOrbs)
			{
				// A newer ORB with the same id stays in place.
				if (m_oOrbs[a_oOrb.id()] == a_oOrb)
					m_oOrbs.Remove(a_oOrb.id());
			}
		}
	}
}
