namespace IXVEVO.Vision.Utils.Logging
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// COM Part of the external event..
  /// </summary>
  [ComVisible(true)]
  public delegate void LoggerEventHandler(object sender, LoggerEventArgs e);

}
