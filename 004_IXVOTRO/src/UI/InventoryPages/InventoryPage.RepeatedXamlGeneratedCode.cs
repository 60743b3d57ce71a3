/*
 * Loads the inventory page's XAML layout at runtime, stores three named elements in fields, and
 * supplies static accessors that read, write and locate values on an InventoryViewModel, grouped
 * by prefixed names with numeric suffixes. Each getter walks from the view model, sometimes
 * through StockCardInventoryModel and Variant_Selected, and returns a (value, isNotNull) pair,
 * falling back to the default pair as soon as a link is null. Each setter walks the same chain and
 * writes only when every link is present; otherwise it drops the value without error. The
 * object-returning methods hand back the view model or an object further along a path, and those
 * reaching past the view model dereference without null checks.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IXVOTRO.UI;
#nullable enable

namespace IXVOTRO.UI.InventoryPages;
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class InventoryPage : ContentPage, IDisposable
{
    /// <summary>
    /// Parses the layout attached to the InventoryPage type into this instance, then fetches three
    /// named elements into fields. The lookups must come after LoadFromXaml, because the element
    /// names exist in the page's name scope only once the layout has been loaded. The string keys
    /// must match the x:Name values in the layout exactly, so a rename on either side must be made
    /// on both.
    /// </summary>
    private void __InitComponentRuntime()
    {
        global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(InventoryPage));
        // The type argument is the type the found element is cast to, so the element named
        // fro_InventorySearchBar is expected to be a SearchBar.
        fro_InventorySearchBar = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.SearchBar>((global::Xamarin.Forms.Element)this, "fro_InventorySearchBar");
        // This and the next lookup use Syncfusion control types, so the project must reference
        // those assemblies for these lines to compile.
        fro_Entry_PhysicalAmount = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.SfNumericTextBox.XForms.SfNumericTextBox>((global::Xamarin.Forms.Element)this, "fro_Entry_PhysicalAmount");
        fro_combobox_Units = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.ComboBox.SfComboBox>((global::Xamarin.Forms.Element)this, "fro_combobox_Units");
    }

    /// <summary>
    /// Reads BackCommand. The second tuple item tells a missing path from a real null value: a null
    /// view model gives (null, false), while a view model whose BackCommand is null gives (null,
    /// true).
    /// </summary>
    static (global::System.Windows.Input.ICommand? val, bool isNotNull) inventoryDetailDevice_ReturnCommandClicked_0(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        // ____result0028 holds the same reference as i, so the null check on i and the read
        // through ____result0028 concern one object.
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.BackCommand, true);
        }
        // The default of this tuple type is (null, false), since ICommand? defaults to null and
        // bool to false.
        return default((global::System.Windows.Input.ICommand?, bool));
    }

    /// <summary>
    /// Writes BackCommand onto the view model. With a null view model the call does nothing: the
    /// value is discarded and no exception is thrown.
    /// </summary>
    static void inventoryDetailDevice_ReturnCommandClicked_2(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, global::System.Windows.Input.ICommand value) {
        var ____result0028 = i;
        if (i != null) {
            i.BackCommand = value;
            return;
        }
    }

    /// <summary>
    /// Returns the view model itself, possibly null; the BackCommand path has a single step, so
    /// this is the only object on it.
    /// </summary>
    static global::System.Object inventoryDetailDevice_ReturnCommandClicked_4(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// The group name and the property differ here: this reads OpenInventorySettingsCommand, with
    /// the same null handling as the BackCommand getter.
    /// </summary>
    static (global::System.Windows.Input.ICommand? val, bool isNotNull) inventoryDetailDevice_SearchResultClicked_5(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.OpenInventorySettingsCommand, true);
        }
        return default((global::System.Windows.Input.ICommand?, bool));
    }

    /// <summary>
    /// Stores OpenInventorySettingsCommand when the view model exists and silently skips the write
    /// otherwise.
    /// </summary>
    static void inventoryDetailDevice_SearchResultClicked_7(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, global::System.Windows.Input.ICommand value) {
        var ____result0028 = i;
        if (i != null) {
            i.OpenInventorySettingsCommand = value;
            return;
        }
    }

    static global::System.Object inventoryDetailDevice_SearchResultClicked_9(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// Reads IsDemo. For a bool the flag carries the meaning: a null view model gives (false,
    /// false), while a view model with IsDemo false gives (false, true). No setter accompanies this
    /// getter, so nothing here writes IsDemo back.
    /// </summary>
    static (bool val, bool isNotNull) inventoryDetailDevice_DemoIndicator_10(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.IsDemo, true);
        }
        return default((bool, bool));
    }

    /// <summary>
    /// Returns the view model unchanged for the IsDemo path.
    /// </summary>
    static global::System.Object inventoryDetailDevice_DemoIndicator_12(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// Reads SearchText; a null view model gives (null, false), while an empty or null SearchText
    /// on a real view model comes back as is with true.
    /// </summary>
    static (string? val, bool isNotNull) inventoryDetailDevice_Textbox_Search_13(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.SearchText, true);
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Stores the new SearchText on the view model; a null view model makes this a no-op.
    /// </summary>
    static void inventoryDetailDevice_Textbox_Search_15(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, string value) {
        var ____result0028 = i;
        if (i != null) {
            i.SearchText = value;
            return;
        }
    }

    static global::System.Object inventoryDetailDevice_Textbox_Search_17(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// The Textbox_Search group covers two properties, SearchText and SearchCommand, each with its
    /// own getter, setter and source function, kept apart only by the numeric suffixes.
    /// </summary>
    static (global::System.Windows.Input.ICommand? val, bool isNotNull) inventoryDetailDevice_Textbox_Search_18(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.SearchCommand, true);
        }
        return default((global::System.Windows.Input.ICommand?, bool));
    }

    static void inventoryDetailDevice_Textbox_Search_20(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, global::System.Windows.Input.ICommand value) {
        var ____result0028 = i;
        if (i != null) {
            i.SearchCommand = value;
            return;
        }
    }

    static global::System.Object inventoryDetailDevice_Textbox_Search_22(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// Reads IsStockCardVisible; (false, false) for a null view model, (false, true) for a hidden
    /// card on a real one.
    /// </summary>
    static (bool val, bool isNotNull) inventoryDetailDevice_Stockcard_23(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.IsStockCardVisible, true);
        }
        return default((bool, bool));
    }

    /// <summary>
    /// Writes IsStockCardVisible back, so this visibility flag can be changed from both sides of
    /// the pair.
    /// </summary>
    static void inventoryDetailDevice_Stockcard_25(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, bool value) {
        var ____result0028 = i;
        if (i != null) {
            i.IsStockCardVisible = value;
            return;
        }
    }

    static global::System.Object inventoryDetailDevice_Stockcard_27(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// Reads ItemImage as an ImageSource; no setter accompanies it, so the image is only read from
    /// the view model here.
    /// </summary>
    static (global::Xamarin.Forms.ImageSource? val, bool isNotNull) inventoryDetailDevice_Stockcard_28(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.ItemImage, true);
        }
        return default((global::Xamarin.Forms.ImageSource?, bool));
    }

    static global::System.Object inventoryDetailDevice_Stockcard_30(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    static (global::System.Windows.Input.ICommand? val, bool isNotNull) inventoryDetailDevice_Stockcard_31(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.OpenStockCardDetailCommand, true);
        }
        return default((global::System.Windows.Input.ICommand?, bool));
    }

    static void inventoryDetailDevice_Stockcard_33(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, global::System.Windows.Input.ICommand value) {
        var ____result0028 = i;
        if (i != null) {
            i.OpenStockCardDetailCommand = value;
            return;
        }
    }

    static global::System.Object inventoryDetailDevice_Stockcard_35(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// Reads IsAmountEvidenceEnabled; like IsDemo it has a getter and no setter in this class.
    /// </summary>
    static (bool val, bool isNotNull) inventoryDetailDevice_Grid_Evidence_36(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.IsAmountEvidenceEnabled, true);
        }
        return default((bool, bool));
    }

    static global::System.Object inventoryDetailDevice_Grid_Evidence_38(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// Two-step path i.StockCardInventoryModel.EvidenceAmount. ____k__temp0 is reused for each
    /// link, first the view model and then the model, and a null at either step falls through to
    /// (null, false). For example, a view model whose StockCardInventoryModel is null returns
    /// (null, false) without touching EvidenceAmount.
    /// </summary>
    static (string? val, bool isNotNull) inventoryDetailDevice_Grid_Evidence_39(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        object? ____k__temp0 = ____result0028;
        if (____result0028 != null) {
            // The cast back to InventoryViewModel is needed because the temporary is typed object,
            // so it can hold each link of the chain in turn.
            ____k__temp0 = ((global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel)____k__temp0).StockCardInventoryModel;
            if (____k__temp0 != null) {
                return (((global::IXVOTRO.Models.Inventory.InventoryPage.StockCardInventoryModel)____k__temp0).EvidenceAmount, true);
            }
        }
        return default((string?, bool));
    }

    static global::System.Object inventoryDetailDevice_Grid_Evidence_41(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// Returns the intermediate model on the EvidenceAmount path. Unlike the getters it does not
    /// check i, so it needs a non-null view model; with i null the member access throws a
    /// NullReferenceException.
    /// </summary>
    static global::System.Object inventoryDetailDevice_Grid_Evidence_42(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i.StockCardInventoryModel;
    }

    /// <summary>
    /// Reads AmountPhysical as a decimal; a null view model gives (0m, false), which differs from a
    /// real zero amount only in the flag.
    /// </summary>
    static (decimal val, bool isNotNull) inventoryDetailDevice_PhysicalAmount_43(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.AmountPhysical, true);
        }
        return default((decimal, bool));
    }

    /// <summary>
    /// Writes the entered decimal to AmountPhysical when the view model exists; otherwise the value
    /// is lost without error.
    /// </summary>
    static void inventoryDetailDevice_PhysicalAmount_45(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, decimal value) {
        var ____result0028 = i;
        if (i != null) {
            i.AmountPhysical = value;
            return;
        }
    }

    static global::System.Object inventoryDetailDevice_PhysicalAmount_47(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// Reads PhysicalAmountReturnCommand for the PhysicalAmount group.
    /// </summary>
    static (global::System.Windows.Input.ICommand? val, bool isNotNull) inventoryDetailDevice_PhysicalAmount_48(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.PhysicalAmountReturnCommand, true);
        }
        return default((global::System.Windows.Input.ICommand?, bool));
    }

    static void inventoryDetailDevice_PhysicalAmount_50(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, global::System.Windows.Input.ICommand value) {
        var ____result0028 = i;
        if (i != null) {
            i.PhysicalAmountReturnCommand = value;
            return;
        }
    }

    static global::System.Object inventoryDetailDevice_PhysicalAmount_52(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// Reads AvailableUnits through StockCardInventoryModel. Only the links leading to the list are
    /// checked: a null AvailableUnits on a present model returns (null, true), and an empty list
    /// also returns true. A null view model or model gives (null, false).
    /// </summary>
    static (global::System.Collections.Generic.List<global::Solletia.OBERON.Stock.StockCards.UnitInfo>? val, bool isNotNull) inventoryDetailDevice_PhysicalAmount_53(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        object? ____k__temp1 = ____result0028;
        if (____result0028 != null) {
            ____k__temp1 = ((global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel)____k__temp1).StockCardInventoryModel;
            if (____k__temp1 != null) {
                return (((global::IXVOTRO.Models.Inventory.InventoryPage.StockCardInventoryModel)____k__temp1).AvailableUnits, true);
            }
        }
        return default((global::System.Collections.Generic.List<global::Solletia.OBERON.Stock.StockCards.UnitInfo>?, bool));
    }

    static global::System.Object inventoryDetailDevice_PhysicalAmount_55(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// Returns StockCardInventoryModel without checking i, so i must be non-null here.
    /// </summary>
    static global::System.Object inventoryDetailDevice_PhysicalAmount_56(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i.StockCardInventoryModel;
    }

    /// <summary>
    /// Reads AvailableUnit_Selected from the view model itself, even though the list of units comes
    /// from StockCardInventoryModel, so the selected unit and the unit list live on different
    /// objects.
    /// </summary>
    static (global::Solletia.OBERON.Stock.StockCards.UnitInfo? val, bool isNotNull) inventoryDetailDevice_PhysicalAmount_57(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.AvailableUnit_Selected, true);
        }
        return default((global::Solletia.OBERON.Stock.StockCards.UnitInfo?, bool));
    }

    /// <summary>
    /// Stores the chosen UnitInfo on the view model; a null view model drops the selection.
    /// </summary>
    static void inventoryDetailDevice_PhysicalAmount_59(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, global::Solletia.OBERON.Stock.StockCards.UnitInfo value) {
        var ____result0028 = i;
        if (i != null) {
            i.AvailableUnit_Selected = value;
            return;
        }
    }

    static global::System.Object inventoryDetailDevice_PhysicalAmount_61(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// Reads MinusAmountPhysicalCommand; the next pair handles PlusAmountPhysicalCommand with the
    /// same null handling.
    /// </summary>
    static (global::System.Windows.Input.ICommand? val, bool isNotNull) inventoryDetailDevice_PhysicalAmount_62(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.MinusAmountPhysicalCommand, true);
        }
        return default((global::System.Windows.Input.ICommand?, bool));
    }

    /// <summary>
    /// Writes MinusAmountPhysicalCommand when the view model exists.
    /// </summary>
    static void inventoryDetailDevice_PhysicalAmount_64(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, global::System.Windows.Input.ICommand value) {
        var ____result0028 = i;
        if (i != null) {
            i.MinusAmountPhysicalCommand = value;
            return;
        }
    }

    static global::System.Object inventoryDetailDevice_PhysicalAmount_66(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    static (global::System.Windows.Input.ICommand? val, bool isNotNull) inventoryDetailDevice_PhysicalAmount_67(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.PlusAmountPhysicalCommand, true);
        }
        return default((global::System.Windows.Input.ICommand?, bool));
    }

    /// <summary>
    /// Writes PlusAmountPhysicalCommand when the view model exists.
    /// </summary>
    static void inventoryDetailDevice_PhysicalAmount_69(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, global::System.Windows.Input.ICommand value) {
        var ____result0028 = i;
        if (i != null) {
            i.PlusAmountPhysicalCommand = value;
            return;
        }
    }

    static global::System.Object inventoryDetailDevice_PhysicalAmount_71(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// A second getter for PhysicalAmountReturnCommand in the same group; both pairs read and write
    /// one property, so changing it affects both.
    /// </summary>
    static (global::System.Windows.Input.ICommand? val, bool isNotNull) inventoryDetailDevice_PhysicalAmount_72(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.PhysicalAmountReturnCommand, true);
        }
        return default((global::System.Windows.Input.ICommand?, bool));
    }

    static void inventoryDetailDevice_PhysicalAmount_74(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, global::System.Windows.Input.ICommand value) {
        var ____result0028 = i;
        if (i != null) {
            i.PhysicalAmountReturnCommand = value;
            return;
        }
    }

    static global::System.Object inventoryDetailDevice_PhysicalAmount_76(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// Reads the model's Name through StockCardInventoryModel; (null, false) when either the view
    /// model or the model is null.
    /// </summary>
    static (string? val, bool isNotNull) inventoryDetailDevice_Stockcard_77(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        object? ____k__temp2 = ____result0028;
        if (____result0028 != null) {
            ____k__temp2 = ((global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel)____k__temp2).StockCardInventoryModel;
            if (____k__temp2 != null) {
                return (((global::IXVOTRO.Models.Inventory.InventoryPage.StockCardInventoryModel)____k__temp2).Name, true);
            }
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes Name on the model only when both the view model and the model are present. Unlike the
    /// one-step setters, the return follows the checks, so both the written and the skipped case
    /// reach the same return.
    /// </summary>
    static void inventoryDetailDevice_Stockcard_79(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, string value) {
        var ____result0028 = i;
        object? ____k__temp3 = ____result0028;
        if (____result0028 != null) {
            ____k__temp3 = ((global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel)____k__temp3).StockCardInventoryModel;
            if (____k__temp3 != null) {
                ((global::IXVOTRO.Models.Inventory.InventoryPage.StockCardInventoryModel)____k__temp3).Name = value;
            }
        }
        return;
    }

    static global::System.Object inventoryDetailDevice_Stockcard_81(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// Returns StockCardInventoryModel directly; a null i throws here.
    /// </summary>
    static global::System.Object inventoryDetailDevice_Stockcard_82(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i.StockCardInventoryModel;
    }

    /// <summary>
    /// Reads Show_PriceWithVAT as a string through the model; no setter accompanies it, so this
    /// value is only read.
    /// </summary>
    static (string? val, bool isNotNull) inventoryDetailDevice_Stockcard_83(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        object? ____k__temp4 = ____result0028;
        if (____result0028 != null) {
            ____k__temp4 = ((global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel)____k__temp4).StockCardInventoryModel;
            if (____k__temp4 != null) {
                return (((global::IXVOTRO.Models.Inventory.InventoryPage.StockCardInventoryModel)____k__temp4).Show_PriceWithVAT, true);
            }
        }
        return default((string?, bool));
    }

    static global::System.Object inventoryDetailDevice_Stockcard_85(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    static global::System.Object inventoryDetailDevice_Stockcard_86(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i.StockCardInventoryModel;
    }

    /// <summary>
    /// Reads Show_NumberWithCashregisterCode through the model, read only, with the same two null
    /// checks as the other model paths.
    /// </summary>
    static (string? val, bool isNotNull) inventoryDetailDevice_Stockcard_87(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        object? ____k__temp5 = ____result0028;
        if (____result0028 != null) {
            ____k__temp5 = ((global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel)____k__temp5).StockCardInventoryModel;
            if (____k__temp5 != null) {
                return (((global::IXVOTRO.Models.Inventory.InventoryPage.StockCardInventoryModel)____k__temp5).Show_NumberWithCashregisterCode, true);
            }
        }
        return default((string?, bool));
    }

    static global::System.Object inventoryDetailDevice_Stockcard_89(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    static global::System.Object inventoryDetailDevice_Stockcard_90(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i.StockCardInventoryModel;
    }

    /// <summary>
    /// Reads OpenVariantsCommand from the view model for the Stockcard group.
    /// </summary>
    static (global::System.Windows.Input.ICommand? val, bool isNotNull) inventoryDetailDevice_Stockcard_91(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.OpenVariantsCommand, true);
        }
        return default((global::System.Windows.Input.ICommand?, bool));
    }

    static void inventoryDetailDevice_Stockcard_93(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, global::System.Windows.Input.ICommand value) {
        var ____result0028 = i;
        if (i != null) {
            i.OpenVariantsCommand = value;
            return;
        }
    }

    static global::System.Object inventoryDetailDevice_Stockcard_95(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// Reads HasVariants through the model. A missing view model or model gives (false, false),
    /// while a present model with HasVariants false gives (false, true).
    /// </summary>
    static (bool val, bool isNotNull) inventoryDetailDevice_Stockcard_96(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        object? ____k__temp6 = ____result0028;
        if (____result0028 != null) {
            ____k__temp6 = ((global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel)____k__temp6).StockCardInventoryModel;
            if (____k__temp6 != null) {
                return (((global::IXVOTRO.Models.Inventory.InventoryPage.StockCardInventoryModel)____k__temp6).HasVariants, true);
            }
        }
        return default((bool, bool));
    }

    /// <summary>
    /// Writes HasVariants on the model when both links exist; otherwise the value is dropped.
    /// </summary>
    static void inventoryDetailDevice_Stockcard_98(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, bool value) {
        var ____result0028 = i;
        object? ____k__temp7 = ____result0028;
        if (____result0028 != null) {
            ____k__temp7 = ((global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel)____k__temp7).StockCardInventoryModel;
            if (____k__temp7 != null) {
                ((global::IXVOTRO.Models.Inventory.InventoryPage.StockCardInventoryModel)____k__temp7).HasVariants = value;
            }
        }
        return;
    }

    static global::System.Object inventoryDetailDevice_Stockcard_100(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    static global::System.Object inventoryDetailDevice_Stockcard_101(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i.StockCardInventoryModel;
    }

    /// <summary>
    /// Three-link path: view model, StockCardInventoryModel, Variant_Selected, each checked before
    /// the next is read. A model whose Variant_Selected is null stops the walk at the third check
    /// and returns (null, false).
    /// </summary>
    static (string? val, bool isNotNull) inventoryDetailDevice_Stockcard_102(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        object? ____k__temp8 = ____result0028;
        if (____result0028 != null) {
            ____k__temp8 = ((global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel)____k__temp8).StockCardInventoryModel;
            if (____k__temp8 != null) {
                // The temporary now moves from the model to its selected variant, so the next cast
                // must be to StockCardInventory_Variant.
                ____k__temp8 = ((global::IXVOTRO.Models.Inventory.InventoryPage.StockCardInventoryModel)____k__temp8).Variant_Selected;
                if (____k__temp8 != null) {
                    return (((global::Solletia.OBERON.Stock.StockCards.StockCardInventory_Variant)____k__temp8).Name, true);
                }
            }
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes the selected variant's Name only when all three links are present; a break anywhere
    /// in the chain skips the write.
    /// </summary>
    static void inventoryDetailDevice_Stockcard_104(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, string value) {
        var ____result0028 = i;
        object? ____k__temp9 = ____result0028;
        if (____result0028 != null) {
            ____k__temp9 = ((global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel)____k__temp9).StockCardInventoryModel;
            if (____k__temp9 != null) {
                ____k__temp9 = ((global::IXVOTRO.Models.Inventory.InventoryPage.StockCardInventoryModel)____k__temp9).Variant_Selected;
                if (____k__temp9 != null) {
                    ((global::Solletia.OBERON.Stock.StockCards.StockCardInventory_Variant)____k__temp9).Name = value;
                }
            }
        }
        return;
    }

    static global::System.Object inventoryDetailDevice_Stockcard_106(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    static global::System.Object inventoryDetailDevice_Stockcard_107(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i.StockCardInventoryModel;
    }

    /// <summary>
    /// Dereferences two links without checks, so both i and i.StockCardInventoryModel must be
    /// non-null; otherwise a NullReferenceException is thrown. A null Variant_Selected is simply
    /// returned.
    /// </summary>
    static global::System.Object inventoryDetailDevice_Stockcard_108(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i.StockCardInventoryModel.Variant_Selected;
    }

    /// <summary>
    /// Reads OpenLocationEditCommand from the view model.
    /// </summary>
    static (global::System.Windows.Input.ICommand? val, bool isNotNull) inventoryDetailDevice_Stockcard_110(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.OpenLocationEditCommand, true);
        }
        return default((global::System.Windows.Input.ICommand?, bool));
    }

    static void inventoryDetailDevice_Stockcard_112(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, global::System.Windows.Input.ICommand value) {
        var ____result0028 = i;
        if (i != null) {
            i.OpenLocationEditCommand = value;
            return;
        }
    }

    static global::System.Object inventoryDetailDevice_Stockcard_114(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// Reads Location through the model, returning (null, false) when the chain breaks.
    /// </summary>
    static (string? val, bool isNotNull) inventoryDetailDevice_Stockcard_115(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        object? ____k__temp10 = ____result0028;
        if (____result0028 != null) {
            ____k__temp10 = ((global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel)____k__temp10).StockCardInventoryModel;
            if (____k__temp10 != null) {
                return (((global::IXVOTRO.Models.Inventory.InventoryPage.StockCardInventoryModel)____k__temp10).Location, true);
            }
        }
        return default((string?, bool));
    }

    /// <summary>
    /// Writes Location on the model when both the view model and the model are present.
    /// </summary>
    static void inventoryDetailDevice_Stockcard_117(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, string value) {
        var ____result0028 = i;
        object? ____k__temp11 = ____result0028;
        if (____result0028 != null) {
            ____k__temp11 = ((global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel)____k__temp11).StockCardInventoryModel;
            if (____k__temp11 != null) {
                ((global::IXVOTRO.Models.Inventory.InventoryPage.StockCardInventoryModel)____k__temp11).Location = value;
            }
        }
        return;
    }

    static global::System.Object inventoryDetailDevice_Stockcard_119(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    static global::System.Object inventoryDetailDevice_Stockcard_120(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i.StockCardInventoryModel;
    }

    /// <summary>
    /// Reads DateTime_Inventory, which is typed string, through the model; it has no setter here.
    /// </summary>
    static (string? val, bool isNotNull) inventoryDetailDevice_Stockcard_121(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        object? ____k__temp12 = ____result0028;
        if (____result0028 != null) {
            ____k__temp12 = ((global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel)____k__temp12).StockCardInventoryModel;
            if (____k__temp12 != null) {
                return (((global::IXVOTRO.Models.Inventory.InventoryPage.StockCardInventoryModel)____k__temp12).DateTime_Inventory, true);
            }
        }
        return default((string?, bool));
    }

    static global::System.Object inventoryDetailDevice_Stockcard_123(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    static global::System.Object inventoryDetailDevice_Stockcard_124(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i.StockCardInventoryModel;
    }

    /// <summary>
    /// Reads TextAdditional through the model; the next method writes it back under the same two
    /// null checks.
    /// </summary>
    static (string? val, bool isNotNull) inventoryDetailDevice_Stockcard_125(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        object? ____k__temp13 = ____result0028;
        if (____result0028 != null) {
            ____k__temp13 = ((global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel)____k__temp13).StockCardInventoryModel;
            if (____k__temp13 != null) {
                return (((global::IXVOTRO.Models.Inventory.InventoryPage.StockCardInventoryModel)____k__temp13).TextAdditional, true);
            }
        }
        return default((string?, bool));
    }

    static void inventoryDetailDevice_Stockcard_127(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, string value) {
        var ____result0028 = i;
        object? ____k__temp14 = ____result0028;
        if (____result0028 != null) {
            ____k__temp14 = ((global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel)____k__temp14).StockCardInventoryModel;
            if (____k__temp14 != null) {
                ((global::IXVOTRO.Models.Inventory.InventoryPage.StockCardInventoryModel)____k__temp14).TextAdditional = value;
            }
        }
        return;
    }

    static global::System.Object inventoryDetailDevice_Stockcard_129(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    static global::System.Object inventoryDetailDevice_Stockcard_130(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i.StockCardInventoryModel;
    }

    /// <summary>
    /// Reads ScanQRCodeCommand from the view model.
    /// </summary>
    static (global::System.Windows.Input.ICommand? val, bool isNotNull) inventoryDetailDevice_Stockcard_131(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.ScanQRCodeCommand, true);
        }
        return default((global::System.Windows.Input.ICommand?, bool));
    }

    static void inventoryDetailDevice_Stockcard_133(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, global::System.Windows.Input.ICommand value) {
        var ____result0028 = i;
        if (i != null) {
            i.ScanQRCodeCommand = value;
            return;
        }
    }

    static global::System.Object inventoryDetailDevice_Stockcard_135(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }

    /// <summary>
    /// Reads IsRunning; a null view model gives (false, false), a stopped indicator on a real one
    /// (false, true).
    /// </summary>
    static (bool val, bool isNotNull) inventoryDetailDevice_ActivityIndicator_IsRunning_136(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        var ____result0028 = i;
        if (i != null) {
            return (____result0028.IsRunning, true);
        }
        return default((bool, bool));
    }

    /// <summary>
    /// Writes IsRunning back when the view model exists, so the flag can be set from either side of
    /// the pair.
    /// </summary>
    static void inventoryDetailDevice_ActivityIndicator_IsRunning_138(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i, bool value) {
        var ____result0028 = i;
        if (i != null) {
            i.IsRunning = value;
            return;
        }
    }

    /// <summary>
    /// Returns the view model unchanged for the IsRunning path, possibly null.
    /// </summary>
    static global::System.Object inventoryDetailDevice_ActivityIndicator_IsRunning_140(global::IXVOTRO.UI.InventoryViewModels.InventoryViewModel i) {
        return i;
    }
}
