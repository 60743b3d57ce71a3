/*
 * Reports the selected segment of an SfSegmentedControl to a bindable ICommand as the segment's
 * index. OnAttachedTo stores the control, copies its BindingContext onto the behavior and
 * subscribes to the context and selection events. OnDetachingFrom reverses those subscriptions and
 * then nulls the stored reference. The Command, CommandParameter and Bindable setters all skip
 * unchanged values, so PropertyChanged is raised only on a real change.
 */
using System.Windows.Input;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;

namespace IXVOTRO.Behaviors.SfSegmentedControl
{
    public class SfSegmentedControlBehavior : Behavior<Syncfusion.XForms.Buttons.SfSegmentedControl>
    {
        private Syncfusion.XForms.Buttons.SfSegmentedControl _bindable;

        /// <summary>
        /// The property is one-way: a binding from the view model sets the command, and the
        /// behavior never updates its source.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Syncfusion.XForms.Buttons.SfSegmentedControl), null, BindingMode.OneWay, null, null, null, null, null);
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
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(Syncfusion.XForms.Buttons.SfSegmentedControl), null, BindingMode.OneWay);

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

        public Syncfusion.XForms.Buttons.SfSegmentedControl Bindable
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

        protected override void OnAttachedTo(Syncfusion.XForms.Buttons.SfSegmentedControl bindable)
        {
            base.OnAttachedTo(bindable);
            Bindable = bindable;
            // Behaviors do not inherit BindingContext from their element. This copy gives the
            // Command binding the segmented control's view model as its source.
            BindingContext = bindable.BindingContext;
            Bindable.BindingContextChanged += OnBindingContextChanged;
            Bindable.SelectionChanged += SelectionChanged;
        }

        private void OnBindingContextChanged(object sender, System.EventArgs e)
        {
            OnBindingContextChanged();
            // Calls the base context-change hook, then adopts the control's replaced context so
            // that the command binding follows the new view model.
            BindingContext = Bindable.BindingContext;
        }

        private void SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            try
            {
                // e.Index is an int and is boxed when passed, because ICommand.Execute takes an
                // object. A null Command skips the call, and exceptions thrown by the command are
                // printed to the console rather than raised into the control.
                Command?.Execute(e.Index);
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }            
        }

        protected override void OnDetachingFrom(Syncfusion.XForms.Buttons.SfSegmentedControl bindable)
        {
            base.OnDetachingFrom(bindable);
            Bindable.BindingContextChanged -= OnBindingContextChanged;
            // Both handlers are detached through Bindable, so clearing it must come last.
            Bindable.SelectionChanged -= SelectionChanged;
            Bindable = null;
        }
    }
}
