/*
 * Chooses the template for a receive-note item from the ReceiveNote_ExtendedItemLayout user
 * setting, read through DependencyService on every call. With the extended layout, the choice
 * depends on whether the item has a non-empty location. Otherwise, or when reading the settings
 * fails, DefaultTemplate is returned.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Models.ReceiveNote.ReceiveNoteList;
using IXVOTRO.Models.ReceiveNote.ReceiveNotePage;
using System;
using Xamarin.Forms;

namespace IXVOTRO.Helpers.DataTemplateSelectors
{
    /// <summary>
    /// IXVOTRO - Prijemky - vyber zobrazenia jednotlivych poloziek prijemky
    /// </summary>
    public class ReceiveNoteItemsSelector : DataTemplateSelector
    {
        #region "Templates"

        public DataTemplate DefaultTemplate { get; set; }
        public DataTemplate ExtendedTemplate { get; set; }
        public DataTemplate ExtendedWithLocationTemplate { get; set; }
        #endregion
        public ReceiveNoteItemsSelector()
        {
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The cast happens before the try, so a wrong item type is not caught. A null item is
            // handled as one without a location.
            ReceiveNoteItemModel mde_Item = ((ReceiveNoteItemModel)item);

            try
            {
                if (Xamarin.Forms.DependencyService.Resolve<AppEngine.AppEngine>().AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNote_ExtendedItemLayout)
                {
                    if (String.IsNullOrEmpty(mde_Item?.Location))
                        return ExtendedTemplate;
                    else
                        return ExtendedWithLocationTemplate;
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
