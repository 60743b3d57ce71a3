/*
 * Represents one entry in a multi-select list: running SelectItemCommand toggles IsSelected and
 * sends a MultiselectListItemMessage carrying this item through the default
 * WeakReferenceMessenger, so listeners learn of the change.
 */
using System.Windows.Input;
using Xamarin.Forms;


using CommunityToolkit.Mvvm.Messaging;
using IXVOTRO.Messages.Settings;

namespace IXVOTRO.Models.MultiselectList
{
    public class MultiselectListItemModel
    {
        private string prp_Name;

        public string Name 
        {
            get => prp_Name;
            set 
            {
                prp_Name = value;
            }
        }

        public bool IsSelected { get; set; }

        private Command selectItemCommand;
        /// <summary>
        /// Built on first read and reused afterwards.
        /// </summary>
        public ICommand SelectItemCommand =>
            selectItemCommand ?? (selectItemCommand = new Command(SelectItem));

        private void SelectItem()
        {
            IsSelected = IsSelected ? false : true;

            WeakReferenceMessenger.Default.Send(new MultiselectListItemMessage(this));
        }
    }
}
