namespace DorreBex.Common {
    /// <summary>
    /// This is not a flags enum: ORIGINAL | AVI equals AVI, not BOTH.
    /// </summary>
    public enum ENUM_DOWNLOADFORMAT {
        ORIGINAL = 0,
        AVI = 1,
        BOTH = 2
    }

    /// <summary>
    /// States of the device library's download callback: one file done, the file count, an error.
    /// </summary>
    public enum ENUM_DSDKDOWNLOADSTATE {
        DSDKDOWNLOADSTATE_DOWNLOADING = 1,
        DSDKDOWNLOADSTATE_GET_FILECOUNT = 90,
        DSDKDOWNLOADSTATE_ERROR = 92
    }
}
