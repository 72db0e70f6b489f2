/*
 * Holds the settings for one blinking alert: an on/off flag, its timer, the period, start time and
 * message.
 */
using System.Windows.Forms;

namespace ZalvaTor
{
    public class BlinkingArgs
    {
        public bool BlinkingFlag
        {
            get;
            set;
        }
        public Timer BlinkingTimer { get; set; }
        public int BlinkingPeriod { get; set; }
        public int BlinkingStartedTime { get; set; }
        public string AlertMessage { get; set; }
    }
}
