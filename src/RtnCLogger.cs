/*
 * Component base code 25 × 1,000,000 = 25,000,000, filling digits two and three.
 */
namespace IXVEVO.Vision.Utils.Logging
{
    public static class RtnCLogger
    {
        public static int Code {
            get { return 25 * LogConstants.COMPONENT_RANGE; }
        }

    }
}
