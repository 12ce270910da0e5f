/*
 * Writes log entries to a rotating text file and raises events per severity, building nine-digit
 * return codes on the way. Each severity method (Normal, Warn, Dbg1 and the rest, also reached
 * through the Log dispatchers) passes the caller's code through PostCorrectiveCode and then
 * LogCore. LogCore drops the entry unless its severity is at or above the threshold from
 * SystemSeverityLevel, with console entries kept at any threshold. It then fills the shared
 * globalLog, appends a line through WriteToLog, which first rolls the file once it passes
 * 5,000,000 bytes, and raises the matching event except for normal and console. The component
 * overloads change componentName for every later call too, and static helpers split full codes
 * back into severity, group and local digits.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;

namespace IXVEVO.Vision.Utils.Logging
{
	public class LoggerEngine : ILogger
    {
        protected LogSeverity loggedSeverity;
        /// <summary>
        /// Receives every event raised by LogCore and SetUpdatePercentage; replacing it through
        /// EventSender means later events go to the new instance, not to handlers attached to the
        /// old one.
        /// </summary>
        protected LoggerEventSvc eventSender;

        /// <summary>
        /// Stamped onto each entry by LogCore; an overload that takes a component replaces it, and
        /// that name then stays for later calls that give none.
        /// </summary>
        protected StringBuilder componentName = new StringBuilder(String.Empty);
        /// <summary>
        /// Holds the latest entry; LogCore replaces it on every call, filtered ones included, and
        /// WriteToLog formats from it, so WriteToLog has to run only after LogCore has filled it.
        /// </summary>
        protected LogItem globalLog = new LogItem();
        /// <summary>
        /// Starts as the bare base name and is turned into a full path ending in .log by the
        /// constructors; the literal NONE turns off file writes.
        /// </summary>
        protected StringBuilder logFileName = new StringBuilder("IXVEVO");
        
        /// <summary>
        /// Highest numbered archive slot; RollFiles deletes the file in this slot before shifting
        /// the others.
        /// </summary>
        private const int MAX_LOGS = 50;
        /// <summary>
        /// Rotation is checked before each write and needs the main file to be strictly larger than
        /// this, so a file can pass the limit by the line that crosses it.
        /// </summary>
        private const int MAX_LOG_SIZE_BYTES = 5000000;
        /// <summary>
        /// Optional file beside the assembly whose text, after environment variable expansion,
        /// names the folder that holds the log file.
        /// </summary>
        private const string pathHolderFile = "hplgrphf.lef";

        /// <summary>
        /// Base code that PostCorrectiveCode adds to smaller codes; 0 turns the addition off.
        /// </summary>
        private int coreReturnCode = 0;

        /// <summary>
        /// -1 means the threshold is read from marker files on each check; any other value is a
        /// LogSeverity set through SetLogSeverity.
        /// </summary>
        private int currentSeveritySetter = -1;

		/// <summary>
		/// Puts the log in the folder named by the path-holder file when that file exists and is
		/// non-empty, otherwise beside the assembly; with the default base name the file is
		/// IXVEVO.log in that folder.
		/// </summary>
		public LoggerEngine(string inComingComponentName, int baseReturnCode=0)
		{
            currentSeveritySetter = -1;
            this.coreReturnCode = baseReturnCode;
            this.componentName = new StringBuilder(inComingComponentName);
            this.eventSender = new LoggerEventSvc();

            bool successWithPathHolder = false;
            string dllFolder = GetDLLFolder();
            // Paths are joined with a literal backslash throughout this class.
            string fileNameAndPath = dllFolder + @"\" + pathHolderFile;
            string logFilePathStr = "";
            if (File.Exists(fileNameAndPath))
            {
                logFilePathStr = File.ReadAllText(fileNameAndPath);
                // An empty path-holder file counts as absent and falls through to the assembly
                // folder.
                if (logFilePathStr != "")
                {
                    string logFilePath = Environment.ExpandEnvironmentVariables(logFilePathStr);
                    // SetUpLogFileExtention of IXVEVO gives IXVEVO.log, because the fourth
                    // character from the end is not a dot.
                    logFileName = new StringBuilder(logFilePath + @"\" + SetUpLogFileExtention(logFileName.ToString()));
                    successWithPathHolder = true;
                }
            }
            if (!successWithPathHolder)
            {
                logFileName = new StringBuilder(dllFolder + @"\" + SetUpLogFileExtention(logFileName.ToString()));
            }

            // Only this one component name triggers the startup entry, which goes through Normal
            // and so reaches the file only when the threshold admits normal severity.
            if (inComingComponentName == "Hp.Vision.Utils.Logging")
            {
                this.Normal(0, "Logger Instance create - LogFilename = " + logFileName + " Selected dll directory - " + dllFolder + " pathholder file content " + logFilePathStr, 0);
            }
        }

        /// <summary>
        /// Takes an explicit file: a name with no backslash is placed in the assembly folder, while
        /// any name containing one, relative or absolute, is used as given. Unlike the other
        /// constructor it writes no startup entry.
        /// </summary>
        public LoggerEngine(string inComingComponentName, string fileNameAndPath, int baseReturnCode = 0)
        {
            currentSeveritySetter = -1;
            this.coreReturnCode = baseReturnCode;
            this.componentName = new StringBuilder(inComingComponentName);
            this.eventSender = new LoggerEventSvc();

            string pathToCheck = fileNameAndPath;
            if (!fileNameAndPath.Contains(@"\"))
            {
                pathToCheck = GetDLLFolder() + @"\" + fileNameAndPath;
            }

            this.logFileName = new StringBuilder(SetUpLogFileExtention(pathToCheck));
           
        }

        /// <summary>
        /// Treats the last four characters as an extension when they begin with a dot and swaps
        /// them for .log, otherwise appends .log. So app.txt becomes app.log and run.log stays as
        /// is, but trace.json becomes trace.json.log and a name shorter than four characters just
        /// gains .log.
        /// </summary>
        private string SetUpLogFileExtention(string inComingFileName)
        {
            string fileName = inComingFileName;
            if (inComingFileName.Length >= 4 && inComingFileName[inComingFileName.Length - 4] == '.')
            {
                fileName = inComingFileName.Substring(0, inComingFileName.Length - 4) + ".log";
            }
            else
            {
                fileName = inComingFileName + ".log";
            }


            return(fileName);
        }

        /// <summary>
        /// Takes the executing assembly's location through UriBuilder and undoes percent-escapes in
        /// its path before taking the directory name.
        /// </summary>
        public static string GetDLLFolder()
        {
            UriBuilder dll = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().Location);
            return System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(dll.Path));
        }

        /// <summary>
        /// Returns the folder of the process's main executable, not the current directory;
        /// SystemSeverityLevel looks for its marker files there.
        /// </summary>
        public string GetWorkingDirectory()
        {
            string processFileName = Process.GetCurrentProcess().MainModule.FileName;

            return (System.IO.Path.GetDirectoryName(processFileName));
        }

        public LoggerEventSvc EventSender
        {
            get
            {
                return eventSender;
            }
            set
            {
                eventSender = value;
            }
        }

        /// <summary>
        /// Replaces componentName for this and all later calls, then logs with percent 0.
        /// </summary>
        public LogItem Log(LogSeverity severityLevel, int rtnCode, string message, string component)
        {
            this.componentName = new StringBuilder(component);
            return (Log(severityLevel, rtnCode, message, 0));
        }


        /// <summary>
        /// Routes to the severity method of the same name; any value outside the listed cases is
        /// logged as normal.
        /// </summary>
        public LogItem Log(LogSeverity severityLevel, int rtnCode, string message, double percent = 0)
        {
            LogItem currentLog;  
            switch (severityLevel)
            {
                case LogSeverity.console:
                    currentLog = Console(rtnCode, message, percent);
                    break;
                case LogSeverity.critical:
                    currentLog = Critical(rtnCode, message, percent);
                    break;
                case LogSeverity.error:
                    currentLog = Error(rtnCode, message, percent);
                    break;
                case LogSeverity.warning:
                    currentLog = Warn(rtnCode, message, percent);
                    break;
                case LogSeverity.notification:
                    currentLog = Notify(rtnCode, message, percent);
                    break;
                case LogSeverity.test1:
                    currentLog = Test1(rtnCode, message, percent);
                    break;
                case LogSeverity.test2:
                    currentLog = Test2(rtnCode, message, percent);
                    break;
                case LogSeverity.test3:
                    currentLog = Test3(rtnCode, message, percent);
                    break;
                case LogSeverity.debug1:
                    currentLog = Dbg1(rtnCode, message, percent);
                    break;
                case LogSeverity.debug2:
                    currentLog = Dbg2(rtnCode, message, percent);
                    break;
                case LogSeverity.debug3:
                    currentLog = Dbg3(rtnCode, message, percent);
                    break;
                case LogSeverity.normal:
                default:
                    currentLog = Normal(rtnCode, message, percent);
                    break;
            }
            return (currentLog);
        }

        /// <summary>
        /// Forwards with percent 0 to the overload below.
        /// </summary>
        public LogItem Log(LogSeverity severityLevel, int rtnCode, string message, object dataToStore, Type dataType)
        {
            return (Log(severityLevel, rtnCode, message, dataToStore, dataType, 0));
        }

        /// <summary>
        /// Same routing as the message-only dispatcher, carrying the data object and its type
        /// through to LogCore.
        /// </summary>
        public LogItem Log(LogSeverity severityLevel, int rtnCode, string message, object dataToStore, Type dataType, double percent = 0)
        {
            LogItem currentLog;
            switch (severityLevel)
            {
                case LogSeverity.console:
                    currentLog = Console(rtnCode, message, dataToStore, dataType, percent);
                    break;
                case LogSeverity.critical:
                    currentLog = Critical(rtnCode, message, dataToStore, dataType, percent);
                    break;
                case LogSeverity.error:
                    currentLog = Error(rtnCode, message, dataToStore, dataType, percent);
                    break;
                case LogSeverity.warning:
                    currentLog = Warn(rtnCode, message, dataToStore, dataType, percent);
                    break;
                case LogSeverity.notification:
                    currentLog = Notify(rtnCode, message, dataToStore, dataType, percent);
                    break;
                case LogSeverity.test1:
                    currentLog = Test1(rtnCode, message, dataToStore, dataType, percent);
                    break;
                case LogSeverity.test2:
                    currentLog = Test2(rtnCode, message, dataToStore, dataType, percent);
                    break;
                case LogSeverity.test3:
                    currentLog = Test3(rtnCode, message, dataToStore, dataType, percent);
                    break;
                case LogSeverity.debug1:
                    currentLog = Dbg1(rtnCode, message, dataToStore, dataType, percent);
                    break;
                case LogSeverity.debug2:
                    currentLog = Dbg2(rtnCode, message, dataToStore, dataType, percent);
                    break;
                case LogSeverity.debug3:
                    currentLog = Dbg3(rtnCode, message, dataToStore, dataType, percent);
                    break;
                case LogSeverity.normal:
                default:
                    currentLog = Normal(rtnCode, message, dataToStore, dataType, percent);
                    break;
            }
            return (currentLog);

        }

        /// <summary>
        /// Builds the full code for a severity. Codes of 100,000,000 or more count as complete and
        /// come back unchanged. Otherwise the base code is added when it is positive and the code
        /// is below it, then the severity digit times 100,000,000. With base 25,000,000, error 42
        /// gives 42 + 25,000,000 + 800,000,000 = 825,000,042, and error 25,000,042 skips the base
        /// and yields the same 825,000,042.
        /// </summary>
        private int PostCorrectiveCode(LogSeverity inComing, int inComingRtnCode)
        {
            int correctedCode = inComingRtnCode;
            if (inComingRtnCode < LogConstants.SEVERITY_RANGE)
            {
                if (coreReturnCode > 0 && inComingRtnCode < coreReturnCode)
                {
                    correctedCode += this.coreReturnCode; 
                }
                switch (inComing)
                {
                    case LogSeverity.console:
                        correctedCode += (LogCodeRange.LCR_CONSOLE * LogConstants.LCR_MULTIPLIER);
                        break;
                    case LogSeverity.critical:
                        correctedCode += (LogCodeRange.LCR_CRITICAL * LogConstants.LCR_MULTIPLIER);
                        break;
                    case LogSeverity.error:
                        correctedCode += (LogCodeRange.LCR_ERROR * LogConstants.LCR_MULTIPLIER);
                        break;
                    case LogSeverity.warning:
                        correctedCode += (LogCodeRange.LCR_WARNING * LogConstants.LCR_MULTIPLIER);
                        break;
                    case LogSeverity.notification:
                        correctedCode += (LogCodeRange.LCR_NOTIFY * LogConstants.LCR_MULTIPLIER);
                        break;
                    // All three test levels share digit 3 and all three debug levels digit 5, so a
                    // full code cannot tell the sublevels apart.
                    case LogSeverity.test1:
                    case LogSeverity.test2:
                    case LogSeverity.test3:
                        correctedCode += (LogCodeRange.LCR_TEST * LogConstants.LCR_MULTIPLIER);
                        break;
                    case LogSeverity.debug1:
                    case LogSeverity.debug2:
                    case LogSeverity.debug3:
                        correctedCode += (LogCodeRange.LCR_DEBUG * LogConstants.LCR_MULTIPLIER);
                        break;
                    case LogSeverity.normal:
                    default:
                        correctedCode += (LogCodeRange.LCR_NORMAL * LogConstants.LCR_MULTIPLIER);
                        break;
                }
            }
            return (correctedCode);
        }

        /// <summary>
        /// Like every component overload below, this replaces componentName for all later calls,
        /// not just this one.
        /// </summary>
        public LogItem Dbg3(int rtnCode, string message, string component)
        {
            this.componentName = new StringBuilder(component);

            return (Dbg3(rtnCode, message, 0));
        }

        /// <summary>
        /// Each severity method follows this shape: build the full code for its own severity, then
        /// hand it to LogCore with the shared componentName.
        /// </summary>
        public LogItem Dbg3(int rtnCode, string message, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.debug3, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.debug3, percent));
        }

        public LogItem Dbg3(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.debug3, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.debug3, percent, dataToStore, dataType));
        }

        public LogItem Dbg2(int rtnCode, string message, string component)
        {
            this.componentName = new StringBuilder(component);
            return (Dbg2(rtnCode, message, 0));
        }

        public LogItem Dbg2(int rtnCode, string message, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.debug2, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.debug2, percent));
        }

        public LogItem Dbg2(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.debug2, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.debug2, percent, dataToStore, dataType));
        }

        public LogItem Dbg1(int rtnCode, string message, string component)
        {
            this.componentName = new StringBuilder(component);
            return (Dbg1(rtnCode, message, 0));
        }

        public LogItem Dbg1(int rtnCode, string message, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.debug1, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.debug1, percent));
        }

        public LogItem Dbg1(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.debug1, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.debug1, percent, dataToStore, dataType));
        }



        public LogItem Test3(int rtnCode, string message, string component)
        {
            this.componentName = new StringBuilder(component);
            return (Test3(rtnCode, message, 0));
        }

        public LogItem Test3(int rtnCode, string message, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.test3, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.test3, percent));
        }

        public LogItem Test3(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.test3, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.test3, percent, dataToStore, dataType));
        }

        public LogItem Test2(int rtnCode, string message, string component)
        {
            this.componentName = new StringBuilder(component);
            return (Test2(rtnCode, message, 0));
        }

        public LogItem Test2(int rtnCode, string message, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.test2, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.test2, percent));
        }

        public LogItem Test2(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.test2, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.test2, percent, dataToStore, dataType));
        }


        public LogItem Test1(int rtnCode, string message, string component)
        {
            this.componentName = new StringBuilder(component);
            return (Test1(rtnCode, message, 0));
        }

        public LogItem Test1(int rtnCode, string message, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.test1, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.test1, percent));
        }

        public LogItem Test1(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.test1, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.test1, percent, dataToStore, dataType));
        }


        public LogItem Normal(int rtnCode, string message, string component)
        {
            this.componentName = new StringBuilder(component);
            return (Normal(rtnCode, message, 0));
        }

        public LogItem Normal(int rtnCode, string message, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.normal, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.normal, percent));
        }

        public LogItem Normal(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.normal, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.normal, percent, dataToStore, dataType));
        }


        public LogItem Notify(int rtnCode, string message, string component)
        {
            this.componentName = new StringBuilder(component);
            return (Notify(rtnCode, message, 0));
        }

        public LogItem Notify(int rtnCode, string message, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.notification, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.notification, percent));
        }

        public LogItem Notify(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.notification, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.notification, percent, dataToStore, dataType));
        }


        public LogItem Warn(int rtnCode, string message, string component)
        {
            this.componentName = new StringBuilder(component);
            return (Warn(rtnCode, message, 0));
        }

        public LogItem Warn(int rtnCode, string message, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.warning, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.warning, percent));
        }

        public LogItem Warn(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.warning, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.warning, percent, dataToStore, dataType));
        }


        public LogItem Error(int rtnCode, string message, string component)
        {
            this.componentName = new StringBuilder(component);
            return (Error(rtnCode, message, 0));
        }

        public LogItem Error(int rtnCode, string message, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.error, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.error, percent));
        }

        public LogItem Error(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.error, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.error, percent, dataToStore, dataType));
        }

        public LogItem Critical(int rtnCode, string message, string component)
        {
            this.componentName = new StringBuilder(component);
            return (Critical(rtnCode, message, 0));
        }

        public LogItem Critical(int rtnCode, string message, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.critical, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.critical, percent));
        }

        public LogItem Critical(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0)
        {
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.critical, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.critical, percent, dataToStore, dataType));
        }


        public LogItem Console(int rtnCode, string message, string component)
        {
            this.componentName = new StringBuilder(component);
            return (Console(rtnCode, message, 0));
        }

        /// <summary>
        /// Prints the message to standard output before any threshold check, so it appears even
        /// when file logging is set to NONE; LogCore then keeps console entries at any threshold.
        /// </summary>
        public LogItem Console(int rtnCode, string message, double percent = 0)
        {
            System.Console.WriteLine(message);
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.console, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.console, percent));
        }

        public LogItem Console(int rtnCode, string message, object dataToStore, Type dataType, double percent = 0)
        {
            System.Console.WriteLine(message);
            int correctedRtnCode = PostCorrectiveCode(LogSeverity.console, rtnCode);
            return (LogCore(componentName, correctedRtnCode, message, LogSeverity.console, percent, dataToStore, dataType));
        }


        /// <summary>
        /// Begins with a fresh, empty LogItem, so a filtered entry returns that empty item and
        /// still replaces globalLog. An entry passes when the threshold is at or below its severity
        /// in LogSeverity order, or when it is console. Data and its type are attached only when
        /// data is non-null, so a type given without data is dropped.
        /// </summary>
        protected LogItem LogCore(StringBuilder component, int rtnCode, string message, LogSeverity inComing, double percent = 0, object data = null, Type dataType = null)
        {

            globalLog = new LogItem();
            // With no explicit level set, each SystemSeverityLevel call checks up to eleven marker
            // files on disk.
            if (SystemSeverityLevel() <= inComing || inComing == LogSeverity.console)
            {
                if (data != null)
                {
                    globalLog.Data = data;
                    if (dataType != null)
                    {
                        globalLog.DataType = dataType;
                    }
                }
                // ReturnCode holds the full code from PostCorrectiveCode as text, for example
                // 825000042.
                globalLog.Component = component.ToString();
                globalLog.ReturnCode = rtnCode.ToString();
                globalLog.LogMessage = message;
                globalLog.Severity = inComing;
                // Local time in the current culture's default format; it becomes the first field
                // of the file line.
                globalLog.TimeStamp = DateTime.Now.ToString();
                globalLog.PercentComplete = percent;

                if (SystemSeverityLevel() <= inComing || inComing == LogSeverity.console)
                {
                    loggedSeverity = inComing;
                    // NONE, set through SetLogFileName, keeps the returned entry and its event but
                    // skips the file.
                    if (logFileName.ToString() != "NONE")
                    {
                        WriteToLog();
                    }
                }

                // Normal and console have no case here, so they raise no event.
                switch (inComing)
                {
                    case LogSeverity.debug1:
                    case LogSeverity.debug2:
                    case LogSeverity.debug3:
                        this.eventSender.OnDebug(new LoggerEventArgs(globalLog));
                        break;
                    case LogSeverity.test1:
                    case LogSeverity.test2:
                    case LogSeverity.test3:
                        this.eventSender.OnTest(new LoggerEventArgs(globalLog));
                        break;
                    case LogSeverity.notification:
                        this.eventSender.OnNotify(new LoggerEventArgs(globalLog));
                        break;
                    case LogSeverity.warning:
                        this.eventSender.OnWarning(new LoggerEventArgs(globalLog));
                        break;
                    case LogSeverity.error:
                        this.eventSender.OnError(new LoggerEventArgs(globalLog));
                        break;
                    case LogSeverity.critical:
                        this.eventSender.OnCritical(new LoggerEventArgs(globalLog));
                        break;
                }
            }
            return (globalLog);
        }

        /// <summary>
        /// Empty input is ignored. NONE is checked before the extension step, because
        /// SetUpLogFileExtention would turn it into NONE.log. Other names get .log handling but no
        /// folder, so a bare name resolves against the process's current directory.
        /// </summary>
        public void SetLogFileName(string inComing)
        {
            if (inComing != String.Empty)
            {
                if (inComing != "NONE")
                {
                    logFileName = new StringBuilder(SetUpLogFileExtention(inComing));
                }
                else
                {
                    logFileName = new StringBuilder("NONE");
                }
            }
        }
									
		/// <summary>
		/// Rolls the files first, so once the size limit is passed the new line lands in a fresh
		/// main file. The line runs time, code, severity name, optional percent, message, optional
		/// data type and component, ending in a semicolon and newline.
		/// </summary>
		protected void WriteToLog()
		{
            // HandleLogList runs outside the try below, so errors while rolling files reach the
            // caller.
            HandleLogList();
			StringBuilder output = new StringBuilder(string.Empty);
			output.Append(globalLog.TimeStamp);
			output.Append(", ");
            output.Append(globalLog.ReturnCode);
            output.Append(", ");
			// Uses the enum member name, so debug1, debug2 and debug3 stay distinct in the file
			// although they share one code digit.
			output.Append(Enum.GetName(typeof(LogSeverity), globalLog.Severity));
			output.Append(": ");
			// The percent is shown only when above 0 and is truncated, so 42.9 prints as 42%.
			if (globalLog.PercentComplete > 0)
			{
				output.Append((int)globalLog.PercentComplete);
				output.Append("% ");
			}
			output.Append(globalLog.LogMessage);
			output.Append(", ");
			// Only the type name is written; the data object itself never reaches the file.
			if (globalLog.DataType != null)
			{
				output.Append("Data Type: ");
				output.Append(globalLog.DataType);
				output.Append(", ");
			}
			output.Append("Sending Component: ");
			output.Append(globalLog.Component);
			output.Append(";");
			output.Append(Environment.NewLine);
			// Only IOException is caught, so a failed write drops the line without notice, while
			// other exceptions such as UnauthorizedAccessException still reach the caller.
			try
			{
				// Append mode creates the file if absent, but not its folder; a missing folder
				// raises DirectoryNotFoundException, an IOException, which the catch below
				// swallows.
				using (FileStream logFile = new FileStream(logFileName.ToString(), FileMode.Append, FileAccess.Write))
				{
					if (logFile != null)
					{
						StreamWriter writer = new StreamWriter(logFile);
						if (writer != null)
						{
							writer.Write(output.ToString());
							writer.Close();
						}
					}
				}
			}
			catch (IOException)
			{
			}
		}

        /// <summary>
        /// Does nothing while the main file is missing or at most 5,000,000 bytes. Past that,
        /// RollFiles runs for indexes 50 down to 1, so each call empties a slot before the next
        /// lower file moves into it, and index 1 finally moves the main file away.
        /// </summary>
        private void HandleLogList()
        {
            if (File.Exists(logFileName.ToString()))
            {
                FileInfo mainFile = new FileInfo(logFileName.ToString());
                if (mainFile.Length > MAX_LOG_SIZE_BYTES)
                {
                    //roll it if sizes exceed
                    for (int i = MAX_LOGS; i > 0; i--)
                    {
                        RollFiles(i);
                    }
                }
            }
        }

        public string GetLogFileName()
        {
            return logFileName.ToString();
        }

        /// <summary>
        /// Cuts at the last occurrence of the extension anywhere in the string, so C:\logs\app.log
        /// gives C:\logs\app; a name without it comes back whole.
        /// </summary>
        private string RemoveLogAndExtention(string fileName, string extension)
        {
            string cleanedName = fileName;
            int lastIndex = fileName.LastIndexOf(extension);
            if (lastIndex != -1)
            {
                cleanedName = fileName.Substring(0, lastIndex);

            }
            return (cleanedName);
        }

        /// <summary>
        /// For base C:\logs\app and index 3 it deletes app50.log, moves app3.log to app4.log if
        /// present, then moves app2.log into app3.log. Index 1 instead moves the main app.log into
        /// app1.log. Slot 50 is deleted at the start of every call.
        /// </summary>
        private void RollFiles(int fileIndex)
        {
            string cleanedMainName = RemoveLogAndExtention(logFileName.ToString(), ".log");
            string targetFile = String.Format("{0}{1}.log", cleanedMainName, MAX_LOGS);

            string destinationFile = String.Format("{0}{1}.log", cleanedMainName, fileIndex + 1);
            string currentFile = String.Format("{0}{1}.log", cleanedMainName, fileIndex);
            string sourceFile = String.Format("{0}{1}.log", cleanedMainName, fileIndex - 1);

            if (File.Exists(targetFile))
            {
                File.Delete(targetFile);
            }
            if (File.Exists(currentFile))
            {
                FileInfo toRoll = new FileInfo(currentFile);
                toRoll.MoveTo(destinationFile);
            }
            if (fileIndex > 1)
            {
                if (File.Exists(sourceFile))
                {
                    FileInfo toMove = new FileInfo(sourceFile);
                    toMove.MoveTo(currentFile);
                }

            }
            else
            {
                FileInfo mainFile = new FileInfo(logFileName.ToString());
                mainFile.MoveTo(currentFile);
            }
        }
									
            
        /// <summary>
        /// Accepts integers from debug3 through console inclusive by their enum values, or -1 to
        /// return to marker-file lookup; anything else is ignored without error.
        /// </summary>
        public void SetLogSeverity(int inComing)
		{
            if ((inComing >= (int)LogSeverity.debug3 && inComing <= (int)LogSeverity.console) || inComing == -1)
            {
                currentSeveritySetter = inComing;
            }
		}
									
        /// <summary>
        /// An explicit level is returned as is. Otherwise marker files in the executable's folder
        /// are tried from debug3, the most verbose, to critical; the first one present wins, and
        /// none present gives normal. The lookup repeats on every call, so adding or deleting a
        /// marker changes the level while the process runs.
        /// </summary>
        public LogSeverity SystemSeverityLevel()
		{
            LogSeverity SeverityLevel = LogSeverity.normal;

            if (currentSeveritySetter == -1)
            {
                string workingDirectory = GetWorkingDirectory() + @"\";
				
                if (File.Exists(workingDirectory + "hplgdbg3.lek"))
                {
                    SeverityLevel = LogSeverity.debug3;
                }
                else if (File.Exists(workingDirectory + "hplgdbg2.lek"))
                {
                    SeverityLevel = LogSeverity.debug2;
                }
                else if (File.Exists(workingDirectory + "hplgdbg1.lek"))
                {
                    SeverityLevel = LogSeverity.debug1;
                }
                else if (File.Exists(workingDirectory + "hplgtst3.lek"))
                {
                    SeverityLevel = LogSeverity.test3;
                }
                else if (File.Exists(workingDirectory + "hplgtst2.lek"))
                {
                    SeverityLevel = LogSeverity.test2;
                }
                else if (File.Exists(workingDirectory + "hplgtst1.lek"))
                {
                    SeverityLevel = LogSeverity.test1;
                }
                else if (File.Exists(workingDirectory + "hplgnml.lek"))
                {
                    SeverityLevel = LogSeverity.normal;
                }
                else if (File.Exists(workingDirectory + "hplgntf.lek"))
                {
                    SeverityLevel = LogSeverity.notification;
                }
                else if (File.Exists(workingDirectory + "hplgwrn.lek"))
                {
                    SeverityLevel = LogSeverity.warning;
                }
                else if (File.Exists(workingDirectory + "hplgerr.lek"))
                {
                    SeverityLevel = LogSeverity.error;
                }
                else if (File.Exists(workingDirectory + "hplgcrt.lek"))
                {
                    SeverityLevel = LogSeverity.critical;
                }
            }
            else
            {
                // SetLogSeverity stores only -1 or values in the enum's range, so this cast sees
                // one of those.
                SeverityLevel = (LogSeverity)(currentSeveritySetter);
            }
			return (SeverityLevel);
		}

		/// <summary>
		/// Scales currentPercent out of fullValue into a band of width range that starts at offset:
		/// 30 of 60 with range 50 and offset 25 gives (50 / 2) + 25 = 50. Results above range +
		/// offset are capped, and fullValue 0 gives infinity, which the cap clamps to range +
		/// offset.
		/// </summary>
		public LogItem SetUpdatePercentage(double currentPercent = 0, double fullValue = 100, double range = 100, double offset= 0, object data = null, Type dataType = null)
        {

            double percent = ((currentPercent / fullValue) * 100) / (100 / range) + offset;
            if (percent > range + offset)
            {
                percent = range + offset;
            }

            // Logged as normal with local code 2, so the file line shows the percent when the
            // threshold admits normal; if the threshold is higher, this returns an empty item, yet
            // the data and the percentage event below still apply to it.
            this.globalLog = this.Normal(2, "Percentage Updated", percent);

            if (data != null)
            {
                this.globalLog.Data = data;
                if (dataType != null)
                {
                    this.globalLog.DataType = dataType;
                }
            }
            // The event receives a new LogItem built from globalLog rather than globalLog itself.
            this.eventSender.OnPercentageUpdate(new LoggerEventArgs(new LogItem(this.globalLog)));
            return (this.globalLog);
        }

        /// <summary>
        /// Reads the main file, then app1.log, app2.log and so on until the first missing number,
        /// inserting each file's text at the front, so the result runs from the highest-numbered
        /// archive down to the main file. Returns false and writes nothing when the main file is
        /// missing.
        /// </summary>
        public bool SaveOutLogFilesToSingleFile(string destinationFile)
        {
            bool filesSaved = false;
            StringBuilder outputToFile = new StringBuilder();
            int currentArchiveFile = 0;
            string currentLogFileName = this.logFileName.ToString();

            while(File.Exists(currentLogFileName))
            {
                FileStream logFile = new FileStream(currentLogFileName, FileMode.Open, FileAccess.Read);
                if (logFile != null)
                {
                    StreamReader reader = new StreamReader(logFile);
                    if (reader != null)
                    {
                        filesSaved = true;
                        outputToFile.Insert(0, reader.ReadToEnd());
                        currentArchiveFile++;
                        // Each next name is built from the main name, so C:\logs\app.log leads to
                        // C:\logs\app1.log, then C:\logs\app2.log.
                        currentLogFileName = String.Format("{0}{1}.log", RemoveLogAndExtention(this.logFileName.ToString(), ".log"), currentArchiveFile);
                    }
                    reader.Close();
                }
                logFile.Close();
            }

            if (filesSaved)
            {
                filesSaved = false;
                // FileMode.Create overwrites an existing destination.
                using (FileStream mergedLogFile = new FileStream(destinationFile, FileMode.Create, FileAccess.Write))
                {
                    if (mergedLogFile != null)
                    {
                        StreamWriter writer = new StreamWriter(mergedLogFile);
                        if (writer != null)
                        {
                            filesSaved = true;
                            writer.Write(outputToFile.ToString());
                        }
                        writer.Close();
                    }
                }
            }
            return filesSaved;
        }

        /// <summary>
        /// Parses the text with Convert.ToInt32, so non-numeric text throws FormatException, and
        /// returns the swapped code as text.
        /// </summary>
        public static string SwapComponentIDWithGroupCode(string inComingReturnCode, int groupCode)
        {
            return (SwapComponentIDWithGroupCode(Convert.ToInt32(inComingReturnCode), groupCode).ToString());
        }

        /// <summary>
        /// Replaces digits 2 and 3 of the decimal code with groupCode, written as two digits. For
        /// example, 825000042 with group 31 gives 831000042 and with group 5 gives 805000042. Codes
        /// with fewer than 3 digits throw.
        /// </summary>
        public static int SwapComponentIDWithGroupCode(int inComingReturnCode, int groupCode)
        {
            string returnCodeString = inComingReturnCode.ToString();
            string groupString = groupCode.ToString("00");
            // A group above 99 formats to three digits and lengthens the code by one: 825000042
            // with group 123 becomes 8123000042, which is over int.MaxValue, so Convert.ToInt32
            // throws OverflowException.
            return (Convert.ToInt32(returnCodeString.Remove(1,2).Insert(1, groupString)));
        }

        public int GetLogFileLimit()
        {
            return(MAX_LOGS);
        }

        public int GetLogFileSizeLimitInBytes()
        {
            return(MAX_LOG_SIZE_BYTES);
        }

        /// <summary>
        /// Maps the threshold in force, explicit or from a marker file, to its code-range digit.
        /// </summary>
        public int GetLoggedSeverity()
        {
            
            int codeRangeSeverity;

            switch((int)SystemSeverityLevel())
            {
                case (int)LogSeverity.console:
                    codeRangeSeverity = LogCodeRange.LCR_CONSOLE;
                    break;
                case (int)LogSeverity.critical:
                    codeRangeSeverity = LogCodeRange.LCR_CRITICAL;
                    break;
                case (int)LogSeverity.error:
                    codeRangeSeverity = LogCodeRange.LCR_ERROR;
                    break;
                case (int)LogSeverity.warning:
                    codeRangeSeverity = LogCodeRange.LCR_WARNING;
                    break;
                case (int)LogSeverity.notification:
                    codeRangeSeverity = LogCodeRange.LCR_NOTIFY;
                    break;
                // Test and debug sublevels collapse to one digit each, so any of them returns 3 or
                // 5.
                case (int)LogSeverity.test1:
                case (int)LogSeverity.test2:
                case (int)LogSeverity.test3:
                    codeRangeSeverity = LogCodeRange.LCR_TEST;
                    break;
                case (int)LogSeverity.debug1:
                case (int)LogSeverity.debug2:
                case (int)LogSeverity.debug3:
                    codeRangeSeverity = LogCodeRange.LCR_DEBUG;
                    break;
                case (int)LogSeverity.normal:
                default:
                    codeRangeSeverity = LogCodeRange.LCR_NORMAL;
                    break;
            }
            return (codeRangeSeverity);
        }
        /// <summary>
        /// Returns the leading digit of a 6- or 9-digit code, so 825000042 gives 8; any other
        /// length gives 999.
        /// </summary>
        public static int GetSeverityValueFromReturnCode(int returnCode)
        {
            return (Convert.ToInt32(LoggerEngine.GetSeverityValueFromReturnCodeString(returnCode.ToString())));
        }
        public static string GetSeverityValueFromReturnCodeString(string returnCode)
        {
            string gotSeverity = "999";
            if (returnCode.Length == 9 || returnCode.Length == 6)
            {
                gotSeverity = returnCode.Substring(0, 1);
            }
            return (gotSeverity);
        }

        /// <summary>
        /// Digits two and three of a 6- or 9-digit code, so 825000042 gives 25; other lengths give
        /// 999.
        /// </summary>
        public static int GetGroupdIdValueFromReturnCode(int returnCode)
        {
            return (Convert.ToInt32(LoggerEngine.GetGroupdIdStringFromReturnCodeString(returnCode.ToString())));
        }

        public static string GetGroupdIdStringFromReturnCodeString(string returnCode)
        {
            string gotGroupID = "999";
            if (returnCode.Length == 9 || returnCode.Length == 6)
            {
                gotGroupID = returnCode.Substring(1, 2);
            }
            return (gotGroupID);
        }

        /// <summary>
        /// Last six digits of a 9-digit code or last three of a 6-digit one, so 825000042 and
        /// 825042 both give 42; other lengths give -9999.
        /// </summary>
        public static int GetLocalCodeValueFromReturnCode(int returnCode)
        {
            return (Convert.ToInt32(LoggerEngine.GetLocalCodeStringFromReturnCodeString(returnCode.ToString())));
        }

        public static string GetLocalCodeStringFromReturnCodeString(string returnCode)
        {
            string gotLocalCode = "-9999";
            if (returnCode.Length == 9)
            {
                gotLocalCode = returnCode.Substring(3, 6);
            }
            else if (returnCode.Length == 6)
            {
                gotLocalCode = returnCode.Substring(3, 3);
            }

            return (gotLocalCode);
        }
        
        /// <summary>
        /// Accepts only nine-digit values, 100,000,000 up to 999,999,999. The leading digit is
        /// turned into its name and back, so 825000042 gives 8, while digit 6 and out-of-range
        /// codes end as the all-caps ERROR, which matches no constant and gives -1.
        /// </summary>
        public int GetSeverityFromReturnCode(int codeToTest)
        {
            string severity = "ERROR";
            if(codeToTest >= LogConstants.SEVERITY_RANGE && codeToTest < LogConstants.SEVERITY_RANGE * 10)
            {
                severity = GetSeverityFromReturnCode(codeToTest.ToString());
            }
            return(GetRCSeverityValueFromRCSeverityString(severity));
        }
        /// <summary>
        /// Any length other than 9 maps to 0 and so to ERROR; a first character that is not a digit
        /// throws FormatException.
        /// </summary>
        public string GetSeverityFromReturnCode(string codeToTest)
        {
            int code = 0;
            if(codeToTest.Length == 9)
            {
                code = Convert.ToInt32(codeToTest.Substring(0,1));
            }
            return(GetRCSeverityStringFromRCSeverityValue(code));
        }

        /// <summary>
        /// Maps LogSeverity values, not code digits, to display names; test and debug sublevels
        /// share one name each, and unknown values give ERROR.
        /// </summary>
        public string GetSeverityStringFromSeverity(int severityToTest)
        {
            string returnString = "ERROR";
            switch(severityToTest)
            {
                case ((int)LogSeverity.normal):
                    returnString = LogConstants.LCR_NORMAL_STRING;
                    break;
                case ((int)LogSeverity.console):
                    returnString = LogConstants.LCR_CONSOLE_STRING;
                    break;
                case ((int)LogSeverity.test1):
                case ((int)LogSeverity.test2):
                case ((int)LogSeverity.test3):
                    returnString = LogConstants.LCR_TEST_STRING;
                    break;
                case ((int)LogSeverity.notification):
                    returnString = LogConstants.LCR_NOTIFY_STRING;
                    break;
                case ((int)LogSeverity.debug1):
                case ((int)LogSeverity.debug2):
                case ((int)LogSeverity.debug3):
                    returnString = LogConstants.LCR_DEBUG_STRING;
                    break;
                case ((int)LogSeverity.warning):
                    returnString = LogConstants.LCR_WARNING_STRING;
                    break;
                case ((int)LogSeverity.error):
                    returnString = LogConstants.LCR_ERROR_STRING;
                    break;
                case ((int)LogSeverity.critical):
                    returnString = LogConstants.LCR_CRITICAL_STRING;
                    break;
                default:
                    returnString = "ERROR";
                    break;
            }
            return(returnString);
        }

        /// <summary>
        /// Applies this engine's base code and severity digit exactly as the logging methods do,
        /// without logging anything.
        /// </summary>
        public int ConvertSeverityAndRtnCodeToFullReturnCode(LogSeverity inComingSev, int inComingRtnCode)
        {
            return (PostCorrectiveCode(inComingSev, inComingRtnCode));
        }

        /// <summary>
        /// Inverse of GetRCSeverityValueFromRCSeverityString for digits 1 to 5 and 7 to 9; any
        /// other digit gives ERROR.
        /// </summary>
        public static string GetRCSeverityStringFromRCSeverityValue(int inComingCodeRangeSeverityLevel)
        {

            string outGoingCodeRangeSeverity = "ERROR";
            switch (inComingCodeRangeSeverityLevel)
            {
                case LogCodeRange.LCR_NORMAL:
                    outGoingCodeRangeSeverity = LogConstants.LCR_NORMAL_STRING;
                    break;
                case LogCodeRange.LCR_CRITICAL:
                    outGoingCodeRangeSeverity = LogConstants.LCR_CRITICAL_STRING;
                    break;
                case LogCodeRange.LCR_DEBUG:
                    outGoingCodeRangeSeverity = LogConstants.LCR_DEBUG_STRING;
                    break;
                case LogCodeRange.LCR_TEST:
                    outGoingCodeRangeSeverity = LogConstants.LCR_TEST_STRING;
                    break;
                case LogCodeRange.LCR_ERROR:
                    outGoingCodeRangeSeverity = LogConstants.LCR_ERROR_STRING;
                    break;
                case LogCodeRange.LCR_NOTIFY:
                    outGoingCodeRangeSeverity = LogConstants.LCR_NOTIFY_STRING;
                    break;
                case LogCodeRange.LCR_WARNING:
                    outGoingCodeRangeSeverity = LogConstants.LCR_WARNING_STRING;
                    break;
                case LogCodeRange.LCR_CONSOLE:
                    outGoingCodeRangeSeverity = LogConstants.LCR_CONSOLE_STRING;
                    break;

                default:
                    outGoingCodeRangeSeverity = "ERROR";
                    break;
            }
            
            return (outGoingCodeRangeSeverity);
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so Error gives 8 but ERROR or error give -1.
        /// </summary>
        public static int GetRCSeverityValueFromRCSeverityString(string inComingCodeRangeSeverityString)
        {
            int outGoingCodeRangeSeverity = -1;
            
           
            switch (inComingCodeRangeSeverityString)
            {
                case LogConstants.LCR_NORMAL_STRING:
                    outGoingCodeRangeSeverity = LogCodeRange.LCR_NORMAL;
                    break;
                case LogConstants.LCR_CRITICAL_STRING:
                    outGoingCodeRangeSeverity = LogCodeRange.LCR_CRITICAL;
                    break;
                case LogConstants.LCR_DEBUG_STRING:
                    outGoingCodeRangeSeverity = LogCodeRange.LCR_DEBUG;
                    break;
                case LogConstants.LCR_TEST_STRING:
                    outGoingCodeRangeSeverity = LogCodeRange.LCR_TEST;
                    break;
                case LogConstants.LCR_ERROR_STRING:
                    outGoingCodeRangeSeverity = LogCodeRange.LCR_ERROR;
                    break;
                case LogConstants.LCR_NOTIFY_STRING:
                    outGoingCodeRangeSeverity = LogCodeRange.LCR_NOTIFY;
                    break;
                case LogConstants.LCR_WARNING_STRING:
                    outGoingCodeRangeSeverity = LogCodeRange.LCR_WARNING;
                    break;
                case LogConstants.LCR_CONSOLE_STRING:
                    outGoingCodeRangeSeverity = LogCodeRange.LCR_CONSOLE;
                    break;

                default:
                    outGoingCodeRangeSeverity = -1;
                    break;
            }
            
            return (outGoingCodeRangeSeverity);
        }
    }
}
