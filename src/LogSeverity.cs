/*
 * Severity levels rise in declaration order, so the enum also ranks them. The members take
 * implicit values 0 through 11 in that order, and ILogger passes severities as int in places.
 * Inserting or reordering a member shifts every number after it and breaks code that converts
 * between int and LogSeverity.
 */
namespace IXVEVO.Vision.Utils.Logging
{

  /// <summary>
  /// variables: The level that we will log.
  /// Type: ENUM
  /// </summary>
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "debug3", Justification = "on purpose")]
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "debug2", Justification = "on purpose")]
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "debug1", Justification = "on purpose")]
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "on purpose")]
  public enum LogSeverity
  {
    debug3, // 0
    debug2, // 1
    debug1, // 2
    test3, // 3
    test2, // 4
    test1, // 5
    normal, // 6
    notification, // 7
    warning, // 8
    error, // 9
    critical, // 10 
    /// <summary>
    /// Highest value, 11, which sits above critical in the numeric ranking.
    /// </summary>
    console //11
  };
}
