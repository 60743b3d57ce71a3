/*
 * Builds the picker page in code, binding each control by name to view-model properties on the
 * page's BindingContext.
 */
using Xamarin.Forms;
using IXVOTRO.UI.CommonViewModels.StockDocumentItemPicker;

namespace IXVOTRO.UI.CommonPages.StockDocumentItemPicker;

public partial class StockDocumentItemPickerPage : ContentPage
{
	public StockDocumentItemPickerPage()
	{
		InitializeComponent();
	}

	/// <summary>
	/// The busy overlay is added last and spans all three rows, so it draws over the list.
	/// </summary>
	private void InitializeComponent()
	{
		var backButton = new ToolbarItem();
		backButton.SetBinding(MenuItem.CommandProperty, nameof(StockDocumentItemPickerViewModel.BackCommand));
		ToolbarItems.Add(backButton);

		var countLabel = new Label();
		countLabel.SetBinding(Label.TextProperty, nameof(StockDocumentItemPickerViewModel.StockDocumentItem_Count));

		var demoLabel = new Label { Text = "DEMO" };
		demoLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(StockDocumentItemPickerViewModel.IsDemo));

		fro_ListView_StockcardPicker = new CollectionView { SelectionMode = SelectionMode.Single };
		fro_ListView_StockcardPicker.SetBinding(ItemsView.ItemsSourceProperty, nameof(StockDocumentItemPickerViewModel.StockDocumentItemPickerModel_List), BindingMode.TwoWay);
		fro_ListView_StockcardPicker.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, nameof(StockDocumentItemPickerViewModel.StockDocumentItemSelectedCommand), BindingMode.TwoWay);

		var activityIndicator = new ActivityIndicator
		{
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center
		};
		activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(StockDocumentItemPickerViewModel.IsRunning), BindingMode.TwoWay);
		activityIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(StockDocumentItemPickerViewModel.IsRunning), BindingMode.TwoWay);

		var busyOverlay = new Grid();
		busyOverlay.SetBinding(VisualElement.IsVisibleProperty, nameof(StockDocumentItemPickerViewModel.IsRunning), BindingMode.TwoWay);
		busyOverlay.Children.Add(activityIndicator);

		var contentGrid = new Grid
		{
			RowDefinitions =
			{
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Star }
			}
		};
		contentGrid.Children.Add(countLabel, 0, 0);
		contentGrid.Children.Add(demoLabel, 0, 1);
		contentGrid.Children.Add(fro_ListView_StockcardPicker, 0, 2);
		contentGrid.Children.Add(busyOverlay, 0, 0);
		Grid.SetRowSpan(busyOverlay, 3);

		Content = contentGrid;
	}
}
