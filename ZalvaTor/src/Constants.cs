/*
 * Holds compile-time string keys in three groups: control keys, overlay icon keys and overlay
 * status keys. Many control keys come in pairs where the second value adds the suffix _s, and each
 * overlay icon key has a partner with the suffix _d. Because these are const, their values are
 * copied into any calling assembly when it compiles, so changing a value means rebuilding those
 * assemblies.
 */
namespace ZalvaTor
{
    public static class Constants
    {
        //normal key
        public const string constPlayKey = "play";
        public const string constPauseKey = "pause";
        public const string constSnapshotKey = "snapshot";
        public const string constMagnifierKey = "magnifier";
        /// <summary>
        /// Pairs with constMagnifierKey by adding _s to its text, and the other SetKey fields below
        /// follow the same pattern.
        /// </summary>
        public const string constMagnifierSetKey = "magnifier_s";
        public const string constDigitalZoomKey = "digitalzoom";
        public const string constDigitalZoomSetKey = "digitalzoom_s";
        public const string constQualityKey = "quality";
        public const string constQualitySetKey = "quality_s";
        public const string constSpeakKey = "talk";
        public const string constSpeakSetKey = "talk_s";
        public const string constListenKey = "listen";
        public const string constListenSetKey = "listen_s";
        public const string constPtzKey = "ptzmode";
        public const string constPtzSetKey = "ptzmode_s";
        /// <summary>
        /// The value here is clear, not close, so match on the value and not on the field name.
        /// </summary>
        public const string constCloseKey = "clear";
        public const string constEnhancedDisplayKey = "edisplay";
        public const string constEnhancedDisplaySetKey = "edisplay_s";
        public const string constPlaybackModeKey = "iplayback";
        public const string constLiveModeKey = "live";

        //overlay icon key
        public const string constPlayOverlayKey = "ol_play";
        /// <summary>
        /// Down variant of the play overlay key, made by adding _d, and the other DownKey fields
        /// follow this pattern.
        /// </summary>
        public const string constPlayOverlayDownKey = "ol_play_d";
        public const string constPauseOverlayKey = "ol_pause";
        public const string constPauseOverlayDownKey = "ol_pause_d";
        public const string constNextOverlayKey = "ol_next";
        public const string constNextOverlayDownKey = "ol_next_d";
        public const string constPrevOverlayKey = "ol_prev";
        public const string constPrevOverlayDownKey = "ol_prev_d";

        //overlay icon status
        public const string constNoneStatusKey = "status_none";
        public const string constMotionStatusKey = "status_motion";
        public const string constRecordStatusKey = "status_record";
        public const string constAllStatusKey = "status_all";
    }
}
