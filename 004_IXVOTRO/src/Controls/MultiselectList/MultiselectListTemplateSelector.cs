/*
 * Chooses between two row templates using the item's IsSelected flag. Every item must be a
 * MultiselectListItemModel; any other item makes the cast null, and reading IsSelected then
 * throws.
 */
using IXVOTRO.Models.MultiselectList;
using Xamarin.Forms;

namespace IXVOTRO.Controls.MultiselectList
{
    public class MultiselectListTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SelectedTemplate { get; set; }
        public DataTemplate UnselectedTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if ((item as MultiselectListItemModel).IsSelected)
                return SelectedTemplate;

            return UnselectedTemplate;
        }
    }
}
