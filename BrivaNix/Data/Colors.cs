/*
 * Builds a fixed palette of eleven colors, parsed from hex strings, once per instance, and hands
 * out that list on request.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace BrivaNix.Data
{
    public class Colors
    {
        List<Color> colorsList;

        public Colors()
        {
            colorsList = new List<Color>();
            colorsList.Add(Color.FromHex("#e91e63"));
            colorsList.Add(Color.FromHex("#9c27b0"));
            colorsList.Add(Color.FromHex("#f44336"));
            colorsList.Add(Color.FromHex("#673ab7"));
            colorsList.Add(Color.FromHex("#3f51b5"));
            colorsList.Add(Color.FromHex("#0091ea"));
            colorsList.Add(Color.FromHex("#0097a7"));
            colorsList.Add(Color.FromHex("#43a047"));
            colorsList.Add(Color.FromHex("#689f38"));
            colorsList.Add(Color.FromHex("#ef6c00"));
            colorsList.Add(Color.FromHex("#ff5722"));
        }

        /// <summary>
        /// Returns the instance's own list rather than a copy, so a caller that adds or removes
        /// entries changes what later calls see.
        /// </summary>
        public List<Color> GetColors()
        {
            return colorsList;
        }
    }
}
