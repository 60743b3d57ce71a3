/*
 * Template selector that returns UnselectedTemplate for every item, whatever the item's type or
 * state. No cast is made, so items of any type, including null, are accepted.
 */
using IXVOTRO.Models.Common.SerialNumbers;
using Xamarin.Forms;

namespace IXVOTRO.Controls.MultiselectList
{
    public class SerialNumberListTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SelectedTemplate { get; set; }
        public DataTemplate UnselectedTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return UnselectedTemplate;
        }
    }
}
