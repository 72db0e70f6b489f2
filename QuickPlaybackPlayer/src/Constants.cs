/*
 * Shared constants: two folder-name fragments that begin and end with a backslash, and an array of
 * image key names.
 */
using System;

namespace QuickPlaybackPlayer
{
    static class Constants
    {
        public const String strSnapshotFolder = "\\snapshot\\";
        public const String strAviFolder = "\\avi\\";
        /// <summary>
        /// Keys come in seven groups of three: a base name followed by its _d and _h variants.
        /// </summary>
        public static String[] strImageKeys = new String[]{
            "play", "play_d", "play_h",
            "pause", "pause_d", "pause_h",
            "prev", "prev_d", "prev_h",
            "next", "next_d", "next_h",
            "snap", "snap_d", "snap_h",
            "avi", "avi_d", "avi_h",
            "close", "close_d", "close_h"
        };
    }
}
