// Stand-in for Google's mobile ads SDK (Android.Gms.Ads). An ad service is not rebuilt here: there
// is no network and there are no real ads. It only lets the app's code run and prints what it was
// asked to do; an interstitial finishes loading on the main looper after LoadAd returns, and a
// shown one closes at once.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Gms.Ads
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("BANNER 320x50");

        readonly string name;

        AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class AdListener
    {
        public virtual void OnAdLoaded()
        {
        }

        public virtual void OnAdClosed()
        {
        }
    }

    public class AdView : ViewGroup
    {
        int requests;

        public AdView(Context context) : base(context)
        {
        }

        public AdSize AdSize { get; set; }

        public string AdUnitId { get; set; }

        public void LoadAd(AdRequest request)
        {
            requests++;
        }

        public override string ToString()
        {
            return $"AdView {AdSize} {AdUnitId}, ad requests: {requests}";
        }
    }

    public class InterstitialAd
    {
        readonly Handler handler = new Handler(Looper.MainLooper);

        public InterstitialAd(Context context)
        {
        }

        public string AdUnitId { get; set; }

        public AdListener AdListener { get; set; }

        public bool IsLoaded { get; private set; }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine($"InterstitialAd {AdUnitId}: loading");
            handler.Post(() =>
            {
                IsLoaded = true;
                Console.WriteLine($"InterstitialAd {AdUnitId}: loaded");
                AdListener?.OnAdLoaded();
            });
        }

        public void Show()
        {
            IsLoaded = false;
            Console.WriteLine($"InterstitialAd {AdUnitId}: shown");
            handler.Post(() =>
            {
                Console.WriteLine($"InterstitialAd {AdUnitId}: closed");
                AdListener?.OnAdClosed();
            });
        }
    }
}
