/*
 * Backs a paged instructions screen. The constructor builds five instruction views in display
 * order, tags each with its zero-based index as binding context, and exposes them as ItemsSource
 * alongside a Position index for the current page. Both properties raise PropertyChanged only when
 * the new value differs, so bindings follow real page changes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using BrivaNix.Resx;
using BrivaNix.Views.Instructions;
using BrivaNix.Data;

namespace BrivaNix.ViewModels
{
    public class InstructionsViewModel : INotifyPropertyChanged
    {
        private int currentPage;

        public InstructionsViewModel()
        {
            // currentPage already defaults to 0, so this assignment hits the early return and
            // raises no notification.
            Position = 0;
            ObservableCollection<View> tempList = new ObservableCollection<View>();
             // Each view's BindingContext equals its index in the list; for example, the timer
             // view sits at index 2 with context 2.
             tempList.Add(new InstructionsViewHello()
            { BindingContext = 0 });
           tempList.Add(new InstructionsViewCategory()
                { BindingContext = 1 });
                tempList.Add(new InstructionsViewTimer()
                { BindingContext = 2 });
            tempList.Add(new InstructionsViewAnswer()
                { BindingContext = 3 });
            tempList.Add(new InstructionsViewWinner()
                { BindingContext = 4 });

            ItemsSource = tempList;
        }


        public int Position
        {
            get { return currentPage; }
            set
            {
                // Equal values return early, so setting the current page again sends no
                // notification.
                if (this.currentPage == value)
                {
                    return;
                }

                this.currentPage = value;
                this.OnPropertyChanged("Position");
            }
        }


        private ObservableCollection<View> _itemsSource;
        public ObservableCollection<View> ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                // ObservableCollection compares by reference here, so only assigning a different
                // collection instance notifies; adding items to the existing one does not fire
                // this event.
                if (object.Equals(_itemsSource, value))
                {
                    return;
                }

                _itemsSource = value;
                this.OnPropertyChanged("ItemsSource");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first keeps a handler removed on another thread,
            // between the check and the call, from causing a null invocation.
            PropertyChangedEventHandler eventHandler = this.PropertyChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
