using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace IXVOTRO.Behaviors.CollectionViewBehavior
{
    /// <summary>
    /// Pri udalosti zoznamu (EventName, napr. SelectionChanged) vykoná Command; argument udalosti
    /// prejde cez Converter (ak je zadaný) a stane sa parametrom príkazu.
    /// </summary>
    public class CollectionViewBehavior : BehaviorBase<View>
    {
        public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(CollectionViewBehavior), null);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(CollectionViewBehavior), null);
        public static readonly BindableProperty ConverterProperty = BindableProperty.Create(nameof(Converter), typeof(IValueConverter), typeof(CollectionViewBehavior), null);

        Delegate lc_EventHandler;
        EventInfo lc_EventInfo;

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

        protected override void OnAttachedTo(View u_Bindable)
        {
            base.OnAttachedTo(u_Bindable);
            if (string.IsNullOrEmpty(EventName))
                return;

            lc_EventInfo = u_Bindable.GetType().GetRuntimeEvent(EventName);
            if (lc_EventInfo == null)
                throw new ArgumentException($"CollectionViewBehavior: udalosť '{EventName}' neexistuje.");

            MethodInfo lc_Method = typeof(CollectionViewBehavior).GetTypeInfo().GetDeclaredMethod(nameof(z_OnEvent));
            lc_EventHandler = lc_Method.CreateDelegate(lc_EventInfo.EventHandlerType, this);
            lc_EventInfo.AddEventHandler(u_Bindable, lc_EventHandler);
        }

        protected override void OnDetachingFrom(View u_Bindable)
        {
            if (lc_EventInfo != null && lc_EventHandler != null)
                lc_EventInfo.RemoveEventHandler(u_Bindable, lc_EventHandler);
            lc_EventInfo = null;
            lc_EventHandler = null;
            base.OnDetachingFrom(u_Bindable);
        }

        void z_OnEvent(object u_Sender, object u_EventArgs)
        {
            if (Command == null)
                return;

            // Príkazy výberových stránok (Command<SelectionChangedEventArgs>) berú samotný argument
            // udalosti; ostatným ide hodnota z Converter.
            Type lc_CommandType = Command.GetType();
            bool lc_TakesEventArgs = lc_CommandType.IsGenericType && lc_CommandType.GetGenericArguments()[0].IsInstanceOfType(u_EventArgs);
            object lc_Parameter = Converter != null && !lc_TakesEventArgs ? Converter.Convert(u_EventArgs, typeof(object), null, CultureInfo.CurrentUICulture) : u_EventArgs;
            if (Command.CanExecute(lc_Parameter))
                Command.Execute(lc_Parameter);
        }
    }

    /// <summary>
    /// SelectionChangedEventArgs -> prvá vybraná položka (null, ak výber zrušený).
    /// </summary>
    public class SelectionChangedEventArgsToSelectedItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as SelectionChangedEventArgs)?.CurrentSelection?.FirstOrDefault();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
