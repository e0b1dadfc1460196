namespace BELVANIA
{
    public delegate void CheckADS();//读取广告播放
    public enum LoginScreenMode
    {
        Login,
        Checkin,
        ScreenSaver
    }
    /// <summary>
    /// Members number 0 to 6 by position, so reordering changes them.
    /// </summary>
    public enum InformationType // Don't Change order
    {
        Information,
        Confirm ,
        Confirm2,
        Error,
        Warn,
        WarnAndConfirm,
        SaveAndExit
    }
}
