/*
 * Builds a fixed list of answer category names for a word game, each taken from a localized
 * resource string, and hands it to callers as a shared mutable list. The constructor fills the
 * list once, in a set order, and GetCategories only returns it, so all of the content is decided
 * when the object is created. Callers that choose categories by index or at random rely on that
 * order and on the count of 78 entries.
 */
using BrivaNix.Resx;
using System.Collections.Generic;
using System.Linq.Expressions;
using Xamarin.Forms;

namespace BrivaNix.Data
{
    /// <summary>
    /// Word-game answer categories, read from the localized resources.
    /// </summary>
    public class Categories
    {
        /// <summary>
        /// Holds the only copy of the categories for this instance. This class writes it only in
        /// the constructor, but any caller holding the reference returned by GetCategories can
        /// change it.
        /// </summary>
        List<string> categoriesList = new List<string>();

        /// <summary>
        /// Each resource string is read when the list is built, so the current UI culture at
        /// construction decides the language. Later culture changes do not update an existing
        /// instance.
        /// </summary>
        public Categories()
        {
            // Entries keep the order in which they are added, so actor is index 0 and each Add
            // after it takes the next index. Add does not check for duplicates or nulls, so if two
            // resource keys hold the same text in one culture, that text appears twice, and a null
            // resource value would be stored as it is.
            categoriesList.Add(LocalizationResources.actor);
            categoriesList.Add(LocalizationResources.americanState);
            categoriesList.Add(LocalizationResources.animal);
            categoriesList.Add(LocalizationResources.anime);
            categoriesList.Add(LocalizationResources.articleOfClothing);
            categoriesList.Add(LocalizationResources.attic);
            categoriesList.Add(LocalizationResources.award);
            categoriesList.Add(LocalizationResources.band);
            categoriesList.Add(LocalizationResources.bedroom);
            categoriesList.Add(LocalizationResources.black);
            categoriesList.Add(LocalizationResources.blue);
            categoriesList.Add(LocalizationResources.boardGame);
            categoriesList.Add(LocalizationResources.bondMovie);
            categoriesList.Add(LocalizationResources.book);
            categoriesList.Add(LocalizationResources.boyName);
            categoriesList.Add(LocalizationResources.breakable);
            categoriesList.Add(LocalizationResources.candy);
            categoriesList.Add(LocalizationResources.capitalCity);
            categoriesList.Add(LocalizationResources.carBrand);
            categoriesList.Add(LocalizationResources.cartoonCharacter);
            categoriesList.Add(LocalizationResources.christmas);
            categoriesList.Add(LocalizationResources.clothingBrand);
            categoriesList.Add(LocalizationResources.cocktail);
            categoriesList.Add(LocalizationResources.color);
            categoriesList.Add(LocalizationResources.comedian);
            categoriesList.Add(LocalizationResources.computergame);
            categoriesList.Add(LocalizationResources.country);
            categoriesList.Add(LocalizationResources.currency);
            categoriesList.Add(LocalizationResources.dictator);
            categoriesList.Add(LocalizationResources.disneyMovie);
            categoriesList.Add(LocalizationResources.europeanCity);
            categoriesList.Add(LocalizationResources.fairyTale);
            categoriesList.Add(LocalizationResources.floats);
            categoriesList.Add(LocalizationResources.footballClub);
            categoriesList.Add(LocalizationResources.forest);
            categoriesList.Add(LocalizationResources.fruit);
            categoriesList.Add(LocalizationResources.furniture);
            categoriesList.Add(LocalizationResources.game);
            categoriesList.Add(LocalizationResources.garden);
            categoriesList.Add(LocalizationResources.geometricFigure);
            categoriesList.Add(LocalizationResources.girlName);
            categoriesList.Add(LocalizationResources.green);
            categoriesList.Add(LocalizationResources.halloween);
            // Each entry is a separate resource lookup, so a key whose text is missing or
            // untranslated for the current culture still takes one slot.
            categoriesList.Add(LocalizationResources.heavierElephant);
            categoriesList.Add(LocalizationResources.holiday);
            categoriesList.Add(LocalizationResources.insect);
            categoriesList.Add(LocalizationResources.internetStar);
            categoriesList.Add(LocalizationResources.job);
            categoriesList.Add(LocalizationResources.kitchen);
            categoriesList.Add(LocalizationResources.language);
            categoriesList.Add(LocalizationResources.milkProduct);
            categoriesList.Add(LocalizationResources.movie);
            categoriesList.Add(LocalizationResources.mythicalCreature);
            categoriesList.Add(LocalizationResources.name);
            categoriesList.Add(LocalizationResources.olympic);
            categoriesList.Add(LocalizationResources.orange);
            categoriesList.Add(LocalizationResources.phoneBrand);
            categoriesList.Add(LocalizationResources.pink);
            categoriesList.Add(LocalizationResources.politician);
            categoriesList.Add(LocalizationResources.president);
            categoriesList.Add(LocalizationResources.red);
            categoriesList.Add(LocalizationResources.schoolSubject);
            categoriesList.Add(LocalizationResources.series);
            categoriesList.Add(LocalizationResources.shop);
            categoriesList.Add(LocalizationResources.sight);
            categoriesList.Add(LocalizationResources.softDrink);
            categoriesList.Add(LocalizationResources.song);
            categoriesList.Add(LocalizationResources.spice);
            categoriesList.Add(LocalizationResources.sport);
            categoriesList.Add(LocalizationResources.sportsman);
            categoriesList.Add(LocalizationResources.state);
            categoriesList.Add(LocalizationResources.transport);
            categoriesList.Add(LocalizationResources.vegetable);
            categoriesList.Add(LocalizationResources.white);
            categoriesList.Add(LocalizationResources.winter);
            categoriesList.Add(LocalizationResources.yellow);
            categoriesList.Add(LocalizationResources.zodiacSign);
            // weapon is added after zodiacSign, so the list is not alphabetical at its end, and
            // with 78 entries weapon has index 77. A category appended after this one gets index
            // 78 and leaves every earlier index unchanged, while one inserted higher up shifts
            // every later index by one.
            categoriesList.Add(LocalizationResources.weapon);
        }

        /// <summary>
        /// Returns the same list instance on every call, not a copy. Anything a caller adds,
        /// removes or reorders changes the list for every later caller of this instance. The list
        /// is never empty after construction.
        /// </summary>
        public List<string> GetCategories()
        {
            // With no caller changes, Count is 78, so a random pick over 0 to Count minus 1 stays
            // in range.
            return categoriesList;
        }

         
    }
}
