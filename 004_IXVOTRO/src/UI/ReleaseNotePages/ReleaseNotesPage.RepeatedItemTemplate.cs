/*
 * Builds the row template for a release note list, where each row is a vertical stack of five
 * labels (date, number, total price, partner name, partner address) tinted by a bound color value.
 */
using Solletia.OBERON.UI;
using Solletia.OBERON.Basic;
using Syncfusion.SfListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IXVOTRO.Helpers;
using IXVOTRO.Localization;
using IXVOTRO.Models.ReleaseNote.ReleaseNotes;
using System.Net.NetworkInformation;
using System.Threading.Tasks.Sources;
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.ApplicationEnvironment.Enums;
using CommunityToolkit.Mvvm.Input;
using Rg.Plugins.Popup.Extensions;
using IXVOTRO.UI.SalesPages;
using IXVOTRO.Services;
using System;

namespace IXVOTRO.UI.ReleaseNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReleaseNotesPage : ContentPage, IDisposable
	{
        #region Private Properties
        bool bIsInitialized = false;
        bool bShowStockOut;
        #endregion

        #region Layout
        /// <summary>
        /// The template calls this lambda whenever the list needs a new row, so every row gets its
        /// own label and layout instances, and the bindings resolve against that row's binding
        /// context.
        /// </summary>
        private static DataTemplate CreateReleaseNoteItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var documentDateLabel = new Label();
                // nameof yields only the property name, so a row context that lacks this property
                // shows an empty label rather than throwing.
                documentDateLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteModel.Document_Date));

                var documentNumberLabel = new Label();
                documentNumberLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteModel.Document_Number));

                var totalPriceLabel = new Label();
                totalPriceLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteModel.TotalPrice));

                var partnerNameLabel = new Label();
                partnerNameLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteModel.BusinessPartner_Name));

                var partnerAddressLabel = new Label();
                partnerAddressLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteModel.BusinessPartner_AddressStreetWithCity));

                // A StackLayout stacks vertically by default, so this order sets the top-to-bottom
                // order in each row.
                var itemLayout = new StackLayout
                {
                    Children =
                    {
                        documentDateLabel,
                        documentNumberLabel,
                        totalPriceLabel,
                        partnerNameLabel,
                        partnerAddressLabel
                    }
                };
                // Labels are transparent by default, so this bound color fills the whole row.
                itemLayout.SetBinding(VisualElement.BackgroundColorProperty, nameof(ReleaseNoteModel.StockOutColorValue));

                return itemLayout;
            });
        }
        #endregion
	}
}
