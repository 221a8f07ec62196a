// Stand-in for the Heyzap ad network's SDK: no ads are fetched or shown; each call prints what
// it would show. A fetched ad is available until it is shown, and a shown reward video reports
// that it was watched to the end.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        /// <summary>
        /// Each start of the SDK begins with nothing fetched.
        /// </summary>
        public static void Start(string publisherId, int options)
        {
            HZVideoAd.available = HZIncentivizedAd.available = false;
            Console.WriteLine("ads: started");
        }
    }

    public class HZBannerShowOptions
    {
        public string Position;
    }

    public static class HZBannerAd
    {
        public static void ShowWithOptions(HZBannerShowOptions options)
        {
            Console.WriteLine("ads: banner shown at the " + options.Position);
        }

        public static void Hide()
        {
            Console.WriteLine("ads: banner hidden");
        }

        public static void Destroy()
        {
            Console.WriteLine("ads: banner destroyed");
        }
    }

    public static class HZInterstitialAd
    {
        public static void Show()
        {
            Console.WriteLine("ads: interstitial shown");
        }
    }

    public static class HZVideoAd
    {
        internal static bool available;

        public static void Fetch()
        {
            available = true;
            Console.WriteLine("ads: video fetched");
        }

        public static bool IsAvailable()
        {
            return available;
        }

        public static void Show()
        {
            available = false;
            Console.WriteLine("ads: video shown");
        }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string state, string tag);

        internal static bool available;
        static AdDisplayListener listener;

        public static void SetDisplayListener(AdDisplayListener displayListener)
        {
            listener = displayListener;
        }

        public static void Fetch()
        {
            available = true;
            Console.WriteLine("ads: reward video fetched");
        }

        public static bool IsAvailable()
        {
            return available;
        }

        public static void Show()
        {
            available = false;
            Console.WriteLine("ads: reward video shown");
            if (listener != null) listener("incentivized_result_complete", null);
        }
    }
}
