/*
 * After an interstitial is closed, this listener requests a new ad into the same InterstitialAd,
 * so a later Show call finds it loaded.
 */
using Android.Gms.Ads;

namespace BrivaNix.Droid.Helpers
{
    public class InterstitialAdListener : AdListener
    {
        private readonly InterstitialAd _ad;

        public InterstitialAdListener(InterstitialAd ad)
        {
            _ad = ad;
        }

        public override void OnAdLoaded()
        {
            base.OnAdLoaded();

        }

        public override void OnAdClosed()
        {
            var adRequestBuilder = new AdRequest.Builder();
            _ad.LoadAd(adRequestBuilder.Build());

        }
    }
}
