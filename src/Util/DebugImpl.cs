/*
 * Passes each WriteLine overload on to the Debug object of the ORB given at construction, with the
 * same level and arguments, so messages follow that object's level handling and output.
 */
namespace Dralevik.Util
{
	internal class DebugImpl : Debug
	{
		private Dralevik.CORBA.Impl.ORBImpl m_oOrb;

		public DebugImpl( Dralevik.CORBA.Impl.ORBImpl a_oOrb )
		{
			m_oOrb = a_oOrb;
		}

		public void WriteLine(int a_iLevel, string a_strMsg)
		{
			m_oOrb.Debug.WriteLine( a_iLevel, a_strMsg );
		}

		public void WriteLine(int a_iLevel, string a_strMsg, string a_strSubMsg)
		{
			m_oOrb.Debug.WriteLine( a_iLevel, a_strMsg, a_strSubMsg );
		}

		public void WriteLine(int a_iLevel, string a_strMsg, byte[] a_stream,uint uiStreamLen)
		{
			m_oOrb.Debug.WriteLine( a_iLevel, a_strMsg, a_stream, uiStreamLen );
		}

		public void WriteLine(int a_iLevel, string a_strMsg, byte[] a_Stream, uint uiStreamStartPos, uint uiStreamLen)
		{
			m_oOrb.Debug.WriteLine( a_iLevel, a_strMsg, a_Stream, uiStreamStartPos, uiStreamLen );
		}
	}
}
