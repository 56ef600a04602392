// Stand-in for Android.Content.PM enums (Mono.Android) that activity attributes name.
using System;

namespace Android.Content.PM
{
    /// <summary>
    /// Fewer members than Mono.Android's ConfigChanges, which also has Mcc.
    /// </summary>
    [Flags]
    public enum ConfigChanges
    {
        Locale = 0x4,
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Orientation = 0x80,
        ScreenLayout = 0x100,
        UiMode = 0x200,
        ScreenSize = 0x400,
        SmallestScreenSize = 0x800
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }
}
