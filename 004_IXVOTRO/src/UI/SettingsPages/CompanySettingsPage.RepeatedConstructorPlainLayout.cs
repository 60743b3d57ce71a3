/*
 * Builds the company settings screen in code: a back button plus seven text entries, each bound by
 * path to the view model's company data, inside a scroll view. Bindings are created first and
 * resolve once the constructor assigns the view model as BindingContext.
 */
using IXVOTRO.Resources.Languages;
using IXVOTRO.UI.SettingsViewModels;
using Xamarin.Forms;


namespace IXVOTRO.UI.SettingsPages
{
    public partial class CompanySettingsPage : ContentPage
    {
        public CompanySettingsPage ()
        {
            InitializeComponent();

			// Replaces whatever content InitializeComponent set, since it assigns Content.
			BuildLayout();

			BindingContext = new CompanySettingsViewModel();
		}

		private void BuildLayout()
		{
			var backButton = new Button();
			backButton.SetBinding(Button.CommandProperty, nameof(CompanySettingsViewModel.BackCommand));

			var fields = new StackLayout();
			// The fields stack's IsEnabled follows the view model's IsDemo value.
			fields.SetBinding(IsEnabledProperty, nameof(CompanySettingsViewModel.IsDemo));
			fields.Children.Add(CreateEntry("CompanyModel.Name"));
			fields.Children.Add(CreateEntry("CompanyModel.BranchName"));
			fields.Children.Add(CreateEntry("CompanyModel.Address"));
			fields.Children.Add(CreateEntry("CompanyModel.WebPage"));
			fields.Children.Add(CreateEntry("CompanyModel.IdentificationNumber"));
			fields.Children.Add(CreateEntry("CompanyModel.IdentificationNumber_TAX"));
			fields.Children.Add(CreateEntry("CompanyModel.IdentificationNumber_VAT"));

			var layout = new StackLayout();
			layout.Children.Add(backButton);
			layout.Children.Add(fields);

			Content = new ScrollView { Content = layout };
		}

		private static Entry CreateEntry(string path)
		{
			var entry = new Entry();
			// TwoWay writes user edits back through the dotted path, so "CompanyModel.Name" sets
			// Name on the view model's CompanyModel object.
			entry.SetBinding(Entry.TextProperty, new Binding(path, BindingMode.TwoWay));
			return entry;
		}
	}
}
