/*
 * Gives the page's bindings plain static calls to read, write and locate properties of a
 * ReceiveNoteItemViewModel and of the ReceiveNoteItemModel it holds. Each getter returns a pair
 * whose second item is true when the value could be read, and the default pair (default value,
 * false) when the view model is null or, for nested paths, when its model is null. Setters write
 * only when that same object is present and otherwise do nothing. Source methods return the
 * objects along each path: one for a direct property, and two for a nested one, first the view
 * model and then its model. All members are static and keep no state of their own.
 */
using IXVOTRO.Models.ReceiveNote.ReceiveNoteItemPage;
using IXVOTRO.UI.ReceiveNoteViewModels;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#nullable disable
namespace IXVOTRO.UI.ReceiveNotePages
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ReceiveNoteItemPage : ContentPage, IDisposable
  {
    /// <summary>
    /// Returns (BackCommand, true). The argument is already typed ReceiveNoteItemViewModel, so the
    /// `is` test only rejects null, and a null view model gives (null, false). Every getter below
    /// that reads a property straight off the view model uses this same test.
    /// </summary>
    private static (ICommand, bool) GetBackCommand(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<ICommand, bool>(viewModel.BackCommand, true) : new ValueTuple<ICommand, bool>();
    }

    /// <summary>
    /// Stores a new command in BackCommand. With a null view model the write is dropped without an
    /// exception. The other direct-property setters in this file follow the same rule.
    /// </summary>
    private static void SetBackCommand(ReceiveNoteItemViewModel viewModel, ICommand value)
    {
      if (!(viewModel is ReceiveNoteItemViewModel))
        return;
      viewModel.BackCommand = value;
    }

    /// <summary>
    /// The view model is the only object on the path to BackCommand, so this returns it alone.
    /// </summary>
    private static object BackCommandSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// Same shape as GetBackCommand: a null view model gives (null, false).
    /// </summary>
    private static (ICommand, bool) GetSaveItemCommand(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<ICommand, bool>(viewModel.SaveItemCommand, true) : new ValueTuple<ICommand, bool>();
    }

    private static void SetSaveItemCommand(ReceiveNoteItemViewModel viewModel, ICommand value)
    {
      if (!(viewModel is ReceiveNoteItemViewModel))
        return;
      viewModel.SaveItemCommand = value;
    }

    private static object SaveItemCommandSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// IsDemo has a getter but no setter here, so values flow only from the view model outward. A
    /// null view model gives (false, false), which the second item separates from a real false.
    /// </summary>
    private static (bool, bool) GetIsDemo(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<bool, bool>(viewModel.IsDemo, true) : new ValueTuple<bool, bool>();
    }

    private static object IsDemoSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// The null-conditional covers two cases, a null view model or a null ReceiveNoteItemModel, and
    /// both give (false, false). For example, a model with HasImage true gives (true, true), while
    /// a view model without a model gives (false, false).
    /// </summary>
    private static (bool, bool) GetHasImage(ReceiveNoteItemViewModel viewModel)
    {
      ReceiveNoteItemModel receiveNoteItemModel = viewModel?.ReceiveNoteItemModel;
      return receiveNoteItemModel != null ? new ValueTuple<bool, bool>(receiveNoteItemModel.HasImage, true) : new ValueTuple<bool, bool>();
    }

    /// <summary>
    /// First link of the nested path to HasImage: the view model that holds ReceiveNoteItemModel.
    /// </summary>
    private static object HasImageViewModelSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// Second link of the path: the model object read from the view model's ReceiveNoteItemModel.
    /// </summary>
    private static object HasImageModelSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel.ReceiveNoteItemModel;

    /// <summary>
    /// ItemImage is read from the view model itself, not from the nested model that supplies
    /// HasImage.
    /// </summary>
    private static (ImageSource, bool) GetItemImage(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<ImageSource, bool>(viewModel.ItemImage, true) : new ValueTuple<ImageSource, bool>();
    }

    private static object ItemImageSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// HasNotImage is read as its own model property rather than as the negation of HasImage. When
    /// the model is missing, both getters return (false, false), so both flags read false together.
    /// </summary>
    private static (bool, bool) GetHasNotImage(ReceiveNoteItemViewModel viewModel)
    {
      ReceiveNoteItemModel receiveNoteItemModel = viewModel?.ReceiveNoteItemModel;
      return receiveNoteItemModel != null ? new ValueTuple<bool, bool>(receiveNoteItemModel.HasNotImage, true) : new ValueTuple<bool, bool>();
    }

    private static object HasNotImageViewModelSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    private static object HasNotImageModelSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel.ReceiveNoteItemModel;

    /// <summary>
    /// Same null rule as the other command getters: (null, false) when the view model is absent.
    /// </summary>
    private static (ICommand, bool) GetOpenStockCardDetailCommand(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<ICommand, bool>(viewModel.OpenStockCardDetailCommand, true) : new ValueTuple<ICommand, bool>();
    }

    private static void SetOpenStockCardDetailCommand(ReceiveNoteItemViewModel viewModel, ICommand value)
    {
      if (!(viewModel is ReceiveNoteItemViewModel))
        return;
      viewModel.OpenStockCardDetailCommand = value;
    }

    private static object OpenStockCardDetailCommandSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// Reads the model's Showable_NumberWithName. A missing model gives (null, false), and no
    /// setter exists for this value.
    /// </summary>
    private static (string, bool) GetNumberWithName(ReceiveNoteItemViewModel viewModel)
    {
      ReceiveNoteItemModel receiveNoteItemModel = viewModel?.ReceiveNoteItemModel;
      return receiveNoteItemModel != null ? new ValueTuple<string, bool>(receiveNoteItemModel.Showable_NumberWithName, true) : new ValueTuple<string, bool>();
    }

    private static object NumberWithNameViewModelSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    private static object NumberWithNameModelSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel.ReceiveNoteItemModel;

    /// <summary>
    /// IsBarcodeVisible is read from the view model, while the BarCode value it goes with lives on
    /// the nested model.
    /// </summary>
    private static (bool, bool) GetIsBarcodeVisible(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<bool, bool>(viewModel.IsBarcodeVisible, true) : new ValueTuple<bool, bool>();
    }

    private static object IsBarcodeVisibleSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// BarCode is read through the nested model, so both a null view model and a null model give
    /// (null, false).
    /// </summary>
    private static (string, bool) GetBarCode(ReceiveNoteItemViewModel viewModel)
    {
      ReceiveNoteItemModel receiveNoteItemModel = viewModel?.ReceiveNoteItemModel;
      return receiveNoteItemModel != null ? new ValueTuple<string, bool>(receiveNoteItemModel.BarCode, true) : new ValueTuple<string, bool>();
    }

    /// <summary>
    /// The guard checks the nested model, not just the view model. A view model without a model
    /// silently drops the new barcode text.
    /// </summary>
    private static void SetBarCode(ReceiveNoteItemViewModel viewModel, string value)
    {
      ReceiveNoteItemModel receiveNoteItemModel = viewModel?.ReceiveNoteItemModel;
      if (receiveNoteItemModel == null)
        return;
      receiveNoteItemModel.BarCode = value;
    }

    private static object BarCodeViewModelSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// The nested model is the object on the path that actually owns BarCode.
    /// </summary>
    private static object BarCodeModelSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel.ReceiveNoteItemModel;

    /// <summary>
    /// Reads the same IsBarcodeVisible property as GetIsBarcodeVisible and returns an identical
    /// pair for any input. A change to how that property is read must be made in both.
    /// </summary>
    private static (bool, bool) GetIsBarcodeVisible2(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<bool, bool>(viewModel.IsBarcodeVisible, true) : new ValueTuple<bool, bool>();
    }

    private static object IsBarcodeVisible2Source(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// A null view model gives (false, false).
    /// </summary>
    private static (bool, bool) GetIsVariantVisible(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<bool, bool>(viewModel.IsVariantVisible, true) : new ValueTuple<bool, bool>();
    }

    private static object IsVariantVisibleSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// VariantSelectedCommand has both a getter and a setter, like the other commands in this file.
    /// </summary>
    private static (ICommand, bool) GetVariantSelectedCommand(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<ICommand, bool>(viewModel.VariantSelectedCommand, true) : new ValueTuple<ICommand, bool>();
    }

    private static void SetVariantSelectedCommand(ReceiveNoteItemViewModel viewModel, ICommand value)
    {
      if (!(viewModel is ReceiveNoteItemViewModel))
        return;
      viewModel.VariantSelectedCommand = value;
    }

    private static object VariantSelectedCommandSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// VariantName lives on the nested model. If either object on the path is null, the result is
    /// (null, false).
    /// </summary>
    private static (string, bool) GetVariantName(ReceiveNoteItemViewModel viewModel)
    {
      ReceiveNoteItemModel receiveNoteItemModel = viewModel?.ReceiveNoteItemModel;
      return receiveNoteItemModel != null ? new ValueTuple<string, bool>(receiveNoteItemModel.VariantName, true) : new ValueTuple<string, bool>();
    }

    /// <summary>
    /// Writes VariantName into the model only when one exists; otherwise the value is dropped.
    /// </summary>
    private static void SetVariantName(ReceiveNoteItemViewModel viewModel, string value)
    {
      ReceiveNoteItemModel receiveNoteItemModel = viewModel?.ReceiveNoteItemModel;
      if (receiveNoteItemModel == null)
        return;
      receiveNoteItemModel.VariantName = value;
    }

    private static object VariantNameViewModelSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    private static object VariantNameModelSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel.ReceiveNoteItemModel;

    /// <summary>
    /// Duplicates GetIsVariantVisible, reading the same property with the same null rule.
    /// </summary>
    private static (bool, bool) GetIsVariantVisible2(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<bool, bool>(viewModel.IsVariantVisible, true) : new ValueTuple<bool, bool>();
    }

    private static object IsVariantVisible2Source(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// Amount has no setter here. A null view model gives (0m, false), so a zero with false means
    /// no value, not a zero amount.
    /// </summary>
    private static (decimal, bool) GetAmount(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<decimal, bool>(viewModel.Amount, true) : new ValueTuple<decimal, bool>();
    }

    private static object AmountSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// A null view model gives (0, false). Without the flag, that zero could not be told apart from
    /// a real count of zero decimal digits.
    /// </summary>
    private static (int, bool) GetSelectQuantityDecimalDigits(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<int, bool>(viewModel.SelectQuantityDecimalDigits, true) : new ValueTuple<int, bool>();
    }

    private static object SelectQuantityDecimalDigitsSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// Unlike the other getters, this one has no null test. It returns the argument itself with
    /// true, so a null view model gives (null, true). It has no source method because no property
    /// is read.
    /// </summary>
    private static (ReceiveNoteItemViewModel, bool) GetViewModel(ReceiveNoteItemViewModel viewModel)
    {
      return new ValueTuple<ReceiveNoteItemViewModel, bool>(viewModel, true);
    }

    /// <summary>
    /// The unit list comes from the nested model, while the chosen Unit below is on the view model.
    /// A missing model gives (null, false).
    /// </summary>
    private static (List<string>, bool) GetAvailableUnits(ReceiveNoteItemViewModel viewModel)
    {
      ReceiveNoteItemModel receiveNoteItemModel = viewModel?.ReceiveNoteItemModel;
      return receiveNoteItemModel != null ? new ValueTuple<List<string>, bool>(receiveNoteItemModel.AvailableUnits_StringList, true) : new ValueTuple<List<string>, bool>();
    }

    private static object AvailableUnitsViewModelSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    private static object AvailableUnitsModelSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel.ReceiveNoteItemModel;

    /// <summary>
    /// Unit is read from and written to the view model directly, not the model that supplies
    /// AvailableUnits.
    /// </summary>
    private static (string, bool) GetUnit(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<string, bool>(viewModel.Unit, true) : new ValueTuple<string, bool>();
    }

    /// <summary>
    /// Drops the write when the view model is null.
    /// </summary>
    private static void SetUnit(ReceiveNoteItemViewModel viewModel, string value)
    {
      if (!(viewModel is ReceiveNoteItemViewModel))
        return;
      viewModel.Unit = value;
    }

    private static object UnitSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// PriceType is the writable choice, and PriceTypes below is the read-only list it sits beside.
    /// </summary>
    private static (string, bool) GetPriceType(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<string, bool>(viewModel.PriceType, true) : new ValueTuple<string, bool>();
    }

    private static void SetPriceType(ReceiveNoteItemViewModel viewModel, string value)
    {
      if (!(viewModel is ReceiveNoteItemViewModel))
        return;
      viewModel.PriceType = value;
    }

    private static object PriceTypeSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// A null view model gives (null, false). No setter exists for this list.
    /// </summary>
    private static (List<string>, bool) GetPriceTypes(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<List<string>, bool>(viewModel.PriceTypes, true) : new ValueTuple<List<string>, bool>();
    }

    private static object PriceTypesSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// PriceFormatted has a getter only, so these accessors never write it back.
    /// </summary>
    private static (string, bool) GetPriceFormatted(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<string, bool>(viewModel.PriceFormatted, true) : new ValueTuple<string, bool>();
    }

    private static object PriceFormattedSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// Same pattern as the other command getters.
    /// </summary>
    private static (ICommand, bool) GetPriceSelectedCommand(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<ICommand, bool>(viewModel.PriceSelectedCommand, true) : new ValueTuple<ICommand, bool>();
    }

    private static void SetPriceSelectedCommand(ReceiveNoteItemViewModel viewModel, ICommand value)
    {
      if (!(viewModel is ReceiveNoteItemViewModel))
        return;
      viewModel.PriceSelectedCommand = value;
    }

    private static object PriceSelectedCommandSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// IsVATSelectionEnabled can be both read and written. A null view model gives (false, false).
    /// </summary>
    private static (bool, bool) GetIsVATSelectionEnabled(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<bool, bool>(viewModel.IsVATSelectionEnabled, true) : new ValueTuple<bool, bool>();
    }

    /// <summary>
    /// Writes the flag only when a view model is present.
    /// </summary>
    private static void SetIsVATSelectionEnabled(ReceiveNoteItemViewModel viewModel, bool value)
    {
      if (!(viewModel is ReceiveNoteItemViewModel))
        return;
      viewModel.IsVATSelectionEnabled = value;
    }

    private static object IsVATSelectionEnabledSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// VATRates is read-only here. The selected entry is kept separately in VATRate_Index and
    /// VATRate_Selected.
    /// </summary>
    private static (List<string>, bool) GetVATRates(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<List<string>, bool>(viewModel.VATRates, true) : new ValueTuple<List<string>, bool>();
    }

    private static object VATRatesSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// Reads VATRate_Index. A null view model gives (0, false), and the false item is the only
    /// thing that separates it from a real index 0, the first entry of VATRates.
    /// </summary>
    private static (int, bool) GetVATRateIndex(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<int, bool>(viewModel.VATRate_Index, true) : new ValueTuple<int, bool>();
    }

    /// <summary>
    /// Stores the index on the view model. Nothing here keeps it in step with VATRate_Selected.
    /// </summary>
    private static void SetVATRateIndex(ReceiveNoteItemViewModel viewModel, int value)
    {
      if (!(viewModel is ReceiveNoteItemViewModel))
        return;
      viewModel.VATRate_Index = value;
    }

    private static object VATRateIndexSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// Same as GetViewModel: returns the argument with true, even when it is null.
    /// </summary>
    private static (ReceiveNoteItemViewModel, bool) GetViewModel2(ReceiveNoteItemViewModel viewModel)
    {
      return new ValueTuple<ReceiveNoteItemViewModel, bool>(viewModel, true);
    }

    /// <summary>
    /// VATRate_Selected is a second writable form of the VAT choice, held as a string beside
    /// VATRate_Index.
    /// </summary>
    private static (string, bool) GetVATRateSelected(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<string, bool>(viewModel.VATRate_Selected, true) : new ValueTuple<string, bool>();
    }

    /// <summary>
    /// Writes the selected text only when the view model is present.
    /// </summary>
    private static void SetVATRateSelected(ReceiveNoteItemViewModel viewModel, string value)
    {
      if (!(viewModel is ReceiveNoteItemViewModel))
        return;
      viewModel.VATRate_Selected = value;
    }

    private static object VATRateSelectedSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// Read-only: a null view model gives (false, false).
    /// </summary>
    private static (bool, bool) GetIsVATRateDisplayed(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<bool, bool>(viewModel.IsVATRateDisplayed, true) : new ValueTuple<bool, bool>();
    }

    private static object IsVATRateDisplayedSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// Same pattern as the other command getters.
    /// </summary>
    private static (ICommand, bool) GetVATSelectionEnableCommand(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<ICommand, bool>(viewModel.VATSelectionEnableCommand, true) : new ValueTuple<ICommand, bool>();
    }

    private static void SetVATSelectionEnableCommand(ReceiveNoteItemViewModel viewModel, ICommand value)
    {
      if (!(viewModel is ReceiveNoteItemViewModel))
        return;
      viewModel.VATSelectionEnableCommand = value;
    }

    private static object VATSelectionEnableCommandSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;

    /// <summary>
    /// Last command on the page. A null view model gives (null, false), and the setter below
    /// ignores writes in that case.
    /// </summary>
    private static (ICommand, bool) GetOpenLocationEditCommand(ReceiveNoteItemViewModel viewModel)
    {
      return viewModel is ReceiveNoteItemViewModel ? new ValueTuple<ICommand, bool>(viewModel.OpenLocationEditCommand, true) : new ValueTuple<ICommand, bool>();
    }

    private static void SetOpenLocationEditCommand(ReceiveNoteItemViewModel viewModel, ICommand value)
    {
      if (!(viewModel is ReceiveNoteItemViewModel))
        return;
      viewModel.OpenLocationEditCommand = value;
    }

    private static object OpenLocationEditCommandSource(ReceiveNoteItemViewModel viewModel) => (object) viewModel;
  }
}
