namespace IXVEVO.Vision.Utils.Logging
{
  using System;

  /// <summary>
  /// Main interface definition of the events that you can use to log key statistics in and around your app.
  /// 
  /// Severity levels.
  /// 
  /// debug3 -> Debug messages - down low and dirty.
  /// debug2
  /// debug1
  /// test3 -> Used in tests for informational purposes - doesnt exactly do anything in this app.
  /// test2
  /// teat1
  /// normal -> This is the normal level where the app is normally executing and sending messages.  For reporting within the code.
  /// notification -> Something you should notice
  /// warning -> Not optimal, but not really a problem
  /// error -> sh*t has happened
  /// critical -> Armageddon is here and the pwoer is out...
  /// </summary>
  public interface ILogger
  {
    /// <summary>
    /// Gets or sets the EventSender.
    /// </summary>
    LoggerEventSvc EventSender
    {
      // Subscribers attach their handlers to this object, so replacing it drops every subscription
      // made on the previous instance.
      get;
      set;
    }

    #region LogActions
    /// <summary>
    /// via the severity levels above..  Log an event that keeps us in the loop about what is happening.
    /// </summary>
    /// <param name="severityLevel">The severity level specifed as a LogSeverity</param>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="component">The component / thread name..</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Log(LogSeverity severityLevel, int rtnCode, string message, string component);

    /// <summary>
    /// Log the event if the levels match - but with the percent complete.. so we can update an overall progress
    /// </summary>
    /// <param name="severityLevel">The severity level specifed as a LogSeverity</param>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Log(LogSeverity severityLevel, int rtnCode, string message, double percent = 0.0);

    /// <summary>
    /// Log the event with data
    /// </summary>
    /// <param name="severityLevel">The severity level specifed as a LogSeverity</param>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="dataToStore">Data that you want to chain to the logm.. must be convertible to xml (data contracts tags)</param>
    /// <param name="dataType">Type of the data</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Log(LogSeverity severityLevel, int rtnCode, string message, object dataToStore, Type dataType);

    /// <summary>
    /// Log the event and data if the levels match - but with the percent complete.. so we can update an overall progress
    /// </summary>
    /// <param name="severityLevel">The severity level specifed as a LogSeverity</param>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="dataToStore">Data that you want to chain to the logm.. must be convertible to xml (data contracts tags)</param>
    /// <param name="dataType">Type of the data</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Log(LogSeverity severityLevel, int rtnCode, string message, object dataToStore, Type dataType, double percent = 0.0);

    #endregion

    #region Dbg3

    /// <summary>
    /// Level3 Debug -- deebugging messages - low level outputs for debugging modes.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="component">The component / thread name..</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Dbg3(int rtnCode, string message, string component);

    /// <summary>
    /// Level3 Debug -- deebugging messages - low level outputs for debugging modes.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Dbg3(int rtnCode, string message, double percent = 0.0);

    /// <summary>
    /// Level3 Debug -- deebugging messages - low level outputs for debugging modes.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="dataToStore">Data that you want to chain to the logm.. must be convertible to xml (data contracts tags)</param>
    /// <param name="dataType">Type of the data</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Dbg3(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0.0);

    #endregion

    #region Dbg2

    /// <summary>
    /// Level2 Debug -- deebugging messages - low level outputs for debugging modes. Line 2
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="component">The component / thread name..</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Dbg2(int rtnCode, string message, string component);

    /// <summary>
    /// Level3 Debug -- deebugging messages - low level outputs for debugging modes.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Dbg2(int rtnCode, string message, double percent = 0.0);

    /// <summary>
    /// Level3 Debug -- deebugging messages - low level outputs for debugging modes.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="dataToStore">Data that you want to chain to the logm.. must be convertible to xml (data contracts tags)</param>
    /// <param name="dataType">Type of the data</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Dbg2(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0.0);

    #endregion

    #region Dbg1

    /// <summary>
    /// Level1 Debug -- deebugging messages - low level outputs for debugging modes. Line 3 -> most exciting
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="component">The component / thread name..</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Dbg1(int rtnCode, string message, string component);

    /// <summary>
    /// Level3 Debug -- deebugging messages - low level outputs for debugging modes.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Dbg1(int rtnCode, string message, double percent = 0.0);

    /// <summary>
    /// Level3 Debug -- deebugging messages - low level outputs for debugging modes.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="dataToStore">Data that you want to chain to the logm.. must be convertible to xml (data contracts tags)</param>
    /// <param name="dataType">Type of the data</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Dbg1(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0.0);

    #endregion

    #region Test3

    /// <summary>
    /// Level3 Test -- test debugging messages - low level outputs. -- indicating that the application is in test mode.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="component">The component / thread name..</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Test3(int rtnCode, string message, string component);

