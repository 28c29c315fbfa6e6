// DorbeVan.cs: a plain stand-in of the DorbeVan ad service, not the service itself. It shows no ad and
// reaches no server: it prints which ad the game asks for.
using System;

public static class DorbeVan
{
    public enum TeldetixAdPostion
    {
        TopRight
    }

    public static void ShowAddBanner(TeldetixAdPostion position)
    {
        Console.WriteLine("ad banner " + position);
    }

    public static void ShowInterstitial()
    {
        Console.WriteLine("ad interstitial");
    }

    public static void ShowUnityAd()
    {
        Console.WriteLine("ad video");
    }
}
