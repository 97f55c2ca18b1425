// Stand-in for the channel SDKs (UC, 360, DuoKu, DJ, Gfan, WanDouJia, CK) and the Android package
// installer that the game's PluginMgr reaches on the phone. Nobody signs in here and nothing is paid.
using System.IO;

public static class ChannelSdk
{
    /// <summary>The channel the SDK was started for; -1 when not started.</summary>
    public static int Channel = -1;

    /// <summary>The signed-in user: nobody (null), unless a test sets one.</summary>
    public static string SignedInUser = null;

    /// <summary>The last package handed to the installer.</summary>
    public static string InstalledPackage = null;

    public static void Init(int channel)
    {
        Channel = channel;
        SignedInUser = null;
    }

    public static void Logout(int channel)
    {
        if (channel == Channel)
        {
            SignedInUser = null;
        }
    }

    public static void Exit(int channel)
    {
        if (channel == Channel)
        {
            SignedInUser = null;
            Channel = -1;
        }
    }

    /// <summary>Hands a downloaded package to the installer; false when the file is not there.</summary>
    public static bool Install(string packagePath)
    {
        if (!File.Exists(packagePath))
        {
            return false;
        }
        InstalledPackage = packagePath;
        return true;
    }

    /// <summary>The last call handed to a channel's SDK ("1:Login", "7:UsernameLogin name": channel, call, argument); its answer
    /// would come back to the game as a UnitySendMessage callback, and here nobody answers.</summary>
    public static string LastRequest = null;

    public static void Request(int channel, string call, string arg = null)
    {
        LastRequest = channel + ":" + call + (arg == null ? "" : " " + arg);
    }
}
