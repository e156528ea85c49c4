// Stand-in for the carousel plug-in (CarouselView.FormsPlugin.Abstractions), which is not served
// here: it shows the view of ItemsSource at Position and raises PositionSelected when Position
// changes. The members that only tune the look on a device are kept as plain properties.
// SelectedPositionChangedEventArgs is left out: Xamarin.Forms 5 has its own, which the app's
// unused ItemSelected handler then names.
using System;
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace CarouselView.FormsPlugin.Abstractions
{
    public enum CarouselViewOrientation
    {
        Horizontal,
        Vertical
    }

    public enum IndicatorsShape
    {
        Circle,
        Square
    }

    public class PositionSelectedEventArgs : EventArgs
    {
        public int NewValue { get; set; }
    }

    public class CarouselViewControl : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselViewControl),
            propertyChanged: (bindable, oldValue, newValue) => ((CarouselViewControl)bindable).ShowPosition());

        public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position), typeof(int), typeof(CarouselViewControl), 0, BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((CarouselViewControl)bindable).OnPositionChanged((int)newValue));

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CarouselViewControl));

        public event EventHandler<PositionSelectedEventArgs> PositionSelected;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public int Position
        {
            get => (int)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public CarouselViewOrientation Orientation { get; set; }

        public bool ShowArrows { get; set; }

        public bool ShowIndicators { get; set; }

        public IndicatorsShape IndicatorsShape { get; set; }

        public int InterPageSpacing { get; set; }

        public bool IsSwipingEnabled { get; set; }

        public bool AnimateTransition { get; set; }

        void ShowPosition()
        {
            Content = ItemsSource?.Cast<View>().ElementAtOrDefault(Position);
        }

        void OnPositionChanged(int position)
        {
            ShowPosition();
            PositionSelected?.Invoke(this, new PositionSelectedEventArgs { NewValue = position });
        }
    }
}
