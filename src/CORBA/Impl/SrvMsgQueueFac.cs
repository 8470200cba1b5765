/*
 * Creates a SrvMsgQueue when the ORB's queue strategy is "Default" and returns null for any other
 * setting.
 */
using Dralevik.CORBA.Impl;

namespace Dralevik.CORBA.Impl
{
  /// <summary>
  /// Summary description for SrvMsgQueueFac.
  /// </summary>
  internal  class  SrvMsgQueueFac
  {
    public static ISrvMsgQueue createMsgQueue(ORBImpl a_oOrb)
    {
      if (a_oOrb.prop.SrvMsgQueueStra == "Default" )
      {
        return new SrvMsgQueue(a_oOrb);
      }
      return null;
    }
  }
}
