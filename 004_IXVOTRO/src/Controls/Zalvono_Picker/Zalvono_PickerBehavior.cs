/*
 * Runs a bound command each time a Zalvono_Picker gains focus, passing the focus event arguments.
 * The behavior copies the picker's binding context on attach and whenever it changes, so Command
 * binds against the same view model as the picker. Attaching calls the base first, stores the
 * picker and subscribes to both events. Detaching unsubscribes and clears AssociatedObject last.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.Controls.Zalvono_Picker
{
    public class Zalvono_PickerBehavior : Behavior<Zalvono_Picker>
    {
        #region Fields

        Zalvono_Picker associatedObject;

        #endregion

        #region Bindable proeprties

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Zalvono_PickerBehavior), null, BindingMode.TwoWay);

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the associated object.
        /// </summary>
        public Zalvono_Picker AssociatedObject
        {
            get => associatedObject;
            private set
            {
                if (object.Equals(associatedObject, value))
                    return;

                associatedObject = value;
                OnPropertyChanged();
            }
        }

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

        #endregion

        #region Overrides

        /// <summary>
        /// Performs actions when attached to bindable object.
        /// </summary>
        protected override void OnAttachedTo(Zalvono_Picker bindable)
        {
            base.OnAttachedTo(bindable);

            // This is stored before BindingContext is assigned, because that assignment runs the
            // OnBindingContextChanged override, and the override reads
            // AssociatedObject.BindingContext.
            AssociatedObject = bindable;
            BindingContext = bindable.BindingContext;

            bindable.BindingContextChanged += Bindable_BindingContextChanged;
            bindable.Focused += Bindable_Focused;
        }

        /// <summary>
        /// Performs actions when detaching.
        /// </summary>
        protected override void OnDetachingFrom(Zalvono_Picker bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.BindingContextChanged -= Bindable_BindingContextChanged;
            bindable.Focused -= Bindable_Focused;
            // The field is cleared after unsubscribing; the handlers were removed from the
            // bindable argument, not from this field.
            AssociatedObject = null;
        }

        #endregion

        #region Private methods

        void Bindable_BindingContextChanged(object sender, EventArgs e)
        {
            OnBindingContextChanged();
        }

        /// <summary>
        /// Does nothing while Command is unbound. Otherwise the same event arguments go to
        /// CanExecute and, if it returns true, to Execute. Exceptions thrown by the command are not
        /// caught.
        /// </summary>
        void Bindable_Focused(object sender, EventArgs e)
        {
            if (Command == null)
                return;

            if (Command.CanExecute(e))
                Command.Execute(e);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // The behavior follows the picker's context even when that context becomes null.
            BindingContext = AssociatedObject.BindingContext;
        }
        #endregion
    }
}
