/*
 * Drives the app from launch through the instructions slider to the category page and into a
 * round, asserting on the text screen the app prints. The slider lies over the CategoryPage, which
 * stays MainPage. Its arrows hide at either end, and the last page shows START. The category tests
 * read and trim App.categoriesList, the shared pool from which each chosen category is removed and
 * from which two categories are offered at a time.
 */
using System.Linq;
using BrivaNix.Droid;
using BrivaNix.Resx;
using Xunit;

namespace BrivaNix.Tests
{
    public class InstructionsAndCategoryTests
    {
        [Fact]
        public void Start_ShowsTheFirstInstructionsPageOverTheCategoryPage()
        {
            MainActivity app = Play.Start();

            Assert.IsType<CategoryPage>(Xamarin.Forms.Application.Current.MainPage);
            Assert.Equal(string.Join("\n",
                "--- InstructionsSlider ---",
                "Image partyballoons.png",
                $"Label \"{LocalizationResources.instructionsHelloHeading}\"",
                $"Label \"{LocalizationResources.instructionsHelloContent}\"",
                "Label \"<\" (hidden)",
                "Label \"SKIP\"",
                "Label \">\"",
                ""), app.Screen());
        }

        [Fact]
        public void Instructions_StepToTheLastPageAndBack_ThenStart()
        {
            MainActivity app = Play.Start();
            // Four forward taps go from the first page (partyballoons) to the fifth (trophy), and
            // each picture is checked before moving on.
            foreach (string picture in new[] { "partyballoons", "categories", "timer", "manspeaking" })
            {
                Assert.Contains($"Image {picture}.png", app.Screen());
                Assert.True(app.Type(">"));
            }

            Assert.Contains("Image trophy.png", app.Screen());
            Assert.Contains($"Label \"{LocalizationResources.instructionsWinnerHeading}\"", app.Screen());
            // On the last page the forward arrow is still listed but hidden.
            Assert.Equal("Label \">\" (hidden)", Play.Line(app, "Label \">\""));
            Assert.Equal("Label \"START\"", Play.Line(app, "Label \"START\""));

            app.Type("<");
            Assert.Contains($"Label \"{LocalizationResources.instructionsAnswerContent}\"", app.Screen());
            // Stepping back from the last page makes both arrows visible again.
            Assert.Equal("Label \"<\"", Play.Line(app, "Label \"<\""));
            Assert.Equal("Label \">\"", Play.Line(app, "Label \">\""));

            Assert.True(app.Type("START"));
            Assert.StartsWith("--- CategoryPage ---", app.Screen());
            Assert.Contains($"Label \"{LocalizationResources.chooseCategory}\"", app.Screen());
        }

        [Fact]
        public void ChoosingACategory_OpensItsRoundAndTakesItFromThePool()
        {
            MainActivity app = Play.Categories();
            string[] offers = Play.Offers(app);
            Assert.Equal(2, offers.Length);
            // Each Button line ends in a colour after '#', and the Button lines must show three
            // distinct colours.
            string[] colours = app.Screen().Split('\n').Where(line => line.StartsWith("Button")).Select(line => line.Split('#')[1]).ToArray();
            Assert.Equal(3, colours.Distinct().Count());
            int pool = App.categoriesList.Count;
            // The pool holds no duplicates, so a drop of exactly one in its count shows that only
            // the chosen category left it.
            Assert.Equal(pool, App.categoriesList.Distinct().Count());

            Assert.True(app.Type(offers[0]));

            Assert.StartsWith("--- BrivaNixPage ---", app.Screen());
            Assert.Contains($"Label \"{offers[0]}\"", app.Screen());
            Assert.Equal(pool - 1, App.categoriesList.Count);
            Assert.DoesNotContain(offers[0], App.categoriesList);
        }

        [Fact]
        public void CategoryPage_ShowsOneButtonForTheLastCategoryAndNoneWhenThePoolIsEmpty()
        {
            MainActivity app = Play.Categories();
            // Cuts the pool down to its first category, so Shuffle can then offer only that one.
            App.categoriesList.RemoveRange(1, App.categoriesList.Count - 1);

            app.Type("Shuffle");
            Assert.Equal(App.categoriesList, Play.Offers(app));

            app.Type(App.categoriesList[0]);
            // Running the countdown out and answering Neu comes back with the pool now empty.
            app.Step(10000);
            app.Type("Neu");
            Assert.StartsWith("--- CategoryPage ---", app.Screen());
            Assert.Empty(Play.Offers(app));
            // With nothing to offer, both category buttons stay listed but hidden.
            Assert.Equal(2, app.Screen().Split('\n').Count(line => line.StartsWith("Button") && line.EndsWith("(hidden)")));
        }

        [Fact]
        public void Shuffle_OffersANewPairFromThePool()
        {
            MainActivity app = Play.Categories();
            string[] before = Play.Offers(app);
            // With the current pair removed from the pool, Shuffle can only offer unseen
            // categories, and the test expects the pool's first two in order.
            App.categoriesList.RemoveAll(category => before.Contains(category));

            Assert.True(app.Type("Shuffle"));

            string[] after = Play.Offers(app);
            Assert.Equal(App.categoriesList.Take(2), after);
            Assert.Empty(after.Intersect(before));
        }
    }
}
