/*
 * Chooses between two row templates using the item's IsSelected flag. Every item must be a
 * ProductionSerialModel; any other item makes the cast null, and reading IsSelected then throws.
 */
using IXVOTRO.Models.Common.SerialNumbers;
using Xamarin.Forms;

namespace IXVOTRO.Controls.MultiselectList
{
    public class ProductionListTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SelectedTemplate { get; set; }
        public DataTemplate UnselectedTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if ((item as ProductionSerialModel).IsSelected)
                return SelectedTemplate;

            return UnselectedTemplate;
        }
    }
}
