/*
 * Offers two categories drawn from the shared list, opens a round page for the one tapped, and
 * removes that category so it is not offered again. SetUpCategories shuffles the list, recolours
 * the buttons and fills in their texts. It runs on construction, each time the page appears, and
 * when the shuffle button is pressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin;
using Xamarin.Forms;

using BrivaNix.Data;
using BrivaNix.Controls;
using BrivaNix.Resx;
using BrivaNix.Views;

namespace BrivaNix
{
	public partial class CategoryPage : ContentPage
	{
        List<string> categoriesList = new List<string>();
        Random random = new Random();

        public CategoryPage ()
		{
			InitializeComponent();

            SetUpCategories();
            // Not awaited, so the instructions slider opens over this page as soon as it is built.
            Navigation.PushModalAsync(new InstructionsSlider());
        }

        private void ColorButtons()
        {
            //*** Select random Color for btn_optionA***
            int indexA = random.Next(0, App.colorsList.Count);
            btn_optionA.BackgroundColor = App.colorsList.ElementAt(indexA);

            //*** Select random Color for btn_optionB
            int indexB = random.Next(0, App.colorsList.Count);
            // Redraws until B differs from A. App.colorsList therefore needs at least two colours,
            // and at least three for the shuffle loop below, or these loops never end.
            while (indexA == indexB)
            {
                indexB = random.Next(0, App.colorsList.Count);
            }
            btn_optionB.BackgroundColor = App.colorsList.ElementAt(indexB);

            //*** Select random Color for btn_shuffle
            int indexShuffle = random.Next(0, App.colorsList.Count);
            while (indexShuffle == indexA || indexShuffle == indexB)
            {
                indexShuffle = random.Next(0, App.colorsList.Count);
            }
            btn_shuffle.BorderColor = App.colorsList.ElementAt(indexShuffle);
        }

        private async void OnButtonClicked(Object sender, EventArgs args)
        {
            Button btn = (Button)sender;
            String cat = btn.Text;
            
            BrivaNixPage brivaNixPage = new BrivaNixPage(cat);
            
            // IndexOf returns -1 for text that is not in the list, and RemoveAt then throws, so
            // the button text must come from categoriesList.
            int index = categoriesList.IndexOf(cat);
            categoriesList.RemoveAt(index);
            await Navigation.PushModalAsync(brivaNixPage);
            
        }

        private void OnShuffleClicked(Object sender, EventArgs args)
        {
            SetUpCategories();
        }

        /// <summary>
        /// Fisher–Yates shuffle in place: k is drawn from 0..n-1 before n drops, so each slot,
        /// working back from the end, swaps with itself or an earlier slot. For three items it
        /// fills slot 2, then slot 1.
        /// </summary>
        public void Shuffle<T>(IList<T> list)
        {
            int n = list.Count;
            Random rnd = new Random();
            while (n > 1)
            {
                int k = (rnd.Next(0, n));
                n--;
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }

        private void SetUpCategories()
        {
            // Same list object as App.categoriesList, so shuffling and removal here change the
            // app-wide list.
            categoriesList = App.categoriesList;
            Shuffle(categoriesList);

            ColorButtons();

            if (categoriesList.Count() >= 2)
            {
                btn_optionA.Text = categoriesList.ElementAt(0);
                btn_optionB.Text = categoriesList.ElementAt(1);
            }
            else if (categoriesList.Count() == 1)
            {
                btn_optionA.Text = categoriesList.ElementAt(0);
                btn_optionB.IsVisible = false;
            }
            else if (categoriesList.Count() == 0)
            {
                btn_optionA.IsVisible = false;
                btn_optionB.IsVisible = false;
            }
        }

        /// <summary>
        /// Also runs when the round page is popped, so the next pair leaves out the category just
        /// played.
        /// </summary>
        protected override void OnAppearing()
        {
            DependencyService.Get<IAdmobInterstitial>().Show("ca-app-pub-0000000000000000/0000000000");

            SetUpCategories();

            label_category.Text = LocalizationResources.chooseCategory;
        }
    }
}
