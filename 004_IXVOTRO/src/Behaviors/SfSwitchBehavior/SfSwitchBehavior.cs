/*
 * Turns state changes of an SfSwitch into a bound command, first writing the new on/off state into
 * the bound parameter. Attaching records the switch, takes its binding context and subscribes to
 * context and state changes. Detaching removes both handlers and clears the stored switch. Command
 * and CommandParameter are bindable, so they resolve against the context copied from the switch.
 */
using IXVOTRO.Helpers.MenuItem;
using Syncfusion.XForms.Buttons;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.Behaviors.SfSwitchBehavior
{
    public class SfSwitchBehavior : Behavior<SfSwitch>
    {
        #region Bindable proeprties

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SfSwitchBehavior), null, BindingMode.TwoWay);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(SfSwitchBehavior), null, BindingMode.TwoWay);

        #endregion

        #region Fields

        SfSwitch bindable;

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
        public SfSwitch Bindable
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

        protected override void OnAttachedTo(SfSwitch bindable)
        {
            base.OnAttachedTo(bindable);

            Bindable = bindable;
            // The context is copied even when it is null; later context changes arrive through
            // OnBindingContextChanged.
            BindingContext = bindable.BindingContext;

            Bindable.BindingContextChanged += OnBindingContextChanged;
            Bindable.StateChanged += OnSwitchToggled;
        }

        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            base.OnBindingContextChanged();
            BindingContext = Bindable.BindingContext;
        }

        /// <summary>
        /// Runs on every state change. CommandParameter must be a MenuItem: the new state is
        /// written into it, and that same object is passed to Command, so the command sees the
        /// updated SwitchCheckedBool. If the parameter is null or of another type, or the new state
        /// is null, the exception is written to the console and Command is not executed.
        /// </summary>
        private void OnSwitchToggled(object sender, SwitchStateChangedEventArgs e)
        {
            try
            {
                IXVOTRO.Helpers.MenuItem.MenuItem _objectParameter = null;
                _objectParameter = (IXVOTRO.Helpers.MenuItem.MenuItem)CommandParameter;
                _objectParameter.SwitchCheckedBool = e.NewValue.Value;

                Command?.Execute(_objectParameter);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        protected override void OnDetachingFrom(SfSwitch bindable)
        {
            base.OnDetachingFrom(bindable);

            // The handlers are removed before Bindable is cleared, because the stored reference is
            // what they are removed from.
            Bindable.BindingContextChanged -= OnBindingContextChanged;
            Bindable.StateChanged -= OnSwitchToggled;
            Bindable = null;
        }

        #endregion
    }

}
