/*
 * Chooses the template for a release-note item from the ReleaseNote_ExtendedItemLayout user
 * setting, resolved through DependencyService on every call. With the extended layout, an item
 * with a non-empty location gets ExtendedWithLocationTemplate and one without gets
 * ExtendedTemplate. Otherwise, or after an error reading settings, DefaultTemplate is used.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Models.OrderMove.OrderMovePage;
using IXVOTRO.Models.ReceiveNote.ReceiveNotePage;
using IXVOTRO.Models.ReleaseNote.ReleaseNoteList;
using IXVOTRO.Models.ReleaseNote.ReleaseNotePage;
using System;
using Xamarin.Forms;

namespace IXVOTRO.Helpers.DataTemplateSelectors
{
    class ReleaseNoteItemsSelector : DataTemplateSelector
    {
        #region "Templates"
        public DataTemplate DefaultTemplate { get; set; }
        public DataTemplate ExtendedTemplate { get; set; }
        public DataTemplate ExtendedWithLocationTemplate { get; set; }
        #endregion

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A wrong item type throws from this cast before the try is entered. A null item
            // counts as having no location.
            ReleaseNoteItemModel mde_Item =  ((ReleaseNoteItemModel)item);

            try
            {
                if (Xamarin.Forms.DependencyService.Resolve<AppEngine.AppEngine>().AppConfigurationIXVOTRO.UserSettings.ReleaseNoteSettings.ReleaseNote_ExtendedItemLayout )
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
