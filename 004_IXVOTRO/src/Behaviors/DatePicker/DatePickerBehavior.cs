/*
 * Forwards the date chosen in a Xamarin.Forms DatePicker to a bindable ICommand. OnAttachedTo
 * keeps the picker, copies its BindingContext onto the behavior and subscribes to
 * BindingContextChanged and DateSelected. OnDetachingFrom removes both handlers and then clears
 * the stored picker. Copying the context is what lets a binding on Command resolve against the
 * same view model as the picker.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.Behaviors.DatePicker
{
    public class DatePickerBehavior : Behavior<Xamarin.Forms.DatePicker>
    {
        private Xamarin.Forms.DatePicker _bindable;

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Xamarin.Forms.DatePicker), null, BindingMode.OneWay, null, null, null, null, null);
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set
            {
                // An unchanged value returns early, so there is no redundant SetValue and no extra
                // PropertyChanged notification.
                if (Equals(Command, value))
                {
                    return;
                }

                SetValue(CommandProperty, value);
                OnPropertyChanged();
            }
        }
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(Xamarin.Forms.DatePicker), null, BindingMode.OneWay);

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

        public Xamarin.Forms.DatePicker Bindable
        {
            get => _bindable;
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

        protected override void OnAttachedTo(Xamarin.Forms.DatePicker bindable)
        {
            base.OnAttachedTo(bindable);
            Bindable = bindable;
            // A behavior does not inherit the BindingContext of the element it is attached to.
            // Without this copy, a binding on Command would have no source until the context
            // changes.
            BindingContext = bindable.BindingContext;
            Bindable.BindingContextChanged += OnBindingContextChanged;
            Bindable.DateSelected += DatePicker_DateSelected;
        }

        private void OnBindingContextChanged(object sender, System.EventArgs e)
        {
            OnBindingContextChanged();
            // Keeps the behavior's context in step when the picker's context is replaced after
            // attachment, for example when a page assigns its view model later.
            BindingContext = Bindable.BindingContext;
        }

        private void DatePicker_DateSelected(object sender, DateChangedEventArgs e)
        {
            try
            {
                // The command receives the new DateTime from the event. A null Command skips the
                // call, and any exception the command throws is written to the console rather than
                // reaching the picker.
                Command?.Execute(e.NewDate);
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }            
        }

        protected override void OnDetachingFrom(Xamarin.Forms.DatePicker bindable)
        {
            base.OnDetachingFrom(bindable);
            // Handlers are removed through Bindable before it is set to null, because afterwards
            // the picker could no longer be reached to unsubscribe.
            Bindable.BindingContextChanged -= OnBindingContextChanged;
            Bindable.DateSelected -= DatePicker_DateSelected;
            Bindable = null;
        }
    }
}
