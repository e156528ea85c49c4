/*
 * Code-behind for a compiled XAML content view whose constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrivaNix.Views.Instructions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InstructionsViewWinner : ContentView
    {
        public InstructionsViewWinner()
        {
            InitializeComponent();
           
		}
	}
}
