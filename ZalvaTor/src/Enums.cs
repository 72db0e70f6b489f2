/*
 * Declares a status enum covering idle, waiting, running, failure and stream-loss states, plus a
 * play mode enum of NONE, LIVE, PLAYBACK and INSTANTPLAYBACK.
 */
namespace ZalvaTor
{
    public enum ENUM_WAITINGSTATUS
    {
        /// <summary>
        /// NONE is 0 and later members count up by position, so inserting a member renumbers every
        /// member after it.
        /// </summary>
        NONE,
        IDLE,
        WAITING,
        RUNNING,
        WAITINGTIMEOUT,
        ERRORTIMEOUT,
        FAIL,
        PREVIEWSTOP,
        WAITINGPREVIEW,
        VIDEOLOSS,
        IPCOFFLINE,
        DISCONNECTED,
        WAITINGPLAYBACK,
        NODATA,
        DECODEFAIL,
        WATINGPLAYBACKINFORMATION,
        WAITINGSEEK,
        FAILTOGETPLAYBACKINFORMATION,
        FAILTOCONNECT,
        WAITINGCONNECT,
        WAITINGIFRAME,
        FAILUNAVAILABLE,
        OUTOFMEMORY

    }

    public enum ENUM_PLAYMODE
    {
        NONE,
        LIVE,
        PLAYBACK,
        INSTANTPLAYBACK
    }
}
