// Stand-in for the AdMob ad plugin (not the plugin's code): no network and nothing drawn. A load
// makes an ad ready and reports onAdLoaded; a show reports onAdOpened and uses the ad up, and a
// rewarded video is watched to its end and reports onRewarded; banners are kept by name until removed.
using System.Collections.Generic;

namespace admob
{
    public delegate void AdmobEventHandler(string eventName, string msg);

    public class Admob
    {
        static Admob instance;
        bool interstitialReady, rewardedReady;
        readonly Dictionary<string, bool> shown = new Dictionary<string, bool>();

        public AdmobEventHandler bannerEventHandler, interstitialEventHandler, rewardedVideoEventHandler, nativeBannerEventHandler;
        public string appId, interstitialId;

        public static Admob Instance() => instance ??= new Admob();

        internal static void Reset() => instance = null;

        /// <summary>For the host: the banners and native banners shown, by name.</summary>
        public IReadOnlyCollection<string> banners => shown.Keys;

        public void initSDK(string appId) => this.appId = appId;

        public void initAdmob(string bannerId, string interstitialId) => this.interstitialId = interstitialId;

        public bool isInterstitialReady() => interstitialReady;

        public void loadInterstitial()
        {
            interstitialReady = true;
            interstitialEventHandler?.Invoke(AdmobEvent.onAdLoaded, "");
        }

        public void showInterstitial()
        {
            if (!interstitialReady)
                return;
            interstitialReady = false;
            interstitialEventHandler?.Invoke(AdmobEvent.onAdOpened, "");
        }

        public bool isRewardedVideoReady() => rewardedReady;

        public void loadRewardedVideo(string videoId)
        {
            rewardedReady = true;
            rewardedVideoEventHandler?.Invoke(AdmobEvent.onAdLoaded, videoId);
        }

        public void showRewardedVideo()
        {
            if (!rewardedReady)
                return;
            rewardedReady = false;
            rewardedVideoEventHandler?.Invoke(AdmobEvent.onAdOpened, "");
            rewardedVideoEventHandler?.Invoke(AdmobEvent.onRewarded, "");
        }

        public void showBannerRelative(AdSize size, int position, int marginY, string instanceName) => Show(instanceName, false);

        public void showBannerAbsolute(AdSize size, int x, int y, string instanceName) => Show(instanceName, false);

        public void showNativeBannerRelative(AdSize size, int position, int marginY, string unitId, string instanceName) => Show(instanceName, true);

        public void showNativeBannerAbsolute(AdSize size, int x, int y, string unitId, string instanceName) => Show(instanceName, true);

        public void removeBanner(string instanceName) => Remove(instanceName, false);

        public void removeNativeBanner(string instanceName) => Remove(instanceName, true);

        public void removeAllBanner() => shown.Clear();

        void Show(string name, bool native)
        {
            shown[name] = native;
            (native ? nativeBannerEventHandler : bannerEventHandler)?.Invoke(AdmobEvent.onAdLoaded, name);
        }

        void Remove(string name, bool native)
        {
            if (shown.TryGetValue(name, out var n) && n == native)
                shown.Remove(name);
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50), SmartBanner = new AdSize(-1, -2);

        public AdSize(int width, int height) { }
    }

    public static class AdPosition
    {
        public const int BOTTOM_CENTER = 2;
    }

    public static class AdmobEvent
    {
        public const string onAdLoaded = "onAdLoaded", onAdOpened = "onAdOpened", onRewarded = "onRewarded";
    }
}
