/*
 * Code-behind for a content view whose markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BrivaNix.Resx;

namespace BrivaNix.Views.Instructions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InstructionsViewTimer : ContentView
    {
        public InstructionsViewTimer()
        {
            // Loads the XAML element tree; it must run before any named element is used.
            InitializeComponent();
        }
    }
}
