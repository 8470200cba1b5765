// Stand-in for the maker's MCnsCore.dll (embedded name service), which cannot be had.
using System;
using System.Collections;
using System.Text;
using System.Threading;
using Dralevik.CosNaming;
using Dralevik.CosNaming.NamingContextPackage;
using Dralevik.CosNaming.NamingContextExtPackage;

namespace MCnsCore
{
	/// <summary>
	/// In-memory naming context. Names of more than one component are passed on to the context bound under the first one.
	/// </summary>
	public class NamingContextImpl : NamingContextExtPOA
	{
		/// <summary> A binding and the object bound. </summary>
		private class Entry
		{
			public Binding m_oBinding;
			public Dralevik.CORBA.Object m_oObj;
		}

		private static int m_iIdCount = 0;

		private Dralevik.PortableServer.POA m_oPOA;
		/// <summary> to_string of the single component -> Entry. </summary>
		private Hashtable m_hashBindings = new Hashtable();

		public NamingContextImpl(Dralevik.PortableServer.POA a_oPOA)
		{
			m_oPOA = a_oPOA;
		}

		/// <summary> Activates a servant of the name service POA under a new object id. </summary>
		internal static void activate(Dralevik.PortableServer.POA a_oPOA, Dralevik.PortableServer.Servant a_oServant, string a_strPrefix)
		{
			a_oPOA.activate_object_with_id(Encoding.ASCII.GetBytes(a_strPrefix + Interlocked.Increment(ref m_iIdCount)), a_oServant);
		}

		/// <summary> The rest of the name after the first component; InvalidName for an empty name. </summary>
		private static NameComponent[] rest(NameComponent[] a_n)
		{
			if (a_n == null || a_n.Length == 0)
				throw new InvalidName();
			NameComponent[] oRest = new NameComponent[a_n.Length - 1];
			Array.Copy(a_n, 1, oRest, 0, oRest.Length);
			return oRest;
		}

		private string key(NameComponent[] a_n)
		{
			return to_string(new NameComponent[] { a_n[0] });
		}

		/// <summary> The context bound under the first component of a name. </summary>
		private NamingContext context(NameComponent[] a_n)
		{
			Entry oEntry = (Entry)m_hashBindings[key(a_n)];
			if (oEntry == null)
				throw new NotFound(NotFoundReason.missing_node, a_n);
			if (oEntry.m_oBinding.binding_type != BindingType.ncontext)
				throw new NotFound(NotFoundReason.not_context, a_n);
			return NamingContextHelper.narrow(oEntry.m_oObj);
		}

		/// <summary> Binds a single-component name; a_bRebind replaces a binding of the same type. </summary>
		private void set(NameComponent[] a_n, Dralevik.CORBA.Object a_obj, BindingType a_eType, bool a_bRebind)
		{
			lock (m_hashBindings)
			{
				Entry oEntry = (Entry)m_hashBindings[key(a_n)];
				if (oEntry != null && !a_bRebind)
					throw new AlreadyBound();
				if (oEntry != null && oEntry.m_oBinding.binding_type != a_eType)
					throw new NotFound(a_eType == BindingType.nobject ? NotFoundReason.not_object : NotFoundReason.not_context, a_n);
				oEntry = new Entry();
				oEntry.m_oBinding = new Binding(new NameComponent[] { a_n[0] }, a_eType);
				oEntry.m_oObj = a_obj;
				m_hashBindings[key(a_n)] = oEntry;
			}
		}

		public override void bind(NameComponent[] a_n, Dralevik.CORBA.Object a_obj)
		{
			NameComponent[] oRest = rest(a_n);
			if (oRest.Length > 0)
				context(a_n).bind(oRest, a_obj);
			else
				set(a_n, a_obj, BindingType.nobject, false);
		}

		public override void rebind(NameComponent[] a_n, Dralevik.CORBA.Object a_obj)
		{
			NameComponent[] oRest = rest(a_n);
			if (oRest.Length > 0)
				context(a_n).rebind(oRest, a_obj);
			else
				set(a_n, a_obj, BindingType.nobject, true);
		}

		public override void bind_context(NameComponent[] a_n, NamingContext a_nc)
		{
			NameComponent[] oRest = rest(a_n);
			if (oRest.Length > 0)
				context(a_n).bind_context(oRest, a_nc);
			else
				set(a_n, a_nc, BindingType.ncontext, false);
		}

		public override void rebind_context(NameComponent[] a_n, NamingContext a_nc)
		{
			NameComponent[] oRest = rest(a_n);
			if (oRest.Length > 0)
				context(a_n).rebind_context(oRest, a_nc);
			else
				set(a_n, a_nc, BindingType.ncontext, true);
		}

		public override Dralevik.CORBA.Object resolve(NameComponent[] a_n)
		{
			NameComponent[] oRest = rest(a_n);
			if (oRest.Length > 0)
				return context(a_n).resolve(oRest);
			Entry oEntry = (Entry)m_hashBindings[key(a_n)];
			if (oEntry == null)
				throw new NotFound(NotFoundReason.missing_node, a_n);
			return oEntry.m_oObj;
		}

