/*
 * Holds compile-time values: a limit of 16, one folder string, and short lowercase string keys.
 * Most keys come in pairs whose second member adds "_s", while the "ol_" overlay keys and the plus
 * and minus keys pair with a "_d" variant. Because every member is const, each value is inlined at
 * every place that reads it.
 */
namespace TorroDex
{
    internal static class Constants
    {
        /// <summary>
        /// A fixed count of 16; being const, any code compiled against it keeps the old number
        /// until it is rebuilt.
        /// </summary>
        public const int MAX_SEARCHCHANNEL = 16;

        /// <summary>
        /// In a regular escaped literal each double backslash becomes one, so the value is \search\
        /// with a separator at both ends.
        /// </summary>
        public const string strImageFolder		= "\\search\\";
        public const string strLogoKey			= @"logo";
        public const string strRSearchKey		= @"rsearch";
        /// <summary>
        /// The "_s" key is the base key's value with "_s" appended, and code that switches between
        /// the two must keep that suffix in step.
        /// </summary>
        public const string strRSearchSetKey	= @"rsearch_s";
        public const string strTSearchKey		= @"tsearch";
        public const string strTSearchSetKey	= @"tsearch_s";
        public const string strRatioKey			= @"bigratio";
        public const string strRatioSetKey		= @"bigratio_s";
        public const string strFullscreenKey	= @"fullscreen";
        public const string strFullscreenSetKey	= @"fullscreen_s";
        public const string strLiveviewKey		= @"liveview";
        public const string strStartKey			= @"start";
        public const string strStopKey			= @"stop";
        public const string strAsyncModeKey		= @"asyncmode";
        public const string strSyncModeKey		= @"syncmode";
        public const string strPlayKey			= @"play";
        public const string strPauseKey			= @"pause";
        public const string strPrevKey			= @"prev";
        public const string strFastKey			= @"fast";
        public const string strNextKey			= @"next";
        public const string strSlowKey			= @"slow";
        public const string strNormalKey		= @"normal";
        /// <summary>
        /// The value is "backup", not "download", so anything matched by value must use "backup".
        /// </summary>
        public const string strDownloadKey		= @"backup";
        public const string strDownloadSetKey	= @"backup_s";
        public const string strSnapshotKey		= @"snapshot";
        public const string strMagnifierKey     = @"magnifier";
        public const string strMagnifierSetKey  = @"magnifier_s";
        public const string strDigitalZoomKey   = @"digitalzoom";
        public const string strDigitalZoomSetKey= @"digitalzoom_s";
        public const string strEnhancedDisplayKey   = @"edisplay";
        public const string strEnhancedDisplaySetKey= @"edisplay_s";
        /// <summary>
        /// This pair lacks the Key suffix in its names but follows the same "_s" pattern as the
        /// others.
        /// </summary>
        public const string strListen           = @"listen";
        public const string strListenSet        = @"listen_s";

        /// <summary>
        /// Each overlay key has a twin ending in "_d", and the same suffix is used by the minus and
        /// plus keys below.
        /// </summary>
        public const string strPlayOverlayKey   = @"ol_play";
        public const string strPlayOverlayDownKey = @"ol_play_d";
        public const string strPauseOverlayKey  = @"ol_pause";
        public const string strPauseOverlayDownKey  = @"ol_pause_d";
        public const string strNextOverlayKey   = @"ol_next";
        public const string strNextOverlayDownKey   = @"ol_next_d";
        public const string strPrevOverlayKey   = @"ol_prev";
        public const string strPrevOverlayDownKey   = @"ol_prev_d";
        public const string strMinusKey         = @"minus";
        public const string strMinusDownKey     = @"minus_d";
        public const string strPlusKey          = @"plus";
        public const string strPlusDownKey      = @"plus_d";
    }
}
