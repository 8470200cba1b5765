/*
 * A minimal request that keeps the target object and the operation name; operation returns the
 * stored name, and set_return_type discards the type code it is given.
 */
using System;

namespace Dralevik.CORBA.Impl
{
	internal class DiiRequestImpl : Request
	{
		ObjectBaseImpl m_oObjBaseImpl;
		string m_strOpName;

		public DiiRequestImpl(ObjectBaseImpl a_oObjBaseImpl, string a_strOpName)
		{
			m_oObjBaseImpl = a_oObjBaseImpl;
			m_strOpName = a_strOpName;
		}

		public override String operation()
		{
			return m_strOpName;
		}
	
		public override void set_return_type(TypeCode tc)
		{
		}
	}
}
