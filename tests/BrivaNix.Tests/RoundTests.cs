/*
 * Plays a round through its letter buttons, OK, the 10000 ms countdown and the time-up alert, and
 * checks button states, the progress bar and the MediaPlayer lines printed for each sound. A
 * tapped letter turns white and disabled. No other letter can be taken until OK starts a new
 * countdown.
 */
using BrivaNix.Droid;
using Xunit;

namespace BrivaNix.Tests
{
    public class RoundTests
    {
        const string White = "#FFFFFFFF";

        [Fact]
        public void LetterTap_TakesOneLetterPerCountdown_AndOkRearms()
        {
            MainActivity app = Play.Round();

            Assert.True(app.Type("A"));
            Assert.Equal($"Button \"A\" {White} (disabled)", Play.Line(app, "Button \"A\""));
            app.Type("B");
            // B stays coloured because only one letter counts per countdown.
            Assert.DoesNotContain(White, Play.Line(app, "Button \"B\""));

            // 4000 ms of the 10000 ms countdown leaves 6000 ms, which the bar shows as 60%.
            app.Step(4000);
            Assert.Equal("ProgressBar 60%", Play.Line(app, "ProgressBar"));
            app.Type("OK");
            Assert.Equal("ProgressBar 100%", Play.Line(app, "ProgressBar"));
            app.Type("B");
            Assert.Equal($"Button \"B\" {White} (disabled)", Play.Line(app, "Button \"B\""));
        }

        [Fact]
        public void TimeUp_AsksToRepeatOrChooseANewCategory()
        {
            MainActivity app = Play.Round();
            app.Type("A");

            app.Step(10000);
            Assert.Equal("Alert \"Zeit ist rum!\": Kategorie wiederholen oder neue wählen [Neu] [Wiederholen]", Play.Line(app, "Alert"));
            Assert.True(app.Type("Wiederholen"));
            Assert.DoesNotContain("Alert", app.Screen());
            // Repeating the category frees A again, so it goes back to a coloured, enabled button.
            Assert.Matches("^Button \"A\" #\\w+$", Play.Line(app, "Button \"A\""));
            Assert.DoesNotContain(White, Play.Line(app, "Button \"A\""));

            app.Type("OK");
            app.Step(10000);
            Assert.True(app.Type("Neu"));
            Assert.StartsWith("--- CategoryPage ---", app.Screen());
            // After Neu the chosen category is gone, so the first two left in the pool are
            // offered.
            Assert.Equal(App.categoriesList.GetRange(0, 2), Play.Offers(app));
        }

        [Fact]
        public void LeavingTheRound_StopsTheTicking_AndItsCountdownEndsWithoutTheAlert()
        {
            MainActivity app = Play.Round();

            string[] sounds = Play.Printed(() =>
            {
                app.Type("BACK");
                app.Step(10000);
            }, "MediaPlayer");

            Assert.StartsWith("--- CategoryPage ---", app.Screen());
            Assert.DoesNotContain("Alert", app.Screen());
            // Leaving the round stops the ticking once. The countdown still running later ends
            // without the ding or the alert.
            Assert.Equal(new[] { "MediaPlayer: stop clockticking.wav" }, sounds);
        }

        [Fact]
        public void Sounds_PlayFromTheAssetsAtEachStepOfARound()
        {
            string[] sounds = Play.Printed(() =>
            {
                MainActivity app = Play.Round();
                app.Type("A");
                app.Type("OK");
                app.Step(10000);
            }, "MediaPlayer");

            // Round start plays the beeps and starts the ticking, and a letter pops. OK replays
            // the beeps and restarts the ticking, and time-up stops it and dings.
            Assert.Equal(new[]
            {
                "MediaPlayer: start three_beeps.wav",
                "MediaPlayer: start clockticking.wav (looping)",
                "MediaPlayer: start bubble_pop.wav",
                "MediaPlayer: start three_beeps.wav",
                "MediaPlayer: stop clockticking.wav",
                "MediaPlayer: start clockticking.wav (looping)",
                "MediaPlayer: stop clockticking.wav",
                "MediaPlayer: start microwave_ding.wav",
            }, sounds);
        }
    }
}
