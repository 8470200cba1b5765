namespace Dralevik.CORBA.Impl
{
  /// <summary>
  /// Summary description for SrvMsgType.
  /// </summary>
  internal  class SrvMsgType
  {
    public SrvMsgType()
    {
    }
    /// <summary>
    /// One value per AddMsg overload: extern connection, intern handle, POA request.
    /// </summary>
    internal enum MsgTyp{
      StreamIntern,
      StreamExtern,
      PoaRequest,
    }
  }
}
