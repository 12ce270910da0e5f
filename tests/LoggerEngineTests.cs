/*
 * xUnit tests that pin down LoggerEngine's file naming, severity filtering, events, progress
 * mapping, rollover, merging and return-code arithmetic, along with LogItem copying. xUnit builds
 * a new instance for each test, so each test gets its own temp folder, made in the constructor and
 * deleted in Dispose. Tests that create files in the assembly or working folder (default log,
 * path-holder, marker files) delete them in finally blocks, because those files affect every
 * logger in the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IXVEVO.Vision.Utils.Logging;
using Xunit;

namespace IXVEVO.Vision.Utils.Logging.Tests
{
    /// <summary>
    /// One class, so the tests run one after another: marker and path-holder files change every
    /// logger in the process.
    /// </summary>
    public class LoggerEngineTests : IDisposable
    {
        /// <summary>
        /// Constructing a logger with only this component name makes it write a line reporting the
        /// path-holder file content, which the path-holder test reads back.
        /// </summary>
        private const string SelfReportComponent = "Hp.Vision.Utils.Logging";
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public LoggerEngineTests()
        {
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        /// <summary>
        /// Joins with a literal backslash, the same form used for the expected paths compared with
        /// GetLogFileName.
        /// </summary>
        private string InFolder(string fileName)
        {
            return (this.folder + @"\" + fileName);
        }

        /// <summary>
        /// The base name app.log also names the archives that the rollover and merge tests create
        /// (app1.log, app2.log).
        /// </summary>
        private LoggerEngine NewLogger()
        {
            return (new LoggerEngine("Caller", this.InFolder("app.log"), RtnCLogger.Code));
        }

        [Fact]
        public void DefaultConstructorLogsToIXVEVOLogInTheAssemblyFolder()
        {
            string defaultLog = LoggerEngine.GetDLLFolder() + @"\IXVEVO.log";
            File.Delete(defaultLog);
            try
            {
                LoggerEngine logger = new LoggerEngine("Caller", RtnCLogger.Code);
                logger.Normal(1, "default file");

                Assert.Equal(defaultLog, logger.GetLogFileName());
                // 225000001 is severity 2 (normal), group 25, local code 1.
                Assert.EndsWith(", 225000001, normal: default file, Sending Component: Caller;", File.ReadAllLines(defaultLog)[0]);
            }
            finally
            {
                File.Delete(defaultLog);
            }
        }

        [Fact]
        public void PathHolderFileNamesTheFolderAndSelfReportShowsItsContent()
        {
            string holder = LoggerEngine.GetDLLFolder() + @"\hplgrphf.lef";
            string defaultLog = LoggerEngine.GetDLLFolder() + @"\IXVEVO.log";
            File.Delete(defaultLog);
            try
            {
                // The constructor alone writes the report; with no holder file yet, nothing
                // follows "content".
                new LoggerEngine(SelfReportComponent);
                Assert.EndsWith(" pathholder file content , Sending Component: " + SelfReportComponent + ";", File.ReadAllLines(defaultLog)[0]);

                File.WriteAllText(holder, "");
                // An empty holder falls back to the assembly folder.
                Assert.Equal(defaultLog, new LoggerEngine("Caller").GetLogFileName());

                Environment.SetEnvironmentVariable("IXVEVO_TEST_LOG_FOLDER", this.folder);
                // The holder's %VAR% text is expanded to pick the folder, while the report quotes
                // it unexpanded.
                File.WriteAllText(holder, "%IXVEVO_TEST_LOG_FOLDER%");
                LoggerEngine logger = new LoggerEngine(SelfReportComponent);
                Assert.Equal(this.InFolder("IXVEVO.log"), logger.GetLogFileName());
                Assert.Contains(" pathholder file content %IXVEVO_TEST_LOG_FOLDER%,", File.ReadAllText(logger.GetLogFileName()));
            }
            finally
            {
                File.Delete(holder);
                File.Delete(defaultLog);
            }
        }

        [Fact]
        public void NamedLogFileReceivesTheEntriesUntilRenamed()
        {
            LoggerEngine logger = this.NewLogger();
            logger.Normal(1, "first");
            // Later entries go to the new file; the earlier line stays in app.log.
            logger.SetLogFileName(this.InFolder("other.log"));
            logger.Normal(2, "second");

            Assert.Equal(this.InFolder("other.log"), logger.GetLogFileName());
            Assert.Contains("first", File.ReadAllLines(this.InFolder("app.log"))[0]);
            Assert.Contains("second", File.ReadAllLines(this.InFolder("other.log"))[0]);
        }

        [Fact]
        public void LogFileNameRules()
        {
            // A bare name lands in the assembly folder with .txt replaced by .log, while the .js
            // name below gets .log appended instead.
            Assert.Equal(LoggerEngine.GetDLLFolder() + @"\bare.log", new LoggerEngine("Caller", "bare.txt").GetLogFileName());

            LoggerEngine logger = this.NewLogger();
            logger.SetLogFileName(this.InFolder("script.js"));
            Assert.Equal(this.InFolder("script.js.log"), logger.GetLogFileName());
            // An empty name leaves the current one in place.
            logger.SetLogFileName(String.Empty);
            Assert.Equal(this.InFolder("script.js.log"), logger.GetLogFileName());

            int raised = 0;
            logger.EventSender.Error += (sender, e) => raised++;
            // "NONE" stops file writing, yet events still fire and the folder stays empty.
            logger.SetLogFileName("NONE");
            logger.Error(1, "not written");
            Assert.Equal(1, raised);
            Assert.Empty(Directory.GetFiles(this.folder));
        }

        [Fact]
        public void EntriesAreReturnedAndWrittenAsOneLineEach()
        {
            LoggerEngine logger = this.NewLogger();
            // Console.Out is process-wide, so it is captured here and restored in finally even if
            // an assert throws.
            TextWriter standardOut = System.Console.Out;
            StringWriter console = new StringWriter();
            System.Console.SetOut(console);
            try
            {
                // The component given here is kept for the following calls that pass none, as the
                // expected lines show.
                LogItem item = logger.Error(42, "disk full", "Scanner");
                Assert.Equal(825000042, item.ReturnCodeAsInt);
                Assert.Equal(LogSeverity.error, item.Severity);
                Assert.Equal("Scanner", item.Component);
                // The percentage 50.5 is written as "50%" ahead of the message.
                logger.Warn(7, "half way", 50.5);
                // Only the data's type name is written, not its value.
                logger.Log(LogSeverity.critical, 3, "with data", 5, typeof(int));
                // Console prints the bare message to standard output and also writes a file line
                // with code prefix 1.
                logger.Console(4, "to console");
            }
            finally
            {
                System.Console.SetOut(standardOut);
            }

            string[] lines = File.ReadAllLines(this.InFolder("app.log"));
            Assert.Equal(4, lines.Length);
            Assert.EndsWith(", 825000042, error: disk full, Sending Component: Scanner;", lines[0]);
            Assert.EndsWith(", 725000007, warning: 50% half way, Sending Component: Scanner;", lines[1]);
            Assert.EndsWith(", 925000003, critical: with data, Data Type: System.Int32, Sending Component: Scanner;", lines[2]);
            Assert.EndsWith(", 125000004, console: to console, Sending Component: Scanner;", lines[3]);
            Assert.Equal("to console" + Environment.NewLine, console.ToString());
        }

        [Fact]
        public void LogItemCopyAndReturnCodeParsing()
        {
            LogItem original = new LogItem(LogSeverity.warning, 725000001, "copied", "Caller", new object(), typeof(object), 30);
            LogItem copy = new LogItem(original);
            Assert.Equal(original.TimeStamp, copy.TimeStamp);
            // The copy shares the Data reference rather than cloning it.
            Assert.Same(original.Data, copy.Data);
            Assert.Equal(725000001, copy.ReturnCodeAsInt);

            // Copy(null) returns false and leaves the item unchanged.
            Assert.False(copy.Copy(null));
            Assert.Equal("copied", copy.LogMessage);

            // A return code that doesn't parse, or a default LogItem, gives -1.
            copy.ReturnCode = "not a number";
            Assert.Equal(-1, copy.ReturnCodeAsInt);
            Assert.Equal(-1, new LogItem().ReturnCodeAsInt);
        }

        [Fact]
        public void EntriesBelowTheThresholdAreDropped()
        {
            LoggerEngine logger = this.NewLogger();
            int raised = 0;
            logger.EventSender.Notify += (sender, e) => raised++;
            // At warning, the Notify entry is dropped with no event, but Console entries are still
            // written.
            logger.SetLogSeverity((int)LogSeverity.warning);

            LogItem dropped = logger.Notify(1, "dropped");
            logger.Warn(2, "kept");
            logger.Console(3, "console");

            Assert.Equal(String.Empty, dropped.LogMessage);
            Assert.Equal(0, raised);
            Assert.Equal(LogSeverity.warning, logger.SystemSeverityLevel());
            // GetLoggedSeverity reports the same level as a LogCodeRange value.
            Assert.Equal(LogCodeRange.LCR_WARNING, logger.GetLoggedSeverity());
            string[] lines = File.ReadAllLines(this.InFolder("app.log"));
            Assert.Equal(2, lines.Length);
            Assert.Contains("kept", lines[0]);
            Assert.Contains("console", lines[1]);
        }

        [Fact]
        public void ThresholdComesFromTheMostVerboseMarkerFile()
        {
            LoggerEngine logger = this.NewLogger();
            // Marker files in the working directory set the threshold for every logger.
            string errorMarker = logger.GetWorkingDirectory() + @"\hplgerr.lek";
            string debugMarker = logger.GetWorkingDirectory() + @"\hplgdbg2.lek";
            try
            {
                File.WriteAllText(errorMarker, "");
                File.WriteAllText(debugMarker, "");
                // With both markers present, the more verbose debug2 wins.
                Assert.Equal(LogSeverity.debug2, logger.SystemSeverityLevel());

                File.Delete(debugMarker);
                Assert.Equal(LogSeverity.error, logger.SystemSeverityLevel());
                Assert.Equal(LogCodeRange.LCR_ERROR, logger.GetLoggedSeverity());
                // Under the error marker a warning is dropped.
                Assert.Equal(String.Empty, logger.Warn(1, "dropped").LogMessage);

                logger.SetLogSeverity((int)LogSeverity.test1);
                logger.SetLogSeverity(12);
                logger.SetLogSeverity(-2);
                // The out-of-range values 12 and -2 are expected to leave test1 in force.
                Assert.Equal(LogSeverity.test1, logger.SystemSeverityLevel());
            }
            finally
            {
                File.Delete(errorMarker);
                File.Delete(debugMarker);
            }
        }

        [Fact]
        public void EachSeverityRaisesItsEventWithTheEntry()
        {
            LoggerEngine logger = this.NewLogger();
            // Threshold debug3 lets the Dbg1 and Test2 entries through, so each call raises its
            // event.
            logger.SetLogSeverity((int)LogSeverity.debug3);
            List<string> raised = new List<string>();
            List<LogItem> carried = new List<LogItem>();
            LoggerEventSvc events = logger.EventSender;
            LoggerEventHandler Record(string name)
            {
                // Records both the event name and the item it carried, so order and payload can be
                // checked.
                return ((sender, e) => { raised.Add(name); carried.Add(e.ResultItem); });
            }
            events.Debug += Record("Debug");
            events.Test += Record("Test");
            events.Notify += Record("Notify");
            events.Warning += Record("Warning");
            events.Error += Record("Error");
            events.Critical += Record("Critical");

            List<LogItem> returned = new List<LogItem>
            {
                logger.Dbg1(1, "d"), logger.Test2(1, "t"), logger.Notify(1, "n"),
                logger.Warn(1, "w"), logger.Error(1, "e"), logger.Critical(1, "c"),
            };
            // Normal raises no event, leaving six names recorded.
            logger.Normal(1, "no event");

            Assert.Equal(new[] { "Debug", "Test", "Notify", "Warning", "Error", "Critical" }, raised);
            // Each event carries an item equal to the one its call returned, in call order.
            Assert.Equal(returned, carried);
        }

        [Fact]
        public void OnMethodsRaiseForTheCallerAndNeedNoSubscriber()
        {
            LoggerEventSvc events = new LoggerEventSvc();
            LoggerEventArgs args = new LoggerEventArgs(new LogItem());
            LoggerEventArgs received = null;
            events.Reply += (sender, e) => received = e;

            // OnLog with no subscriber must not throw.
            events.OnLog(args);
            events.OnReply(args);

            Assert.Same(args, received);
        }

        [Fact]
        public void ProgressIsMappedIntoItsRangeAndSentAsACopy()
        {
            LoggerEngine logger = this.NewLogger();
            LogItem sent = null;
            logger.EventSender.PercentageUpdate += (sender, e) => sent = e.ResultItem;

            // 50 of 100 in a band 40 wide starting at 20 gives 20 + 20 = 40.
            LogItem item = logger.SetUpdatePercentage(50, 100, 40, 20, "payload", typeof(string));

            Assert.Equal(40, item.PercentComplete);
            // The event gets a separate item carrying the fixed message "Percentage Updated" and
            // the caller's data.
            Assert.NotSame(item, sent);
            Assert.Equal("Percentage Updated", sent.LogMessage);
            Assert.Equal("payload", sent.Data);
            Assert.EndsWith(", 225000002, normal: 40% Percentage Updated, Sending Component: Caller;", File.ReadAllLines(this.InFolder("app.log"))[0]);
            // 200 of 100 is capped at the band's top, 20 + 40 = 60.
            Assert.Equal(60, logger.SetUpdatePercentage(200, 100, 40, 20).PercentComplete);
        }

        [Fact]
        public void OversizedLogRollsIntoArchivesAndDropsTheOldest()
        {
            LoggerEngine logger = this.NewLogger();
            // One byte over the limit forces a rollover on the next write.
            int size = logger.GetLogFileSizeLimitInBytes() + 1;
            File.WriteAllText(this.InFolder("app.log"), new string('x', size));
            File.WriteAllText(this.InFolder("app1.log"), "older");
            // The archive numbered GetLogFileLimit() - 1 is the oldest and is dropped when the
            // others shift up.
            File.WriteAllText(this.InFolder("app" + (logger.GetLogFileLimit() - 1) + ".log"), "oldest");

            logger.Normal(1, "after rollover");

            // The oversized file became app1.log and app1.log moved to app2.log, leaving app.log,
            // app1.log and app2.log.
            Assert.Equal(size, new FileInfo(this.InFolder("app1.log")).Length);
            Assert.Equal("older", File.ReadAllText(this.InFolder("app2.log")));
            Assert.Contains("after rollover", File.ReadAllLines(this.InFolder("app.log"))[0]);
            Assert.Equal(3, Directory.GetFiles(this.folder).Length);
        }

        [Fact]
        public void MergeWritesTheArchivesOldestFirst()
        {
            LoggerEngine logger = this.NewLogger();
            // Higher archive numbers are older, so app2.log must come first in the merge.
            File.WriteAllText(this.InFolder("app2.log"), "oldest\n");
            File.WriteAllText(this.InFolder("app1.log"), "older\n");
            logger.Normal(1, "newest");

            Assert.True(logger.SaveOutLogFilesToSingleFile(this.InFolder("merged.txt")));
            string[] lines = File.ReadAllLines(this.InFolder("merged.txt"));
            Assert.Equal(new[] { "oldest", "older" }, new[] { lines[0], lines[1] });
            Assert.Contains("newest", lines[2]);

            logger.SetLogFileName(this.InFolder("never.log"));
            // When the current log file doesn't exist, the merge returns false and creates no
            // output.
            Assert.False(logger.SaveOutLogFilesToSingleFile(this.InFolder("none.txt")));
            Assert.False(File.Exists(this.InFolder("none.txt")));
        }

        [Fact]
        public void FullReturnCodeIsBuiltAndTakenApart()
        {
            LoggerEngine logger = this.NewLogger();
            int code = logger.ConvertSeverityAndRtnCodeToFullReturnCode(LogSeverity.error, 42);

            // Error severity 8, group 25 and local code 42 give 825000042.
            Assert.Equal(825000042, code);
            Assert.Equal(LogCodeRange.LCR_ERROR, logger.GetSeverityFromReturnCode(code));
            Assert.Equal("Error", logger.GetSeverityFromReturnCode(code.ToString()));
            Assert.Equal(8, LoggerEngine.GetSeverityValueFromReturnCode(code));
            Assert.Equal(25, LoggerEngine.GetGroupdIdValueFromReturnCode(code));
            Assert.Equal(42, LoggerEngine.GetLocalCodeValueFromReturnCode(code));
            Assert.Equal("Warning", LoggerEngine.GetRCSeverityStringFromRCSeverityValue(LogCodeRange.LCR_WARNING));
            Assert.Equal(LogCodeRange.LCR_NOTIFY, LoggerEngine.GetRCSeverityValueFromRCSeverityString("Notify"));
            Assert.Equal("Test", logger.GetSeverityStringFromSeverity((int)LogSeverity.test2));
        }

        [Fact]
        public void ReturnCodeRulesAndSentinels()
        {
            LoggerEngine logger = this.NewLogger();
            // A value that is already a full code is kept as is, even though its severity 7
            // disagrees with error.
            Assert.Equal(725000001, logger.ConvertSeverityAndRtnCodeToFullReturnCode(LogSeverity.error, 725000001));
            // An eight-digit code keeps its group 30 and gains the normal prefix 2.
            Assert.Equal(230000042, logger.ConvertSeverityAndRtnCodeToFullReturnCode(LogSeverity.normal, 30000042));

            // Strings too short for a field give the sentinels "999" for severity and group and
            // "-9999" for the local code.
            Assert.Equal("999", LoggerEngine.GetSeverityValueFromReturnCodeString("12345"));
            Assert.Equal("999", LoggerEngine.GetGroupdIdStringFromReturnCodeString("1234567"));
            Assert.Equal("-9999", LoggerEngine.GetLocalCodeStringFromReturnCodeString("12"));
            // A six-digit string still yields "042" as its local code.
            Assert.Equal("042", LoggerEngine.GetLocalCodeStringFromReturnCodeString("825042"));
            Assert.Equal(-1, logger.GetSeverityFromReturnCode(99));
            // An unknown severity gives -1 from the int overload and "ERROR" from the string ones.
            Assert.Equal("ERROR", logger.GetSeverityFromReturnCode("99"));
            Assert.Equal("ERROR", LoggerEngine.GetRCSeverityStringFromRCSeverityValue(6));
            Assert.Equal(-1, LoggerEngine.GetRCSeverityValueFromRCSeverityString("ERROR"));
            Assert.Equal("ERROR", logger.GetSeverityStringFromSeverity(12));
        }

        [Fact]
        public void SwapComponentIDWithGroupCodeWritesTheGroupAsTwoDigits()
        {
            // Group 25 is replaced by 5, written as "05".
            Assert.Equal(805000042, LoggerEngine.SwapComponentIDWithGroupCode(825000042, 5));
            Assert.Equal("805000042", LoggerEngine.SwapComponentIDWithGroupCode("825000042", 5));
        }
    }
}
