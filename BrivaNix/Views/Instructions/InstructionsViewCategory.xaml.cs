/*
 * Code-behind for a reusable content view; all layout and bindings live in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BrivaNix.Resx;

namespace BrivaNix.Views.Instructions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InstructionsViewCategory : ContentView
    {
        public InstructionsViewCategory()
        {
            // Loads the XAML-defined controls, so it must run before any named element is used.
            InitializeComponent();
        }
    }
}
