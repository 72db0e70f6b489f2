/*
 * Data holder for a timeline title, with display text, tooltip text and a caller-owned tag.
 */
using System;

namespace TelveTia
{
    public class TimelineTitle
    {
        public object Tag { get; set; }
        public String Text { get; set; }
        public String ToolTipText { get; set; }

        /// <summary>
        /// Every argument is optional, and text defaults to empty rather than null.
        /// </summary>
        public TimelineTitle(String text = "", object tag = null, String tooltiptext = "")
        {
            Text = text; Tag = tag;
            ToolTipText = tooltiptext;
        }
    }
}