    /// <summary>
    /// Level3 Debug -- test debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Test3(int rtnCode, string message, double percent = 0.0);

    /// <summary>
    /// Level3 Debug -- test debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="dataToStore">Data that you want to chain to the logm.. must be convertible to xml (data contracts tags)</param>
    /// <param name="dataType">Type of the data</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Test3(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0.0);

    #endregion

    #region Test2

    /// <summary>
    /// Level2 Test -- test debugging messages - low level outputs. -- 2nd level
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="component">The component / thread name..</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Test2(int rtnCode, string message, string component);

    /// <summary>
    /// Level3 Debug -- test debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Test2(int rtnCode, string message, double percent = 0.0);

    /// <summary>
    /// Level3 Debug -- test debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="dataToStore">Data that you want to chain to the logm.. must be convertible to xml (data contracts tags)</param>
    /// <param name="dataType">Type of the data</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Test2(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0.0);

    #endregion

    #region Test1

    /// <summary>
    /// Level1 Test -- test debugging messages - low level outputs. -- hwot ot 
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="component">The component / thread name..</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Test1(int rtnCode, string message, string component);

    /// <summary>
    /// Level3 Debug -- test debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Test1(int rtnCode, string message, double percent = 0.0);

    /// <summary>
    /// Level3 Debug -- test debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="dataToStore">Data that you want to chain to the logm.. must be convertible to xml (data contracts tags)</param>
    /// <param name="dataType">Type of the data</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Test1(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0.0);

    #endregion

    #region Normal

    /// <summary>
    /// Level3 Normal -> If you set you log level to normal - you should see all messages above and including normal level messages.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="component">The component / thread name..</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Normal(int rtnCode, string message, string component);

    /// <summary>
    /// Level3 Debug -- debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Normal(int rtnCode, string message, double percent = 0.0);

    /// <summary>
    /// Level3 Debug -- debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="dataToStore">Data that you want to chain to the logm.. must be convertible to xml (data contracts tags)</param>
    /// <param name="dataType">Type of the data</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Normal(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0.0);

    #endregion

    #region Notify
    /// <summary>
    /// Notification -> something need to be noticed within the log file.. but does not stop our parade..
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="component">The component / thread name..</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Notify(int rtnCode, string message, string component);

    /// <summary>
    /// Level3 Debug -- debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Notify(int rtnCode, string message, double percent = 0.0);

    /// <summary>
    /// Level3 Debug -- debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="dataToStore">Data that you want to chain to the logm.. must be convertible to xml (data contracts tags)</param>
    /// <param name="dataType">Type of the data</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Notify(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0.0);
    #endregion

    #region Warn
    /// <summary>
    /// warning -> something need to be noticed within the log file.. but does not stop our parade..
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="component">The component / thread name..</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Warn(int rtnCode, string message, string component);

    /// <summary>
    /// Level3 Debug -- debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Warn(int rtnCode, string message, double percent = 0.0);

    /// <summary>
    /// Level3 Debug -- debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="dataToStore">Data that you want to chain to the logm.. must be convertible to xml (data contracts tags)</param>
    /// <param name="dataType">Type of the data</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Warn(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0.0);
    #endregion

    #region Error
    /// <summary>
    /// error -> hmm.. somthing bad just happened and you might be interested in it.. im raising for you now.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="component">The component / thread name..</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Error(int rtnCode, string message, string component);


    /// <summary>
    /// Level3 Debug -- debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Error(int rtnCode, string message, double percent = 0.0);

    /// <summary>
    /// Level3 Debug -- debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="dataToStore">Data that you want to chain to the logm.. must be convertible to xml (data contracts tags)</param>
    /// <param name="dataType">Type of the data</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Error(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0.0);

    #endregion

    #region Critical
    /// <summary>
    /// critical -> Armageddon is here and the pwoer is out...
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="component">The component / thread name..</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Critical(int rtnCode, string message, string component);

    /// <summary>
    /// Level3 Debug -- debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Critical(int rtnCode, string message, double percent = 0.0);

    /// <summary>
    /// Level3 Debug -- debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="dataToStore">Data that you want to chain to the logm.. must be convertible to xml (data contracts tags)</param>
    /// <param name="dataType">Type of the data</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Critical(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0.0);
    #endregion

    #region Console

    /// <summary>
    /// logging the console..  any wht run pipes through the console... so you can capture the following... 
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="component">The component / thread name..</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Console(int rtnCode, string message, string component);

    /// <summary>
    /// Level3 Debug -- debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Console(int rtnCode, string message, double percent = 0.0);

