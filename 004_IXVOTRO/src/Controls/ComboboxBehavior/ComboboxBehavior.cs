/*
 * Runs a bound command whenever an SfComboBox's selection changes, passing the command the raw
 * selection event arguments. The behavior copies the combo box's binding context on attach and on
 * every later context change, so Command binds against the same view model as the control.
 * Attaching subscribes to both events before calling the base. Detaching unsubscribes before
 * calling the base and clears AssociatedObject afterwards.
 */
using Syncfusion.XForms.ComboBox;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.Controls.ComboboxBehavior
{
    public class ComboboxBehavior : Behavior<SfComboBox>
    {
        #region Bindable proeprties

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ComboboxBehavior), null, BindingMode.TwoWay);

        #endregion

        #region Fields

        SfComboBox associatedObject;

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the associated object.
        /// </summary>
        public SfComboBox AssociatedObject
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
        protected override void OnAttachedTo(SfComboBox bindable)
        {
            // This is set before BindingContext, because assigning BindingContext runs the
            // OnBindingContextChanged override, and that override reads
            // AssociatedObject.BindingContext.
            AssociatedObject = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += Bindable_BindingContextChanged;
            bindable.SelectionChanged += Bindable_SelectionChanged;
            base.OnAttachedTo(bindable);
        }

        /// <summary>
        /// Performs actions when detaching.
        /// </summary>
        protected override void OnDetachingFrom(SfComboBox bindable)
        {
            bindable.BindingContextChanged -= Bindable_BindingContextChanged;
            bindable.SelectionChanged -= Bindable_SelectionChanged;
            base.OnDetachingFrom(bindable);
            AssociatedObject = null;
        }

        #endregion

        #region Private methods

        void Bindable_BindingContextChanged(object sender, EventArgs e)
        {
            OnBindingContextChanged();
        }

        /// <summary>
        /// Does nothing while Command is unbound. Otherwise the same event arguments go to both
        /// CanExecute and Execute, so a command that refuses them is skipped without notice.
        /// Exceptions thrown by the command are not caught here.
        /// </summary>
        void Bindable_SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e)
        {
            if (Command == null)
                return;

            if (Command.CanExecute(e))
                Command.Execute(e);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // This may assign null when the combo box loses its context.
            BindingContext = AssociatedObject.BindingContext;
        }
        #endregion
    }
}
