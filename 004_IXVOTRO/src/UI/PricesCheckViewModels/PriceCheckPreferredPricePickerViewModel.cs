using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;


using IXVOTRO.UI;

namespace IXVOTRO.UI.PricesCheckViewModels
{
	public class PriceCheckPreferredPricePickerViewModel : BaseViewModel
	{
		#region Bindable Commands
		/// <summary> Property backing for a go back command </summary>
		ICommand _BackCommand;

		/// <summary> Property to get/set the go back command </summary>
		public ICommand BackCommand
		{
			get { return _BackCommand; }

			private set
			{
				if (Equals(_BackCommand, value)) return;
				_BackCommand = value;
				OnPropertyChanged(nameof(BackCommand));
			}
		}
		#endregion



		#region Constructor

		public PriceCheckPreferredPricePickerViewModel()
		{
			try
			{
				// Commands are created before loading, so a failure while loading still leaves the
				// back command in place.
				InitializeCommands();

				z_LoadProperties();
			}
			catch (Exception ex)
			{
				_AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()}: Constructor {ex.Message}.");
			}
		}
		#endregion


		#region Preferred Price Properties
		/// <summary> Property to return a Preferred_Price_List by looking up a Preferred Price List for the Configuration. </summary>
		public List<string> PreferredPrice_List
		{
			get
			{
				try
				{
					return _AppEngine.AppConfigurationIXVOTRO.UserSettings.PriceCheckSettings.PreferredPrice_List;
				}
				catch (Exception ex)
				{
					_AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - PreferredPrice_List: Property {ex.Message}.");
					// An empty list keeps the picker bindable after a lookup failure.
					return new List<string>();
				}
			}
		}


		/// <summary> Property-backing for the SelectedPreferredPrice (to picker). </summary>
		string _SelectedPreferredPrice;

		/// <summary> Property to GET and BIND the SelectedPreferredPrice. </summary>
		public string SelectedPreferredPrice
		{
			get => _SelectedPreferredPrice;

			set
			{
				// Ordinal comparison, so values differing only in case or culture still count as a
				// change and get saved.
				if (string.Equals(_SelectedPreferredPrice, value, StringComparison.Ordinal)) return;
				// A null from the picker, such as when its items are cleared, never overwrites or
				// saves the stored key.
				if (value == null) return;

				// Every accepted value is written to the settings and saved at once, including the
				// one chosen while loading.
				_SelectedPreferredPrice = value;

				_AppEngine.AppConfigurationIXVOTRO.UserSettings.PriceCheckSettings.PreferredPriceKey = value;
				_AppEngine.AppConfigurationIXVOTRO.UserSettings.PriceCheckSettings.Save();

				OnPropertyChanged(nameof(SelectedPreferredPrice));
			}
		}

		#endregion



		#region Initialize Commands

		/// <summary> Create commands for the controls. </summary>
		void InitializeCommands()
		{
			try
			{
				BackCommand = new Command(async () => { await GoBack(); });
			}
			catch (Exception ex)
			{
				_AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - InitializeCommands: {ex.Message}.");
			}
		}
		#endregion



		#region Load Properties
		void z_LoadProperties()
		{
			try
			{
				// try and retrieve the preferred price from the list.
				if (PreferredPrice_List != null)
				{
					// Where/FirstOrDefault yields null when no entry matches the saved key, and
					// IndexOf(null) then gives -1, so the first entry is chosen instead.
					int index = PreferredPrice_List.IndexOf
						(
							PreferredPrice_List.Where
							(
								PreferredPrice => PreferredPrice == _AppEngine.AppConfigurationIXVOTRO.UserSettings.PriceCheckSettings.PreferredPriceKey
							)
							.FirstOrDefault()
						);

					if (index >= 0)
					{
						SelectedPreferredPrice = PreferredPrice_List[index];
					}
					else
					{
						// An empty list makes this index throw; the catch below only logs it,
						// leaving no selection.
						SelectedPreferredPrice = PreferredPrice_List[0];
					}
				}
			}
			catch (Exception ex)
			{
				_AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - z_LoadProperties: {ex.Message}.");
			}
		}
		#endregion
	}
}
