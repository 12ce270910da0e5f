/*
 * Wraps one LogItem so the engine's event calls can hand handlers the entry through the read-only
 * ResultItem.
 */
using System;


namespace IXVEVO.Vision.Utils.Logging
{
    public class LoggerEventArgs : EventArgs
    {
        private LogItem resultItem;

        public LoggerEventArgs(LogItem inComingResultItem)
        {
            resultItem = inComingResultItem;
        }

        public LogItem ResultItem
        {
            get
            {
                return resultItem;
            }
        }
    }
}
