/*
 * A generic base for behaviors that keeps a reference to the object it is attached to and mirrors
 * that object's BindingContext onto itself. This lets bindings declared on a derived behavior
 * resolve against the same data as the control. Attaching stores the object, copies any non-null
 * context and subscribes to context changes. Detaching unsubscribes and clears the reference, in
 * that order.
 */
using Xamarin.Forms;

namespace IXVOTRO.Controls.SfTabView
{
    public class BehaviorBase<T> : Behavior<T> where T : BindableObject
    {
        #region Properties

        T associatedObject;
        /// <summary>
        /// Gets the associated bindable object
        /// </summary>
        /// <value>The associated bindable object.</value>
        public T AssociatedObject
        {
            get => associatedObject;

            private set
            {
                if (object.Equals(associatedObject, value))
                    return;
                associatedObject = value;
                OnPropertyChanged(nameof(AssociatedObject));
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Calls when the behavior attached to an object.
        /// </summary>
        /// <param name="bindable">Bindable.</param>
        protected override void OnAttachedTo(T bindable)
        {
            base.OnAttachedTo(bindable);
            // This is stored before the event subscription because the context handler reads
            // AssociatedObject.
            AssociatedObject = bindable;

            // A null context is not copied at attach time, so the behavior keeps whatever context
            // it already had until the object raises BindingContextChanged.
            if (bindable.BindingContext != null)
            {
                BindingContext = bindable.BindingContext;
            }

            bindable.BindingContextChanged += OnBindingContextChanged;
        }

        /// <summary>
        /// Calls when the behavior dettached from an object.
        /// </summary>
        /// <param name="bindable">Bindable.</param>
        protected override void OnDetachingFrom(T bindable)
        {
            base.OnDetachingFrom(bindable);
            // Unsubscribing comes before AssociatedObject is cleared, so the handler cannot run
            // once the reference is null.
            bindable.BindingContextChanged -= OnBindingContextChanged;
            AssociatedObject = null;
        }

        /// <summary>
        /// Adapts the object's event signature to the override below.
        /// </summary>
        void OnBindingContextChanged(object sender, System.EventArgs e)
        {
            OnBindingContextChanged();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Copies the attached object's current context. This relies on AssociatedObject having
            // been set by OnAttachedTo.
            BindingContext = AssociatedObject.BindingContext;
        }
        #endregion
    }
}
