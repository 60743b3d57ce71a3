/*
 * Picks one of four list templates for an order-receipt item from the current user settings, which
 * are resolved through the Xamarin.Forms DependencyService on every selection. The extended-layout
 * setting takes precedence: with it on, the choice between the two extended templates depends on
 * whether the item has a location. With it off, ShowLocationTemplate is used only when sorting is
 * on and the item has a location. Every other case, and any error while reading settings, falls
 * back to DefaultTemplate.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Models.OrderMove.OrderMovePage;
using IXVOTRO.Models.OrderReceived.OrderReceivedPage;
using System;
using Xamarin.Forms;

namespace IXVOTRO.Helpers.DataTemplateSelectors
{
    /// <summary>
    /// IXVOTRO - Prijem materialu - vyber zobrazenia jednotlivych poloziek objednavky
    /// </summary>
    public class OrderReceivedItemsSelector : DataTemplateSelector
    {
        #region "Templates"

        public DataTemplate DefaultTemplate { get; set; }
        public DataTemplate ShowLocationTemplate { get; set; }
        public DataTemplate ExtendedTemplate { get; set; }
        public DataTemplate ExtendedWithLocationTemplate { get; set; }
        #endregion
        public OrderReceivedItemsSelector()
        {
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The cast sits outside the try, so an item of another type throws to the caller. A
            // null item passes the cast and is treated as having no location.
            OrderReceivedItemModel mde_Item = ((OrderReceivedItemModel)item);

            try
            {
                var mde_Setting = Xamarin.Forms.DependencyService.Resolve<AppEngine.AppEngine>().AppConfigurationIXVOTRO.UserSettings.OrderReceivedSettings;
                if (mde_Setting.OrderReceived_ExtendedItemLayout)
                {
                    if (String.IsNullOrEmpty(mde_Item?.Location))
                        return ExtendedTemplate;
                    else
                        return ExtendedWithLocationTemplate;
                }
                else
                {
                    if (mde_Setting.OrderReceived_SortItems)
                    {
                        if (String.IsNullOrEmpty(mde_Item?.Location))
                            return DefaultTemplate;
                        else
                            return ShowLocationTemplate;
                    }
                }
                return DefaultTemplate;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            return DefaultTemplate;
        }
    }
}