    /// <summary>
    /// Level3 Debug -- debugging messages - low level outputs.
    /// </summary>
    /// <param name="rtnCode">return code associated with this log</param>
    /// <param name="message">Message you want associated with this log</param>
    /// <param name="dataToStore">Data that you want to chain to the logm.. must be convertible to xml (data contracts tags)</param>
    /// <param name="dataType">Type of the data</param>
    /// <param name="percent">Precentage complete overall.</param>
    /// <returns>The LofItem instance that started the event..</returns>
    LogItem Console(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0.0);
    #endregion

    #region MaintainProgress


    /// <summary>
    /// Setup of a range of percentages... traveling through multiple sections of 0-100%..   then 0-100% is multiplied by a range and offseted to send the approx % complete of the current process..
    /// 
    /// In other words.. if you are running multiple segments of various processes that sume to totally another process..  then you can update what you want with dosiple percentages that depict a complete process from 0->100%..
    /// 
    /// percent = ((currentPercent * range) / fullValue) +  offset;  (This is automatically created with each log event that has this infor.. and sent.)..  15 * 100/100 + 30 = 45 %
    /// 
    /// </summary>
    /// <param name="currentPercent">The current percentage</param>
    /// <param name="fullValue">full value .. usually 100%</param>
    /// <param name="range">This should typocally be the total of motiplied by this.. 0 -> ....</param>
    /// <param name="offset">the starting point overall - added to the mix after range multiplied.</param>
    LogItem SetUpdatePercentage(double currentPercent = 0.0, double fullValue = 100.0, double range = 100.0, double offset = 0.0, object dataToStore = null, Type dataType = null);

    #endregion

    #region LoggerServicesAccess

    /// <summary>
    /// Return the szystem set log severity as int.. maps to LogSeverity
    /// </summary>
    /// <returns>the int value assocaited swith the severity</returns>
    int GetLoggedSeverity();

    /// <summary>
    /// Return the system level defined log severity.
    /// </summary>
    /// <returns>the selected system level log severity.</returns>
    LogSeverity SystemSeverityLevel();

    /// <summary>
    /// Return the working directory.
    /// </summary>
    /// <returns>the root directory that the executable is running at.</returns>
    string GetWorkingDirectory();

    /// <summary>
    /// Get the log file name that the logger is defined with..
    /// </summary>
    /// <returns> return the logger file name that is defined from the consumer to log with.</returns>
    string GetLogFileName();

    /// <summary>
    /// redact any logfiles that are found in the path..
    /// </summary>
    /// <param name="destinationFile">where to put the combined logs</param>
    /// <returns>true / false if the data was written to the destination.</returns>
    bool SaveOutLogFilesToSingleFile(string destinationFile);

    /// <summary>
    /// Only allow logging messages greater than or equal to the severity level sent..
    /// </summary>
    /// <param name="inComing">Severity to filter to..</param>
    void SetLogSeverity(int inComing);

    /// <summary>
    /// Define the main log file name.
    /// </summary>
    /// <param name="inComing">a string to store in current log file variable</param>
    void SetLogFileName(string inComing);

    /// <summary>
    /// Return the number of logfiles allowed..
    /// </summary>
    /// <returns>int of the number of log files</returns>
    int GetLogFileLimit();

    /// <summary>
    /// Return the number of bytes per log file..
    /// </summary>
    /// <returns>the number of bytes in a log file..</returns>
    int GetLogFileSizeLimitInBytes();

    /// <summary>
    /// Given a return ocde from some service - map it to a severity code listed above... return a replacement rtn code from resources..
    /// </summary>
    /// <param name="codeToTest">the incoming code to lookup in our replacement serivce and compare with teh most minimum level of log severity to log..</param>
    /// <returns>the repalced mapping if there is one..</returns>
    int GetSeverityFromReturnCode(int codeToTest);

    /// <summary>
    /// Get the severity associated with a return code.
    /// </summary>
    /// <param name="codeToTest">from a resoruce return code to find teh associated severity code as a string.</param>
    /// <returns>teh severity from the codeto ttranslate</returns>
    string GetSeverityFromReturnCode(string codeToTest);

    /// <summary>
    /// cpombine the severity into a return code so we can show all events with [sev]-[rtncode]..
    /// </summary>
    /// <param name="inComingSev">sev enum</param>
    /// <param name="inComingRtnCode">plan.. rtn code</param>
    /// <returns>completed int so we can remotely find all severity [x] events with just a range reaturn code -> 10 + 11 - 90 + 190</returns>
    int ConvertSeverityAndRtnCodeToFullReturnCode(LogSeverity inComingSev, int inComingRtnCode);
    #endregion
  }
}
