/*
 * Builds the page in code as a four-row grid, with the third, star-sized row giving the
 * serial-number list the space left over.
 */
using System;
using IXVOTRO.UI.CommonViewModels.SerialNumbers;
using Xamarin.Forms;

namespace IXVOTRO.UI.CommonPages.SerialNumbers
{
	public partial class SerialNumbersPage : ContentPage, IDisposable
	{
		public SerialNumbersPage(SerialNumbersViewModel viewModel)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			SerialNumbers = this;

			var backButton = new Button { Text = "Back" };
			backButton.SetBinding(Button.CommandProperty, nameof(SerialNumbersViewModel.BackCommand));

			var saveButton = new Button { Text = "Save" };
			saveButton.SetBinding(Button.CommandProperty, nameof(SerialNumbersViewModel.SaveSerialNumbersCommand));

			var nameLabel = new Label { FontAttributes = FontAttributes.Bold };
			nameLabel.SetBinding(Label.TextProperty, "StockCardModel.Name");

			var amountLabel = new Label();
			amountLabel.SetBinding(Label.TextProperty, nameof(SerialNumbersViewModel.Amount), BindingMode.OneWay);

			var serialNumberAmountLabel = new Label();
			serialNumberAmountLabel.SetBinding(Label.TextProperty, nameof(SerialNumbersViewModel.SerialNumberAmount), BindingMode.OneWay);
			serialNumberAmountLabel.SetBinding(Label.TextColorProperty, nameof(SerialNumbersViewModel.SerialNumbersAmountEqual), BindingMode.OneWay);

			var serialNumberCountLabel = new Label();
			serialNumberCountLabel.SetBinding(Label.TextProperty, nameof(SerialNumbersViewModel.SerialNumber_Count), BindingMode.OneWay);

			fro_ListView_SerialNumbers = new CollectionView();
			fro_ListView_SerialNumbers.SetBinding(ItemsView.ItemsSourceProperty, nameof(SerialNumbersViewModel.SerialNumberModels));

			var newSerialNumberButton = new Button { Text = "New" };
			newSerialNumberButton.SetBinding(Button.CommandProperty, nameof(SerialNumbersViewModel.NewSerialNumberCommand));

			var header = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children = { backButton, nameLabel, saveButton }
			};

			var amounts = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children = { amountLabel, serialNumberAmountLabel, serialNumberCountLabel }
			};

			var grid = new Grid
			{
				RowDefinitions =
				{
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Star },
					new RowDefinition { Height = GridLength.Auto }
				}
			};
			grid.Children.Add(header, 0, 0);
			grid.Children.Add(amounts, 0, 1);
			grid.Children.Add(fro_ListView_SerialNumbers, 0, 2);
			grid.Children.Add(newSerialNumberButton, 0, 3);

			Content = grid;
		}
	}
}
