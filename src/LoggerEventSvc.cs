/*
 * Delivers log traffic to subscribers through ten events, one per kind of traffic. Each virtual On
 * method raises its matching event, passing this service as the sender and the given arguments
 * unchanged. A derived class can override an On method to change how that event is raised. ILogger
 * exposes an instance through its EventSender property.
 */
namespace IXVEVO.Vision.Utils.Logging
{
  public class LoggerEventSvc
  {
    public virtual void OnDebug(LoggerEventArgs e)
    {
      // With no subscribers the event is null, so this check turns raising into a no-op instead of
      // a NullReferenceException.
      if (this.Debug != null)
      {
        // Handlers run in subscription order, and an exception in one skips the rest and reaches
        // the caller.
        this.Debug(this, e);
      }
    }

    public virtual void OnTest(LoggerEventArgs e)
    {
      if (this.Test != null)
      {
        this.Test(this, e);
      }
    }

    public virtual void OnNotify(LoggerEventArgs e)
    {
      if (this.Notify != null)
      {
        this.Notify(this, e);
      }
    }

    public virtual void OnPercentageUpdate(LoggerEventArgs e)
    {
      if (this.PercentageUpdate != null)
      {
        this.PercentageUpdate(this, e);
      }
    }

    public virtual void OnWarning(LoggerEventArgs e)
    {
      if (this.Warning != null)
      {
        this.Warning(this, e);
      }
    }

    public virtual void OnError(LoggerEventArgs e)
    {
      if (this.Error != null)
      {
        this.Error(this, e);
      }
    }

    public virtual void OnCritical(LoggerEventArgs e)
    {
      if (this.Critical != null)
      {
        this.Critical(this, e);
      }
    }

    public virtual void OnLog(LoggerEventArgs e)
    {
      if (this.Log != null)
      {
        this.Log(this, e);
      }
    }

    public virtual void OnResult(LoggerEventArgs e)
    {
      if (this.Result != null)
      {
        this.Result(this, e);
      }
    }

    public virtual void OnReply(LoggerEventArgs e)
    {
      if (this.Reply != null)
      {
        this.Reply(this, e);
      }
    }

    public event LoggerEventHandler Debug;
    public event LoggerEventHandler Test;
    public event LoggerEventHandler Notify;
    public event LoggerEventHandler Warning;
    public event LoggerEventHandler PercentageUpdate;
    public event LoggerEventHandler Error;
    public event LoggerEventHandler Critical;
    public event LoggerEventHandler Log;
    public event LoggerEventHandler Result;
    public event LoggerEventHandler Reply;
  }
}
