namespace IXVEVO.Vision.Utils.Logging
{
  using System;


  /// <summary>
  /// The log item will store the key event statistics that the ILogger.Log() method is designed with..
  /// </summary>
  public class LogItem
  {
    /// <summary>
    /// Construct the LogItem from incoming items. populating the variables.
    /// </summary>
    /// <param name="inComingSev">The incoming severity</param>
    /// <param name="code">The internal error code</param>
    /// <param name="msg">The key message</param>
    /// <param name="component">the reporting component</param>
    /// <param name="data">anyass ociated data.. this must be casted to the data type it was sent as.</param>
    /// <param name="dType">the data type</param>
    /// <param name="percentageComplete">percent complete associated with the message</param>
    public LogItem(LogSeverity inComingSev, int code, string msg, string component, object data, Type dType, double percentageComplete = 0.0)
    {
      // Reset every field first so any field not assigned below still holds the same defaults as
      // the empty constructor.
      this.init();
      this.Component = component;
      this.Data = data;
      this.DataType = dType;
      this.LogMessage = msg;
      // The code is stored as text; ReturnCodeAsInt parses it back and yields -1 if it cannot.
      this.ReturnCode = code.ToString();
      this.Severity = inComingSev;
      // Local time formatted with the current culture, so the text layout varies by machine and is
      // not meant for reliable parsing.
      this.TimeStamp = System.DateTime.Now.ToString();
      this.PercentComplete = percentageComplete;
    }

    /// <summary>
    /// Construct the LogItem from a source.
    /// </summary>
    /// <param name="inComing">The incoming date</param>
    public LogItem(LogItem inComing)
    {
      // init runs first so a null source still leaves a fully defaulted item, because Copy changes
      // nothing on null.
      this.init();
      this.Copy(inComing);
    }

    /// <summary>
    /// construct the empty logitem
    /// </summary>
    public LogItem()
    {
      this.init();
    }

    /// <summary>
    /// Initialization of the parameters of the class.
    /// </summary>
    private void init()
    {
      this.TimeStamp = string.Empty;
      this.ReturnCode = string.Empty;
      this.Severity = LogSeverity.normal;
      this.LogMessage = string.Empty;
      this.Component = string.Empty;
      // Data defaults to an empty string, not null, while DataType stays null, so subscribers
      // cannot treat a non-null Data as proof that data was attached.
      this.Data = string.Empty;
      this.DataType = null;
      this.PercentComplete = 0.0;
    }

    /// <summary>
    /// Copy another log item into this object
    /// </summary>
    /// <param name="inComing">the source of data to copy</param>
    /// <returns>is the copy valid</returns>
    public bool Copy(LogItem inComing)
    {
      bool ok = false;

      // A null source is ignored and reported by returning false; the fields keep their current
      // values.
      if (inComing != null)
      {
        this.Component = inComing.Component;
        // Data and DataType are copied as references, so both items share the same attached
        // object.
        this.Data = inComing.Data;
        this.DataType = inComing.DataType;
        this.LogMessage = inComing.LogMessage;
        this.ReturnCode = inComing.ReturnCode;
        this.Severity = inComing.Severity;
        // The source timestamp is kept rather than restamped, so a copy reports when the original
        // event was created.
        this.TimeStamp = inComing.TimeStamp;
        this.PercentComplete = inComing.PercentComplete;

        ok = true;
      }

      return ok;
    }

    /// <summary>
    /// The timestamp is a formatted string to appear in some form similar to this
    /// 12/10/2012 9:29:38 AM
    /// </summary>
    public string TimeStamp
    {
      get;
      set;
    }


    /// <summary>
    /// The return code with the Resource DB / Builder entry
    /// </summary>
    public string ReturnCode
    {
      get;
      set;
    }

    /// <summary>
    /// return the return code + offset as int
    /// </summary>
    public int ReturnCodeAsInt
    {
      get
      {
        // -1 is the fallback for an empty code and for text that does not parse, so a logged code
        // of -1 cannot be told apart from a failure.
        int code = -1;
        if (this.ReturnCode != string.Empty)
        {
          try
          {
            // Values outside the int range or with non-numeric text throw here and are caught
            // below.
            code = Convert.ToInt32(this.ReturnCode);
          }
          catch 
          {
            code = -1;
          }

        }

        return code;
      }
    }

    /// <summary>
    /// The severity we are logging at
    /// </summary>
    public LogSeverity Severity
    {
      get;
      set;
    }

    /// <summary>
    /// The message that you want to log.
    /// </summary>
    public string LogMessage
    {
      get;
      set;
    }

    /// <summary>
    /// The component that is running when the event is logged.
    /// </summary>
    public string Component
    {
      get;
      set;
    }

    /// <summary>
    /// An optional data item that you can attach to the log item that is sent to all event subscribers.  For chaining.
    /// </summary>
    public object Data
    {
      get;
      set;
    }

    /// <summary>
    /// THe type of data stored in the Data object so that it can be deserialized..
    /// </summary>
    public Type DataType
    {
      get;
      set;
    }

    /// <summary>
    /// The percentage complete for this message.
    /// </summary>
    public double PercentComplete
    {
      get;
      set;
    }

  }
}
