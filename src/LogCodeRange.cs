/*
 * Defines the numeric layout of return codes: a severity digit times 100,000,000, then a component
 * number times 1,000,000, then a local code below 1,000,000. LogCodeRange holds the severity
 * digits, which skip 0 and 6, and LogConstants holds the multipliers and the display names that
 * LoggerEngine maps those digits to and from.
 */
using System;

namespace IXVEVO.Vision.Utils.Logging
{
    public class LogCodeRange
    {
        public const int LCR_MULTIPLIER = 100000000;
        public const int LCR_CONSOLE = 1;
        public const int LCR_NORMAL = 2;
        public const int LCR_TEST = 3;
        public const int LCR_NOTIFY = 4;
        public const int LCR_DEBUG = 5;
        public const int LCR_WARNING = 7;
        public const int LCR_ERROR = 8;
        public const int LCR_CRITICAL = 9;
    }

	public class LogConstants
	{
		public const int LCR_MULTIPLIER = 100000000;
		public const int LCR_MULTIPLIER_POSITION = 9;

		public const int COMPONENT_MULTIPLIER = 100;
		public const int COMPONENT_MULTIPLIER_POSITION = 7; // place holder - not currently used

		/// <summary>
		/// 100 × 10000 = 1,000,000, so component 25 adds 25,000,000 and fills the second and third
		/// of nine digits.
		/// </summary>
		public static int COMPONENT_RANGE
        {
            get
            {
                return COMPONENT_MULTIPLIER * 10000;
            }
        }
		public static int SEVERITY_RANGE
        {
            get
            {
                return LCR_MULTIPLIER;
            }
        }
		public const string LCR_CONSOLE_STRING = "Console";
		public const string LCR_NORMAL_STRING = "Normal";
		public const string LCR_TEST_STRING = "Test";
		public const string LCR_NOTIFY_STRING = "Notify";
		public const string LCR_DEBUG_STRING = "Debug";
		public const string LCR_WARNING_STRING = "Warning";
		public const string LCR_ERROR_STRING = "Error";
		public const string LCR_CRITICAL_STRING = "Critical";
	}
}
