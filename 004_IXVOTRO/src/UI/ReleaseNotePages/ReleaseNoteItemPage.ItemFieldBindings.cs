/*
 * Binds three text inputs of the release note item page to text fields of the item model, so
 * typing in a view updates the model.
 */
using IXVOTRO.UI.ReleaseNoteViewModels;
using System;
using B = System.Drawing;

using Solletia.OBERON.Basic;
using Xamarin.Essentials;
using Xamarin.Forms;
namespace IXVOTRO.UI.ReleaseNotePages;

public partial class ReleaseNoteItemPage : ContentPage, IDisposable
{
    /// <summary>
    /// The paths resolve against each view's BindingContext, which must expose
    /// ReleaseNoteItemModel; otherwise the views show nothing and edits go nowhere.
    /// </summary>
    private static void BindItemFields(InputView textAdditionalView, InputView noticeView, InputView stockGroupView)
    {
        // TwoWay writes typed text back into the model property.
        textAdditionalView.SetBinding(InputView.TextProperty, new Binding("ReleaseNoteItemModel.TextAdditional", BindingMode.TwoWay));
        noticeView.SetBinding(InputView.TextProperty, new Binding("ReleaseNoteItemModel.Notice", BindingMode.TwoWay));
        stockGroupView.SetBinding(InputView.TextProperty, new Binding("ReleaseNoteItemModel.StockGroup", BindingMode.TwoWay));
    }
}
