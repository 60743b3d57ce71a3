/*
 * Forwards each toggle of a Xamarin.Forms Switch to a bound command, passing the new on/off value
 * as the command argument. The behavior mirrors the switch's binding context so that Command can
 * be bound to the same view model. Attaching subscribes to context and toggle events; detaching
 * removes them and clears the stored switch.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.Behaviors.SwitchBehavior
{
    public class SwitchBehavior : Behavior<Switch>
    {
        #region Bindable proeprties

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Switch), null, BindingMode.TwoWay);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(Switch), null, BindingMode.TwoWay);

        #endregion

        #region Fields

        Switch bindable;

        #endregion

        #region Properties

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set
            {
                if (object.Equals(Command, value))
                    return;

                SetValue(CommandProperty, value);
                OnPropertyChanged();
            }
        }
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set
            {
                if (object.Equals(CommandParameter, value))
                    return;

                SetValue(CommandParameterProperty, value);
                OnPropertyChanged();
            }
        }
        public Switch Bindable
        {
            get => bindable;
            private set
            {
                if (object.Equals(bindable, value))
                    return;

                bindable = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Overrides

        protected override void OnAttachedTo(Switch bindable)
        {
            base.OnAttachedTo(bindable);

            Bindable = bindable;
            // The context is copied even when it is null; later context changes arrive through
            // OnBindingContextChanged below.
            BindingContext = bindable.BindingContext;

            Bindable.BindingContextChanged += OnBindingContextChanged;
            Bindable.Toggled += OnSwitchToggled;
        }

        /// <summary>
        /// Calls Behavior's own OnBindingContextChanged, then takes the switch's current context,
        /// so a view model set after attaching still reaches the Command binding.
        /// </summary>
        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            base.OnBindingContextChanged();
            BindingContext = Bindable.BindingContext;
        }

        /// <summary>
        /// Executes the command with e.Value, which is true when the switch turns on and false when
        /// it turns off, without consulting CanExecute. An exception from the command is written to
        /// the console and does not reach the switch.
        /// </summary>
        private void OnSwitchToggled(object sender, ToggledEventArgs e)
        {
            try
            {
                Command?.Execute(e.Value);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        protected override void OnDetachingFrom(Switch bindable)
        {
            base.OnDetachingFrom(bindable);

            // The handlers are removed through the stored Bindable before it is cleared.
            Bindable.BindingContextChanged -= OnBindingContextChanged;
            Bindable.Toggled -= OnSwitchToggled;
            Bindable = null;
        }

        #endregion
    }

}
