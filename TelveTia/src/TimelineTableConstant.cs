/*
 * Holds the hh:mm:ss format string used for timeline time tooltips.
 */
namespace TelveTia
{
    public class TimelineTableConstant
    {
        public const string constTimeToolTipTemplate = "{0:00}:{1:00}:{2:00}";

        public TimelineTableConstant()
        {
        }
    }
}
