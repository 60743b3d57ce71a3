/*
 * Holds one received-order line for a bound Xamarin.Forms view, with a required amount, the amount
 * the user enters, and display values for name, variant, location, prices and colours. Setting the
 * user-entered amount drives a small check: it recomputes the verify icon, its colour and the
 * hidden flag, and raises change events so bound views reread them. Display strings are computed
 * on each read through the shared currency formatter. Change notices go through two overloads of
 * one method: one takes a single caller-supplied name, the other takes any number of names.
 */
using IXVOTRO.WebServiceConnector.Utils;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.OBERON.Logging;
using Solletia.OBERON.Shared.ExceptionCategories;
using Syncfusion.SfNumericTextBox.XForms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.Models.OrderReceived
{
    public partial class OrderReceivedPage
    {
        public partial class OrderReceivedItemModel : INotifyPropertyChanged
        {
            
            /// <summary>
            /// Target amount for verification. Its setter raises no event, so the verify icon
            /// refreshes only when the entered amount is set.
            /// </summary>
            private decimal _amountverify_required;

            public decimal AmountVerify_Required
            {
                get => _amountverify_required;
                set { _amountverify_required = value; }
            }

            private decimal _amountverify_UserEntered;

            public decimal AmountVerify_UserEntered
            {
                get => _amountverify_UserEntered;
                // The three derived properties below have no fields of their own. Raising their
                // names here is what makes bound views reread them after each entry.
                set { _amountverify_UserEntered = value; OnPropertyChangedExtended(nameof(VerifyIcon), nameof(VerifyIconColor)); OnPropertyChangedExtended("IsVerifyCountsNotVisible", nameof(IsVerifyCountsNotVisible)); }
            }

            /// <summary>
            /// An entry of 0 means nothing has been checked yet. For example, with 5 required, an
            /// entry of 0 gives "", 5 gives "✓" and 3 gives "❗".
            /// </summary>
            public string VerifyIcon => (AmountVerify_UserEntered == 0) ? "" : ((AmountVerify_UserEntered == AmountVerify_Required) ? "✓" : "❗");
            /// <summary>
            /// Follows the same three cases as the icon. An entry of 0 gives black, a match gives
            /// green and any other value gives red.
            /// </summary>
            public Color VerifyIconColor => (AmountVerify_UserEntered == 0) ? Color.Black : ((AmountVerify_UserEntered == AmountVerify_Required) ? Color.Green : Color.Red);
            /// <summary>
            /// True only while the entry is 0, because only that case yields an empty icon.
            /// </summary>
            public bool IsVerifyCountsNotVisible => string.IsNullOrEmpty(VerifyIcon);


            private string _number;

            public string Number
            {
                get => _number;
                set { _number = value; OnPropertyChangedExtended(nameof(StockCardColor)); }

            }

            private Color _stockCardColor;

            public Color StockCardColor
            {
                get => _stockCardColor;
                set { _stockCardColor = value; OnPropertyChangedExtended(nameof(StockCardColor)); }

            }

            /// <summary>
            /// The value is recomputed on each read and raises no event of its own.
            /// </summary>
            public string Showable_Amount_WithUnit => $"{Basic.Functions.FormatDecimalForDocumentsWithCurrency(AmountVerify_Required)}";

            private bool _hasDiscount;

            public bool HasDiscount
            {
                set { _hasDiscount = value; ; OnPropertyChangedExtended(nameof(PriceColor)); }
                get => _hasDiscount;
            }

            private Color _priceColor;

            public Color PriceColor
            {
                get => _priceColor;
                set { _priceColor = value; OnPropertyChangedExtended(nameof(PriceColor)); }

            }


            public string Showable_Price_WithVAT_Unit => $"{Basic.Functions.FormatDecimalForDocumentsWithCurrency(Price_WithVAT)}";


            private Color _vatPriceColor;

            public Color PriceColor_VAT
            {
                get => _vatPriceColor;
                set { _vatPriceColor = value; OnPropertyChangedExtended(nameof(PriceColor_VAT)); }

            }

            private string name;

            public string Name
            {
                get => name;
                set { name = value; OnPropertyChangedExtended(nameof(Name)); }

            }


            private string variantName;

            public string VariantName
            {
                get => variantName;
                set { variantName = value; OnPropertyChangedExtended(nameof(VariantName)); }

            }

            /// <summary>
            /// Builds the label text around VATRate as it stands when the property is read.
            /// </summary>
            public string Showable_VATRate => $"K.D.V: %{VATRate}";
            public string Showable_Price_WithVAT => $"{Basic.Functions.FormatDecimalForDocumentsWithCurrency(Price_WithVAT)}";


            private string location;

            public string Location
            {
                get => location;
                set { location = value; OnPropertyChangedExtended(nameof(Location)); }
            }

            #region INotifyPropertyChanged Impl.
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// A call with one string binds to this overload. With no argument, the compiler fills
            /// in the calling property's name.
            /// </summary>
            public void OnPropertyChangedExtended([CallerMemberName] string propertyName = null)
            {
                PropertyChangedEventHandler changed = PropertyChanged;
                if (changed == null)
                    return;

                changed(this, new PropertyChangedEventArgs(propertyName));
            }

            /// <summary>
            /// Fires one event for each name in the order given, so a name passed twice is raised
            /// twice. Calls with two or more strings bind here.
            /// </summary>
            public void OnPropertyChangedExtended(params string[] propertyNames)
            {
                PropertyChangedEventHandler changed = PropertyChanged;
                if (changed == null || propertyNames == null)
                    return;


                foreach (string p in propertyNames)
                    changed(this, new PropertyChangedEventArgs(p));
            }


            #endregion



        }
    }
}
