/*
 * Supplies the Android native view for AdControlView as a Google Mobile Ads banner. When the
 * element changes and no native control exists yet, it builds one AdView with a banner size, unit
 * id and wrap-content layout, starts an ad request, and hands the view to Xamarin.Forms as the
 * native control.
 */
using System;
using Android.Gms.Ads;
using Android.Widget;
using BrivaNix.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(AdControlView), typeof(BrivaNix.Droid.Helpers.AdViewRenderer))]
namespace BrivaNix.Droid.Helpers
{
    public class AdViewRenderer : ViewRenderer<AdControlView, AdView>
    {
        private string adUnitId = String.Empty;
        private AdView adView = null;
        private AdSize adSize = AdSize.Banner;
        
        private AdView CreateNativeAdControl()
        {
            // Returns the cached view, so repeated calls reuse one AdView and do not send a second
            // ad request.
            if (this.adView != null)
                return this.adView;

            this.adUnitId = "ca-app-pub-0000000000000000/0000000000";

            this.adView = new AdView(Forms.Context);
            this.adView.AdSize = this.adSize;
            this.adView.AdUnitId = this.adUnitId;

            var adParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);

            this.adView.LayoutParameters = adParams;
            this.adView.LoadAd(new AdRequest.Builder().Build());

            return this.adView;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<AdControlView> e)
        {
            base.OnElementChanged(e);

            // Control stays null until SetNativeControl runs, so later element changes keep the
            // existing banner.
            if (this.Control == null)
            {
                CreateNativeAdControl();
                SetNativeControl(adView);
            }
        }

    }
}
