/*
 * Shows the logger in use from start to finish. It builds a LoggerEngine on its default file and
 * subscribes console printers to five of its events. It then logs one entry per method, a dropped
 * debug entry and a progress update, merges the log files into one, and takes the error's full
 * return code apart. Handlers are attached before any logging call, so every event raised below
 * reaches them.
 */
using System;
using IXVEVO.Vision.Utils.Logging;

namespace IXVEVO.Vision.Utils.Logging.Example
{
    public static class Program
    {
        private static void Print(string eventName, LoggerEventArgs e)
        {
            System.Console.WriteLine("event {0}: {1} {2}% {3}", eventName, e.ResultItem.ReturnCode, e.ResultItem.PercentComplete, e.ResultItem.LogMessage);
        }

        private static void Show(LogItem item)
        {
            System.Console.WriteLine("entry: {0} {1} {2}", item.ReturnCode, item.Severity, item.LogMessage);
        }

        public static void Main()
        {
            // With no file name given, the tests expect this to log to IXVEVO.log in the assembly
            // folder.
            ILogger logger = new LoggerEngine("Example", RtnCLogger.Code);
            System.Console.WriteLine("log file: " + logger.GetLogFileName());

            logger.EventSender.Notify += (sender, e) => Print("Notify", e);
            logger.EventSender.Warning += (sender, e) => Print("Warning", e);
            logger.EventSender.Error += (sender, e) => Print("Error", e);
            logger.EventSender.Debug += (sender, e) => Print("Debug", e);
            logger.EventSender.PercentageUpdate += (sender, e) => Print("PercentageUpdate", e);

            Show(logger.Normal(1, "example started"));
            Show(logger.Notify(2, "calibration loaded"));
            Show(logger.Warn(3, "lamp is getting old"));
            LogItem error = logger.Error(42, "camera not found");
            Show(error);
            // A dropped entry comes back with an empty LogMessage, so comparing with String.Empty
            // shows whether the threshold filtered it.
            LogItem dropped = logger.Dbg1(4, "below the threshold");
            System.Console.WriteLine("debug entry dropped: " + (dropped.LogMessage == String.Empty));
            // The tests expect 40 here and 60 for 200 of 100, consistent with the fraction mapped
            // into a band 40 wide starting at 20 and capped at its top.
            Show(logger.SetUpdatePercentage(50, 100, 40, 20));

            // Merging writes the numbered archives oldest first and the current file last.
            string merged = LoggerEngine.GetDLLFolder() + @"\IXVEVO-merged.log";
            if (logger.SaveOutLogFilesToSingleFile(merged))
            {
                System.Console.WriteLine("merged file: " + merged);
            }

            int code = error.ReturnCodeAsInt;
            // For Error(42) the tests expect 825000042, taken apart as severity 8 ("Error"), group
            // 25 and local code 42.
            System.Console.WriteLine("return code {0}: severity {1} ({2}), group {3}, local code {4}", code,
                LoggerEngine.GetSeverityValueFromReturnCode(code), logger.GetSeverityFromReturnCode(code.ToString()),
                LoggerEngine.GetGroupdIdValueFromReturnCode(code), LoggerEngine.GetLocalCodeValueFromReturnCode(code));
        }
    }
}