		public override void unbind(NameComponent[] a_n)
		{
			NameComponent[] oRest = rest(a_n);
			if (oRest.Length > 0)
			{
				context(a_n).unbind(oRest);
				return;
			}
			lock (m_hashBindings)
			{
				if (!m_hashBindings.ContainsKey(key(a_n)))
					throw new NotFound(NotFoundReason.missing_node, a_n);
				m_hashBindings.Remove(key(a_n));
			}
		}

		public override NamingContext new_context()
		{
			NamingContextImpl oContext = new NamingContextImpl(m_oPOA);
			activate(m_oPOA, oContext, "NC");
			return oContext._this();
		}

		public override NamingContext bind_new_context(NameComponent[] a_n)
		{
			NameComponent[] oRest = rest(a_n);
			if (oRest.Length > 0)
				return context(a_n).bind_new_context(oRest);
			lock (m_hashBindings)
			{
				if (m_hashBindings.ContainsKey(key(a_n)))
					throw new AlreadyBound();
				NamingContext oContext = new_context();
				set(a_n, oContext, BindingType.ncontext, false);
				return oContext;
			}
		}

		public override void destroy()
		{
			lock (m_hashBindings)
			{
				if (m_hashBindings.Count > 0)
					throw new NotEmpty();
				m_oPOA.deactivate_object(_object_id());
			}
		}

		public override void list(uint a_how_many, out Binding[] a_bl, out BindingIterator a_bi)
		{
			Binding[] oAll;
			lock (m_hashBindings)
			{
				oAll = new Binding[m_hashBindings.Count];
				int i = 0;
				foreach (Entry oEntry in m_hashBindings.Values)
					oAll[i++] = oEntry.m_oBinding;
			}
			int iCount = (int)Math.Min(a_how_many, (uint)oAll.Length);
			a_bl = new Binding[iCount];
			Array.Copy(oAll, a_bl, iCount);
			a_bi = null;
			if (iCount < oAll.Length)
			{
				Binding[] oRest = new Binding[oAll.Length - iCount];
				Array.Copy(oAll, iCount, oRest, 0, oRest.Length);
				BindingIteratorImpl oIterator = new BindingIteratorImpl(oRest);
				activate(m_oPOA, oIterator, "BI");
				a_bi = oIterator._this();
			}
		}

		/// <summary> Stringified name: components separated by '/', id and kind by '.', '\' escapes these three. </summary>
		public override string to_string(NameComponent[] a_n)
		{
			if (a_n == null || a_n.Length == 0)
				throw new InvalidName();
			StringBuilder oSb = new StringBuilder();
			for (int i = 0; i < a_n.Length; i++)
			{
				if (i > 0)
					oSb.Append('/');
				oSb.Append(escape(a_n[i].id));
				if (a_n[i].kind.Length > 0 || a_n[i].id.Length == 0)
					oSb.Append('.').Append(escape(a_n[i].kind));
			}
			return oSb.ToString();
		}

		private static string escape(string a_str)
		{
			return a_str.Replace("\\", "\\\\").Replace("/", "\\/").Replace(".", "\\.");
		}

		public override NameComponent[] to_name(string a_sn)
		{
			ArrayList oList = new ArrayList();
			StringBuilder oId = new StringBuilder();
			StringBuilder oKind = null;
			for (int i = 0; i <= a_sn.Length; i++)
			{
				char c = i < a_sn.Length ? a_sn[i] : '/';
				if (c == '\\')
				{
					if (++i == a_sn.Length)
						throw new InvalidName();
					(oKind ?? oId).Append(a_sn[i]);
				}
				else if (c == '.')
				{
					if (oKind != null)
						throw new InvalidName();
					oKind = new StringBuilder();
				}
				else if (c == '/')
				{
					// an empty component, or "id." with an empty kind, is invalid; "." alone is the empty component
					if (oKind == null ? oId.Length == 0 : oKind.Length == 0 && oId.Length > 0)
						throw new InvalidName();
					oList.Add(new NameComponent(oId.ToString(), oKind == null ? "" : oKind.ToString()));
					oId = new StringBuilder();
					oKind = null;
				}
				else
					(oKind ?? oId).Append(c);
			}
			return (NameComponent[])oList.ToArray(typeof(NameComponent));
		}

		/// <summary> "corbaname:" + address + "#" + the %-escaped stringified name. </summary>
		public override string to_url(string a_addr, string a_sn)
		{
			if (a_addr.Length == 0)
				throw new InvalidAddress();
			foreach (string strAddr in a_addr.Split(','))
				if (!strAddr.StartsWith(":") && !strAddr.StartsWith("iiop:") && strAddr != "rir:")
					throw new InvalidAddress();
			to_name(a_sn);
			StringBuilder oUrl = new StringBuilder("corbaname:" + a_addr + "#");
			foreach (byte b in Encoding.UTF8.GetBytes(a_sn))
			{
				if (b < 128 && (char.IsLetterOrDigit((char)b) || ";/:?@&=+$,-_.!~*'()".IndexOf((char)b) >= 0))
					oUrl.Append((char)b);
				else
					oUrl.Append('%').Append(b.ToString("x2"));
			}
			return oUrl.ToString();
		}

		public override Dralevik.CORBA.Object resolve_str(string a_n)
		{
			return resolve(to_name(a_n));
		}
	}
}
