/*
 * Forwards a selection change in an SfComboBox to a bindable ICommand, passing the event's Value
 * as the argument. Attaching records the combo box, copies its BindingContext and subscribes to
 * the context and selection events. Detaching undoes both subscriptions and clears the stored
 * reference. The Bindable setter raises PropertyChanged only when the reference changes, so attach
 * and detach each notify once.
 */
using System.Windows.Input;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;

namespace IXVOTRO.Behaviors.SfComboBoxBehavior
{
    public class ComboBoxBehavior : Behavior<SfComboBox>
    {
        private SfComboBox _bindable;

        /// <summary>
        /// The property is one-way, so the view model supplies the command and the behavior never
        /// writes a value back to it.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ComboBoxBehavior), null, BindingMode.OneWay, null, null, null, null, null);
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
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ComboBoxBehavior), null, BindingMode.OneWay);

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

        public SfComboBox Bindable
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

        protected override void OnAttachedTo(SfComboBox bindable)
        {
            base.OnAttachedTo(bindable);
            Bindable = bindable;
            // Seeds the context at attach time, and the BindingContextChanged handler follows any
            // later replacement.
            BindingContext = bindable.BindingContext;
            Bindable.BindingContextChanged += OnBindingContextChanged;
            Bindable.SelectionChanged += SelectionChanged;
        }

        private void OnBindingContextChanged(object sender, System.EventArgs e)
        {
            // Calls the base context-change hook first, then copies the combo box's new context so
            // that bindings on Command re-resolve against it.
            OnBindingContextChanged();
            BindingContext = Bindable.BindingContext;
        }

        private void SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e)
        {
            try
            {
                // e.Value is whatever the combo box reports as the new selection. A null Command
                // makes this a no-op, and exceptions from the command are logged to the console
                // instead of propagating into the control's event.
                Command?.Execute(e.Value);
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }            
        }

        protected override void OnDetachingFrom(SfComboBox bindable)
        {
            base.OnDetachingFrom(bindable);
            // Handlers come off before the reference is cleared, because they are removed through
            // Bindable.
            Bindable.BindingContextChanged -= OnBindingContextChanged;
            Bindable.SelectionChanged -= SelectionChanged;
            Bindable = null;
        }
    }
}
