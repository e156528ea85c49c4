/*
 * Runs a carousel walkthrough whose prev, next and skip buttons follow the view model's Position
 * against the item count. The constructor makes a new view model the binding context before
 * setting up the buttons. A position change re-runs the button setup, recolors the page and
 * relabels skip as START on the last item. Skip closes the page by popping it off the modal stack.
 */
using System;
using Xamarin.Forms;
using BrivaNix.ViewModels;
using CarouselView.FormsPlugin.Abstractions;

namespace BrivaNix.Views
{
    public partial class InstructionsSlider : ContentPage
    {
        public InstructionsViewModel _vm;

        public InstructionsSlider()
        {
            InitializeComponent();

            // ConfigureButtons reads _vm, so the view model must be assigned first.
            BindingContext = _vm = new InstructionsViewModel();
            ConfigureButtons();

            myCarousel.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command<int>((obj) => {
                }),
                CommandParameter = 1,
            });

        }

        void ItemSelected(object sender, SelectedPositionChangedEventArgs e)
        {
        }

        void ConfigureButtons()
        {
            prevBtn.IsVisible = _vm.Position > 0;
            skipBtn.IsVisible = _vm.ItemsSource != null;
            // With 3 items, Position 2 gives 2 < 2, which is false and hides next; a null source
            // also makes the lifted comparison false.
            nextBtn.IsVisible = _vm.Position < _vm.ItemsSource?.Count - 1;
        }

        private void Handle_PositionSelected(object sender, PositionSelectedEventArgs e)
        {
            ConfigureButtons();
            ColorBackground();
            if (_vm.Position == _vm.ItemsSource?.Count - 1)
            {
                skipBtn.Text = "START";
            }
        }

        public void OnPrev(object sender, EventArgs e)
        {
            if (_vm.Position > 0)
            {
                _vm.Position--;
            }
        }

        public void OnNext(object sender, EventArgs e)
        {
            // Keeps Position at or below the last index, so next on the last item leaves it
            // unchanged.
            if (_vm.Position < _vm.ItemsSource?.Count - 1)
            {
                _vm.Position++;
            }
            if (_vm.Position == _vm.ItemsSource?.Count - 1)
            {
                skipBtn.Text = "START";
            }
        }

        public void OnSkip(object sender, EventArgs e)
        {
            this.Navigation.PopModalAsync();
            
        }

        void ColorBackground()
        {
            myCarousel.BackgroundColor = Color.White;
            this.BackgroundColor = Color.FromHex("#0091ea");

        }
    }
}
