/*
 * Lets XAML bind a command to any event of a CollectionView chosen by name at runtime. When the
 * behavior is attached, it finds the named event by reflection, builds a delegate of that event's
 * handler type pointing at z_OnEvent and subscribes it. On detaching, it removes that same
 * delegate. Each raised event passes its argument to Command, through Converter when one is set,
 * provided CanExecute allows it. The converter class below hands the argument on unchanged.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.Behaviors.CollectionViewBehavior
{
    /// <summary>
    /// Spustí Command pri udalosti zoznamu (EventName, napr. "SelectionChanged"); parametrom je
    /// argument udalosti, prevedený cez Converter, ak je nastavený.
    /// </summary>
    public class CollectionViewBehavior : BehaviorBase<CollectionView>
    {
        #region Bindable properties
        /// <summary>
        /// EventName is read only in OnAttachedTo, so changing it after the behavior is attached
        /// does not move the subscription to another event.
        /// </summary>
        public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(CollectionViewBehavior), null);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(CollectionViewBehavior), null);
        public static readonly BindableProperty ConverterProperty = BindableProperty.Create(nameof(Converter), typeof(IValueConverter), typeof(CollectionViewBehavior), null);
        #endregion

        #region Fields
        /// <summary>
        /// These hold the event and the delegate subscribed in OnAttachedTo, so that
        /// OnDetachingFrom can remove that exact delegate instance.
        /// </summary>
        private EventInfo prv_EventInfo;
        private Delegate prv_EventHandler;
        #endregion

        #region Properties
        public string EventName
        {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public IValueConverter Converter
        {
            get { return (IValueConverter)GetValue(ConverterProperty); }
            set { SetValue(ConverterProperty, value); }
        }
        #endregion

        #region Overrides
        protected override void OnAttachedTo(CollectionView bindable)
        {
            base.OnAttachedTo(bindable);

            // With no event name, the behavior attaches but never subscribes, and Command is never
            // called.
            if (string.IsNullOrEmpty(EventName))
                return;

            // GetRuntimeEvent searches the runtime type of the view, so events declared on a
            // CollectionView subclass are found as well. An unknown name throws at attach time,
            // not when the event would fire.
            prv_EventInfo = bindable.GetType().GetRuntimeEvent(EventName);
            if (prv_EventInfo == null)
                throw new ArgumentException(string.Format("CollectionViewBehavior: event '{0}' not found.", EventName));

            // GetDeclaredMethod also finds the private z_OnEvent. Because its parameters are
            // (object, object), CreateDelegate can bind it, closed over this instance, to any
            // handler type whose sender and argument are reference types, such as
            // EventHandler<SelectionChangedEventArgs>.
            MethodInfo lc_Method = typeof(CollectionViewBehavior).GetTypeInfo().GetDeclaredMethod(nameof(z_OnEvent));
            prv_EventHandler = lc_Method.CreateDelegate(prv_EventInfo.EventHandlerType, this);
            prv_EventInfo.AddEventHandler(bindable, prv_EventHandler);
        }

        protected override void OnDetachingFrom(CollectionView bindable)
        {
            // The null check covers a behavior that attached without an EventName and so never
            // subscribed.
            if (prv_EventInfo != null && prv_EventHandler != null)
                prv_EventInfo.RemoveEventHandler(bindable, prv_EventHandler);
            prv_EventInfo = null;
            prv_EventHandler = null;

            base.OnDetachingFrom(bindable);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// The converter gets object as its target type, no parameter and the current UI culture.
        /// CanExecute is asked with the converted value, the same value that Execute receives.
        /// </summary>
        private void z_OnEvent(object sender, object eventArgs)
        {
            if (Command == null)
                return;

            object lc_Parameter = eventArgs;
            if (Converter != null)
                lc_Parameter = Converter.Convert(eventArgs, typeof(object), null, CultureInfo.CurrentUICulture);

            if (Command.CanExecute(lc_Parameter))
                Command.Execute(lc_Parameter);
        }
        #endregion
    }

    /// <summary>
    /// Podá príkazu výber zoznamu tak, ako ho príkazy výberu čítajú: celý SelectionChangedEventArgs
    /// (vybraná položka je v CurrentSelection), lebo všetky sú Command&lt;SelectionChangedEventArgs&gt;.
    /// </summary>
    public class SelectionChangedEventArgsToSelectedItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The event argument is returned as is, so a selection command receives the full
            // SelectionChangedEventArgs.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
