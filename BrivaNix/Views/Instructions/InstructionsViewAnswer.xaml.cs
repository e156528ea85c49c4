/*
 * Code-behind for a reusable content view whose whole layout comes from its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BrivaNix.Resx;

namespace BrivaNix.Views.Instructions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InstructionsViewAnswer : ContentView
    {
        public InstructionsViewAnswer()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
