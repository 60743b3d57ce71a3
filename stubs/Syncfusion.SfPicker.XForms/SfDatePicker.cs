// Stand-in for Syncfusion's SfDatePicker (assembly Syncfusion.SfPicker.XForms), which the tree cannot get here.
// A view that, while IsOpen, shows HeaderText, a Xamarin.Forms DatePicker on Date and an OK button; a changed Date
// raises DateSelected (DateChangedEventArgs of the Syncfusion.Core.XForms stand-in), OK runs OkCommand and closes it.
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Syncfusion.XForms.Pickers
{
    public class SfDatePicker : ContentView
    {
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfDatePicker), false,
            propertyChanged: (b, o, n) => ((SfDatePicker)b).z_Show((bool)n));
        public static readonly BindableProperty DateProperty = BindableProperty.Create(nameof(Date), typeof(DateTime), typeof(SfDatePicker), DateTime.Today, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfDatePicker)b).DateSelected?.Invoke(b, new DateChangedEventArgs(n)));
        public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(SfDatePicker), null);
        public static readonly BindableProperty OkCommandProperty = BindableProperty.Create(nameof(OkCommand), typeof(ICommand), typeof(SfDatePicker), null);

        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }
        public DateTime Date { get => (DateTime)GetValue(DateProperty); set => SetValue(DateProperty, value); }
        public string HeaderText { get => (string)GetValue(HeaderTextProperty); set => SetValue(HeaderTextProperty, value); }
        public ICommand OkCommand { get => (ICommand)GetValue(OkCommandProperty); set => SetValue(OkCommandProperty, value); }

        public event EventHandler<DateChangedEventArgs> DateSelected;

        public SfDatePicker()
        {
            IsVisible = false;
        }

        private void z_Show(bool u_Open)
        {
            IsVisible = u_Open;
            if (!u_Open)
            {
                Content = null;
                return;
            }

            Label lc_Header = new Label();
            lc_Header.SetBinding(Label.TextProperty, new Binding(nameof(HeaderText), source: this));

            // Date is edited through a plain Xamarin.Forms DatePicker, unlike Syncfusion, whose
            // picker shows its own columns for day, month and year.
            DatePicker lc_DatePicker = new DatePicker();
            lc_DatePicker.SetBinding(DatePicker.DateProperty, new Binding(nameof(Date), BindingMode.TwoWay, source: this));

            // Only an OK button is built, while Syncfusion's footer also offers a Cancel button.
            Button lc_OK = new Button { Text = "OK" };
            lc_OK.Clicked += (s, e) =>
            {
                if (OkCommand != null && OkCommand.CanExecute(null))
                    OkCommand.Execute(null);
                IsOpen = false;
            };

            Content = new StackLayout { Children = { lc_Header, lc_DatePicker, lc_OK } };
        }
    }
}
