/*
 * Turns the end of a swipe on an SfListView item into a call to a bindable ICommand. The command
 * receives the whole SwipeEndedEventArgs rather than a single value. Attaching stores the list
 * view, copies its BindingContext and subscribes to the context and swipe events. Detaching
 * removes those handlers through the stored reference before clearing it, so the reference must
 * still be set when detaching begins.
 */
using System.Windows.Input;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace IXVOTRO.Behaviors.SfListView
{
    public class SfListViewBehavior : Behavior<Syncfusion.ListView.XForms.SfListView>
    {
        private Syncfusion.ListView.XForms.SfListView _bindable;

        /// <summary>
        /// The property is one-way, so the value flows only from the binding source into the
        /// behavior.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Syncfusion.ListView.XForms.SfListView), null, BindingMode.OneWay, null, null, null, null, null);
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set
            {
                if (Equals(Command, value))
                {
                    return;
                }

                SetValue(CommandProperty, value);
                OnPropertyChanged();
            }
        }
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object),typeof(Syncfusion.ListView.XForms.SfListView), null, BindingMode.OneWay);

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set
            {
                if (Equals(CommandParameter, value))
                {
                    return;
                }

                SetValue(CommandParameterProperty, value);
                OnPropertyChanged();
            }
        }
        public Syncfusion.ListView.XForms.SfListView Bindable
        {
            get => _bindable;
            // The setter is private, so only attach and detach change which list view is tracked.
            private set
            {
                if (Equals(_bindable, value))
                {
                    return;
                }

                _bindable = value;
                OnPropertyChanged();
            }
        }
        protected override void OnAttachedTo(Syncfusion.ListView.XForms.SfListView bindable)
        {
            base.OnAttachedTo(bindable);
            Bindable = bindable;
            // Behaviors do not inherit the element's BindingContext, so it is copied here for
            // bindings on Command to resolve.
            BindingContext = bindable.BindingContext;
            Bindable.BindingContextChanged += OnBindingContextChanged;
            Bindable.SwipeEnded += SwipeEnded;
        }

        private void OnBindingContextChanged(object sender, System.EventArgs e)
        {
            OnBindingContextChanged();
            // Follows later context replacements on the list view so that the command binding
            // keeps pointing at the current view model.
            BindingContext = Bindable.BindingContext;
        }

        private void SwipeEnded(object sender, Syncfusion.ListView.XForms.SwipeEndedEventArgs e)
        {
            try
            {
                // The raw event args are passed, so the command must accept SwipeEndedEventArgs as
                // its parameter. An exception from a command that casts its parameter to another
                // type is caught below and only written to the console.
                Command?.Execute(e);
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }
        }

        protected override void OnDetachingFrom(Syncfusion.ListView.XForms.SfListView bindable)
        {
            base.OnDetachingFrom(bindable);
            // Unsubscribes before Bindable becomes null, since the handlers are reached only
            // through it.
            Bindable.BindingContextChanged -= OnBindingContextChanged;
            Bindable.SwipeEnded -= SwipeEnded;
            Bindable = null;
        }
    }
}
