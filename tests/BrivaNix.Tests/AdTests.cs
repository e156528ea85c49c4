/*
 * Checks the ad wiring through the running app. The interstitial starts loading when the category
 * page first appears. After a finished round it is shown, closed and loaded again, and the banner
 * is drawn as an AdView with a single ad request.
 */
using BrivaNix.Droid;
using Xunit;

namespace BrivaNix.Tests
{
    public class AdTests
    {
        const string Unit = "ca-app-pub-0000000000000000/0000000000";

        [Fact]
        public void Interstitial_FirstAppearanceLoads_TheNextShowsAndLoadsAnother()
        {
            MainActivity app = null;
            string[] first = Play.Printed(() => app = Play.Categories(), "InterstitialAd");
            Assert.Equal(new[] { $"InterstitialAd {Unit}: loading", $"InterstitialAd {Unit}: loaded" }, first);

            // Choosing a category, letting the 10000 ms countdown run out and answering Neu
            // returns to the category page, and the printed lines show the ad shown, closed and
            // reloaded in that order.
            string[] second = Play.Printed(() =>
            {
                app.Type(Play.Offers(app)[0]);
                app.Step(10000);
                app.Type("Neu");
            }, "InterstitialAd");

            Assert.Equal(new[]
            {
                $"InterstitialAd {Unit}: shown",
                $"InterstitialAd {Unit}: closed",
                $"InterstitialAd {Unit}: loading",
                $"InterstitialAd {Unit}: loaded",
            }, second);
        }

        [Fact]
        public void Banner_IsDrawnByAdViewRendererAsALoadedAdView()
        {
            MainActivity app = Play.Categories();
            string banner = $"AdViewRenderer: AdView BANNER 320x50 {Unit}, ad requests: 1";

            Assert.Equal(banner, Play.Line(app, "AdViewRenderer"));
            // Reading the screen a second time still reports one request, so reading does not
            // request another ad.
            Assert.Equal(banner, Play.Line(app, "AdViewRenderer"));
        }
    }
}
