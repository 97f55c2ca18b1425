// Stand-in for the channel SDKs (UC, 360, DuoKu, DJ, Gfan, WanDouJia, CK) and the Android package
// installer that the game's PluginMgr reaches on the phone. Nobody signs in here and nothing is paid.
using System.Collections.Generic;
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
        Payments.Clear();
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

    /// <summary>A payment asked of the started channel's SDK: the SDK call and what the game passed.</summary>
    public class PayRequest
    {
        public int Channel;
        public string Call;
        public string[] Args;
    }

    /// <summary>The payments asked since the channel was started.</summary>
    public static readonly List<PayRequest> Payments = new List<PayRequest>();

    /// <summary>Hands a payment to the started channel's SDK (nothing when none is started); never paid here.</summary>
    public static bool Pay(string call, params string[] args)
    {
        if (Channel < 0)
        {
            return false;
        }
        Payments.Add(new PayRequest { Channel = Channel, Call = call, Args = args });
        return false;
    }

    /// <summary>The last call handed to a channel's SDK ("1:Login", "7:UsernameLogin name password": channel, call, arguments); its answer
    /// would come back to the game as a UnitySendMessage callback, and here nobody answers.</summary>
    public static string LastRequest = null;

    public static void Request(int channel, string call, params string[] args)
    {
        LastRequest = channel + ":" + call + (args.Length == 0 ? "" : " " + string.Join(" ", args));
    }
}
