using Dralevik.CORBA.Impl;

namespace Dralevik.CORBA.Impl
{
  /// <summary>
  /// Summary description for SrvMngFac.
  /// </summary>
  internal class SrvMngFac
  {
    /// <summary>
    /// Always returns a new SrvMng bound to the given ORB, never null.
    /// </summary>
    public  static ISrvMng create(ORBImpl a_oOrb)
    {
      return new SrvMng(a_oOrb);

    }
  }
}
