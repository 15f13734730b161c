// Stand-ins for the two ad plug-ins: Unity Ads (UnityEngine.Advertisements: a blank rewarded ad that is
// ready and finishes at once; a test may make it unready) and the interstitial plug-in (EasyGoogleMobileAds:
// one prepared blank interstitial that opens at once when shown). No ad network is reached.
using System;
using UnityEngine.Events;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>Whether the blank ad is ready; only a test sets it false.</summary>
        public static bool listo = true;

        public static bool IsReady() => listo;

        public static void Show(ShowOptions opciones) => opciones.resultCallback?.Invoke(ShowResult.Finished);
    }
}

public static class EasyGoogleMobileAds
{
    internal static InterstitialManager gestor = new InterstitialManager();

    public static InterstitialManager GetInterstitialManager() => gestor;
}

public class InterstitialManager
{
    Interstitial preparado;

    public void SetTestDevices(bool activar, string[] dispositivos)
    {
    }

    public void PrepareInterstitial(string unidad) => preparado = new Interstitial();

    public void ShowInterstitial() => preparado?.OnAdOpened?.Invoke();

    public Interstitial GetInterstitial() => preparado;
}

public class Interstitial
{
    public UnityAction OnAdOpened;
}
