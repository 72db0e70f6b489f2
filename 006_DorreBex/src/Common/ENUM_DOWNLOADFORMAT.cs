namespace DorreBex.Common {
    /// <summary>
    /// This is not a flags enum: ORIGINAL | AVI equals AVI, not BOTH.
    /// </summary>
    public enum ENUM_DOWNLOADFORMAT {
        ORIGINAL = 0,
        AVI = 1,
        BOTH = 2
    }
}
