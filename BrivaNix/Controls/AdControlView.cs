using Xamarin.Forms;

namespace BrivaNix.Controls
{
    /// <summary>
    /// Has no members of its own; anything drawn depends on each platform's renderer.
    /// </summary>
    public class AdControlView : View
    {
        // You will need an empty class definition that inherits from View so you 
        // can use this view in your Shared Forms project.
    }
}
