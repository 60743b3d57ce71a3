/*
 * Supplies the stock card detail page with Binding objects whose paths resolve against the page's
 * binding context. Card type, production classification and four numbered price entries are
 * reached through StockCardDetailModel, while the edit flag is read directly. Each property is
 * static and expression-bodied, so every read builds a new Binding rather than returning a shared
 * instance.
 */
using System;
using Xamarin.Forms;

namespace IXVOTRO.UI.CommonPages.StockCard
{
    public partial class StockCardDetailPage : ContentPage, IDisposable
    {
        /// <summary>
        /// No mode or converter is set, so the target property's own default mode decides the
        /// direction of updates.
        /// </summary>
        private static BindingBase SelectedCardTypeBinding => new Binding("StockCardDetailModel.SelectedCardType");

        /// <summary>
        /// This path sits on the binding context itself, not under StockCardDetailModel.
        /// </summary>
        private static BindingBase IsEditableBinding => new Binding("IsEditable");

        private static BindingBase ProductionClassificationBinding => new Binding("StockCardDetailModel.ProductionClassification");

        /// <summary>
        /// Price paths run two levels deep. A replaced price model is only picked up when
        /// StockCardDetailModel raises a change notification for that property.
        /// </summary>
        private static BindingBase Price1ModelNameBinding => new Binding("StockCardDetailModel.Price1Model.Name");

        private static BindingBase Price1ModelAdditionalChargeBinding => new Binding("StockCardDetailModel.Price1Model.AdditionalCharge");

        private static BindingBase Price1ModelPriceWithouthVATBinding => new Binding("StockCardDetailModel.Price1Model.PriceWithouthVAT");

        private static BindingBase Price1ModelPriceWithVATBinding => new Binding("StockCardDetailModel.Price1Model.PriceWithVAT");

        private static BindingBase Price2ModelNameBinding => new Binding("StockCardDetailModel.Price2Model.Name");

        private static BindingBase Price2ModelAdditionalChargeBinding => new Binding("StockCardDetailModel.Price2Model.AdditionalCharge");

        private static BindingBase Price2ModelPriceWithouthVATBinding => new Binding("StockCardDetailModel.Price2Model.PriceWithouthVAT");

        private static BindingBase Price2ModelPriceWithVATBinding => new Binding("StockCardDetailModel.Price2Model.PriceWithVAT");

        private static BindingBase Price3ModelNameBinding => new Binding("StockCardDetailModel.Price3Model.Name");

        private static BindingBase Price3ModelAdditionalChargeBinding => new Binding("StockCardDetailModel.Price3Model.AdditionalCharge");

        private static BindingBase Price3ModelPriceWithouthVATBinding => new Binding("StockCardDetailModel.Price3Model.PriceWithouthVAT");

        private static BindingBase Price3ModelPriceWithVATBinding => new Binding("StockCardDetailModel.Price3Model.PriceWithVAT");

        private static BindingBase Price4ModelNameBinding => new Binding("StockCardDetailModel.Price4Model.Name");

        /// <summary>
        /// The entry number in the path selects which price model is read, here Price4Model.
        /// </summary>
        private static BindingBase Price4ModelAdditionalChargeBinding => new Binding("StockCardDetailModel.Price4Model.AdditionalCharge");
    }
}
