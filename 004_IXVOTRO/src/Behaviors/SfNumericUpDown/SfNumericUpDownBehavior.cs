/*
 * Relays value changes of an SfNumericUpDown to a bindable ICommand as a decimal. Each
 * ValueChanged event stores the new value's text in a private field, converts that text to decimal
 * and executes the command with the result. Attaching subscribes to the context and value events
 * on a stored control reference, and detaching removes those handlers before clearing the
 * reference.
 */
using System.Windows.Input;
using Syncfusion.SfNumericUpDown.XForms;
using Xamarin.Forms;

namespace IXVOTRO.Behaviors.SfNumericUpDown
{
    public class SfNumericUpDownBehavior : Behavior<Syncfusion.SfNumericUpDown.XForms.SfNumericUpDown>
    {
        private Syncfusion.SfNumericUpDown.XForms.SfNumericUpDown _bindable;
        /// <summary>
        /// Holds the text of the most recent value. It is overwritten on every ValueChanged and
        /// read only inside that handler.
        /// </summary>
        private string Value = string.Empty;
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Syncfusion.SfNumericUpDown.XForms.SfNumericUpDown), null, BindingMode.OneWay, null, null, null, null, null);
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
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(Syncfusion.SfNumericUpDown.XForms.SfNumericUpDown), null, BindingMode.OneWay);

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

        public Syncfusion.SfNumericUpDown.XForms.SfNumericUpDown Bindable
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
        protected override void OnAttachedTo(Syncfusion.SfNumericUpDown.XForms.SfNumericUpDown bindable)
        {
            base.OnAttachedTo(bindable);
            Bindable = bindable;
            // Copied because a behavior does not inherit its element's BindingContext, and without
            // it the Command binding has no source.
            BindingContext = bindable.BindingContext;
            Bindable.BindingContextChanged += OnBindingContextChanged;
            Bindable.ValueChanged += ValueChanged;
        }

        private void OnBindingContextChanged(object sender, System.EventArgs e)
        {
            OnBindingContextChanged();
            // Re-copies the context whenever the control's own context is replaced.
            BindingContext = Bindable.BindingContext;
        }

        private void ValueChanged(object sender, ValueEventArgs e)
        {
            try
            {
                // The value is converted through its string form, so any numeric type the control
                // reports is handled the same way. A null e.Value throws here, the outer catch
                // handles it, and the command does not run.
                Value = e.Value.ToString();
                // Starts at 0m, so text that Convert.ToDecimal cannot parse leaves the command
                // receiving 0. Parsing uses the current culture: "12.5" gives 12.5m where '.' is
                // the decimal separator, and non-numeric text gives 0.
                var val = default(decimal);
                try
                {
                    val = System.Convert.ToDecimal(Value);
                } 
                catch(System.Exception)
                {
                }
                // Runs whether or not parsing succeeded, always with a decimal argument.
                Command?.Execute(val);
            }
            catch (System.Exception ex)
            {
                // Exceptions from the command are written to the console and are not passed back
                // to the control.
                System.Console.WriteLine(ex.ToString());
            }
        }

        protected override void OnDetachingFrom(Syncfusion.SfNumericUpDown.XForms.SfNumericUpDown bindable)
        {
            base.OnDetachingFrom(bindable);
            // Handlers are removed through Bindable, so this must come before it is set to null.
            Bindable.BindingContextChanged -= OnBindingContextChanged;
            Bindable.ValueChanged -= ValueChanged;
            Bindable = null;
        }
    }
}
