/*
 * Generic behavior base that remembers the control it is attached to and keeps its own
 * BindingContext in step with that control's. This lets bindings declared on a derived behavior
 * resolve against the control's view model. Attaching stores the control, copies a non-null
 * context, then listens for context changes. Detaching removes the listener and clears the stored
 * control.
 */
using Xamarin.Forms;

namespace IXVOTRO.Behaviors
{
    public class BehaviorBase<T> : Behavior<T> where T : BindableObject
    {
        #region Fields

        T associatedObject;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the associated object.
        /// </summary>
        public T AssociatedObject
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

        #endregion

        #region Overrides

        /// <summary>
        /// Performs actions when attached to bindable object.
        /// </summary>
        protected override void OnAttachedTo(T bindable)
        {
            base.OnAttachedTo(bindable);

            // This is stored before BindingContext is set, because setting BindingContext runs the
            // OnBindingContextChanged override below, and that override reads AssociatedObject.
            AssociatedObject = bindable;

            if (bindable.BindingContext != null)
                BindingContext = bindable.BindingContext;

            bindable.BindingContextChanged += OnBindingContextChanged;
        }

        /// <summary>
        /// Performs actions when detaching.
        /// </summary>
        protected override void OnDetachingFrom(T bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.BindingContextChanged -= OnBindingContextChanged;
            AssociatedObject = null;
        }

        #endregion

        #region Private methods

        void OnBindingContextChanged(object sender, System.EventArgs e)
        {
            OnBindingContextChanged();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // This copies the control's context even when it has become null.
            BindingContext = AssociatedObject.BindingContext;
        }
        #endregion
    }
}
