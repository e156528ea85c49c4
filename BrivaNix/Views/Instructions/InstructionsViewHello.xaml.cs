/*
 * Code-behind for a content view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BrivaNix.Resx;

namespace BrivaNix.Views.Instructions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InstructionsViewHello : ContentView
    {
        public InstructionsViewHello()
        {
            // Builds the XAML-defined elements; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
