/*
 * Extends a Zalvono_Entry in two ways: a length limit that undoes any edit making the text longer
 * than MaxLength, and a bound command that runs when the entry's Completed event fires. The
 * behavior mirrors the entry's binding context so that Command can bind to the same view model.
 * Attaching subscribes to text, context and completion events. Detaching removes all three and
 * clears AssociatedObject.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.Controls.EntryBehavior
{
    public class EntryCompleteBehavior : Behavior<Zalvono_Entry.Zalvono_Entry>
    {
        #region Bindable proeprties

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EntryCompleteBehavior), null, BindingMode.TwoWay);

        #endregion

        #region Fields

        /// <summary>
        /// This backs a plain property, not a bindable one, so MaxLength can be set as a literal
        /// but not bound. It starts at 0, so any non-empty text is reverted until a limit is set.
        /// </summary>
        int nMaxLength;

        Zalvono_Entry.Zalvono_Entry associatedObject;

        #endregion

        #region Properties

        public int MaxLength
        {
            get => nMaxLength;
            set
            {
                if (nMaxLength == value)
                    return;

                nMaxLength = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the associated object.
        /// </summary>
        public Zalvono_Entry.Zalvono_Entry AssociatedObject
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
        protected override void OnAttachedTo(Zalvono_Entry.Zalvono_Entry bindable)
        {
            base.OnAttachedTo(bindable);

            AssociatedObject = bindable;
            BindingContext = bindable.BindingContext;
            bindable.TextChanged += OnEntryTextChanged;
            bindable.BindingContextChanged += Bindable_BindingContextChanged;
            bindable.Completed += Bindable_Completed;
        }

        /// <summary>
        /// Performs actions when detaching.
        /// </summary>
        protected override void OnDetachingFrom(Zalvono_Entry.Zalvono_Entry bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.BindingContextChanged -= Bindable_BindingContextChanged;
            bindable.Completed -= Bindable_Completed;
            bindable.TextChanged -= OnEntryTextChanged;
            AssociatedObject = null;
        }

        #endregion

        #region Private methods

        void Bindable_BindingContextChanged(object sender, EventArgs e)
        {
            OnBindingContextChanged();
        }

        /// <summary>
        /// Skipped while Command is unbound; the completion event arguments are passed to both
        /// CanExecute and Execute.
        /// </summary>
        void Bindable_Completed(object sender, EventArgs e)
        {
            if (Command == null)
                return;

            if (Command.CanExecute(e))
                Command.Execute(e);
        }
        /// <summary>
        /// Runs after every text change. Null text is replaced with an empty string, which raises
        /// one more change of length 0. Text longer than MaxLength is set back to the previous
        /// value: with MaxLength 5, typing a sixth character into "abcde" restores "abcde".
        /// Exceptions are written to the console.
        /// </summary>
        private void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            var oEntry = (Entry)sender;

            try
            {
                if (oEntry.Text == null)
                {
                    oEntry.Text = string.Empty;
                }
                else
                {
                    if (oEntry.Text.Length > MaxLength)
                    {
                        // The handler is detached while the old text is restored, so the revert
                        // does not re-enter this method.
                        oEntry.TextChanged -= OnEntryTextChanged;
                        oEntry.Text = e.OldTextValue;
                        oEntry.TextChanged += OnEntryTextChanged;
                    }
                }
            }
            catch (Exception e1)
            {
                Console.WriteLine(e1.Message);
            }

        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // This runs both from the entry's context event and when the behavior's own
            // BindingContext is assigned during attach.
            BindingContext = AssociatedObject.BindingContext;
        }
        #endregion
    }
}
