// Stand-in for the maker's MCnsCore.dll (embedded name service), which cannot be had.
using System;
using Dralevik.CosNaming;

namespace MCnsCore
{
	/// <summary>
	/// Hands out the bindings that did not fit into the list() result.
	/// </summary>
	public class BindingIteratorImpl : BindingIteratorPOA
	{
		private Binding[] m_oBindings;
		private int m_iPos = 0;

		public BindingIteratorImpl(Binding[] a_oBindings)
		{
			m_oBindings = a_oBindings;
		}

		public override bool next_one(out Binding a_b)
		{
			lock (this)
			{
				if (m_iPos >= m_oBindings.Length)
				{
					a_b = new Binding(new NameComponent[0], BindingType.nobject);
					return false;
				}
				a_b = m_oBindings[m_iPos++];
				return true;
			}
		}

		public override bool next_n(uint a_how_many, out Binding[] a_bl)
		{
			if (a_how_many == 0)
				throw new Dralevik.CORBA.BAD_PARAM("how_many is 0");
			lock (this)
			{
				int iCount = (int)Math.Min(a_how_many, (uint)(m_oBindings.Length - m_iPos));
				a_bl = new Binding[iCount];
				Array.Copy(m_oBindings, m_iPos, a_bl, 0, iCount);
				m_iPos += iCount;
				return iCount > 0;
			}
		}

		public override void destroy()
		{
			_poa().deactivate_object(_object_id());
		}
	}
}
