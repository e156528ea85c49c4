using System.Collections.Generic;

using Xamarin.Forms;

using BrivaNix.Data;

namespace BrivaNix
{
	public partial class App : Application
	{
		public App()
		{
			InitializeComponent();

            // Fills the static lists before MainPage is built, because CategoryPage reads them in
            // its constructor.
            colorsList = new Colors().GetColors();
			categoriesList = new Categories().GetCategories();

			MainPage = new CategoryPage();
		}

		protected override void OnStart()
		{
			// Handle when your app starts
		}

		protected override void OnSleep()
		{
			// Handle when your app sleeps
		}

		protected override void OnResume()
		{
			// Handle when your app resumes
		}

		/// <summary>
		/// Shared by every page; CategoryPage shuffles and removes from categoriesList directly, so
		/// picks persist until restart.
		/// </summary>
		public static List<Color> colorsList = new List<Color>();
		public static List<string> categoriesList = new List<string>();
        public static List<string> instructionsList = new List<string>();
    }
}
