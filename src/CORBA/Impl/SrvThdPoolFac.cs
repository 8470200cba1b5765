/*
 * Builds a SrvThdPool with a queue from SrvMsgQueueFac only for the "Default" strategy, and
 * returns null for any other.
 */
using Dralevik.CORBA.Impl;

namespace Dralevik.CORBA.Impl
{
  /// <summary>
  /// Summary description for SrvThdPoolFac.
  /// </summary>
  internal class SrvThdPoolFac
  {
    public static ISrvThdPool createThdPool(ORBImpl a_oOrb)
    {
      if (a_oOrb.prop.SrvThdPoolStra == "Default")
      {
        return new SrvThdPool(a_oOrb,SrvMsgQueueFac.createMsgQueue(a_oOrb));
      }
      return null;
    }
  }
}
