/*
 * Shows a full-screen interstitial ad. The first call builds the ad, attaches a reloading listener
 * and starts loading; because loading finishes later, that call shows the ad only if it is already
 * loaded, and later calls show it once ready.
 */
using Android.Content;
using Android.Gms.Ads;
using BrivaNix.Controls;
using Xamarin.Forms;

[assembly: Dependency(typeof(BrivaNix.Droid.Helpers.AdmobInterstitial))]
namespace BrivaNix.Droid.Helpers
{
    public class AdmobInterstitial : IAdmobInterstitial
    {
        private InterstitialAd _ad;

        public void Show(string adUnit)
        {
            // Only the first call's adUnit is used; later values are ignored because the ad is
            // kept.
            if (_ad == null)
            {
                var context = global::Android.App.Application.Context;

                _ad = new InterstitialAd(context)
                {
                    AdUnitId = adUnit
                };

                var listener = new InterstitialAdListener(_ad);
               _ad.AdListener = listener;

                var adRequestBuilder = new AdRequest.Builder();
                _ad.LoadAd(adRequestBuilder.Build());
            }

            if (_ad.IsLoaded)
                _ad.Show();
        }
    }
}
