/*
 * Gives the disposable Xamarin.Forms release note page a parameterless constructor that does
 * nothing except build the page's declared controls, so creating the page needs no arguments.
 */
namespace IXVOTRO.UI.ReleaseNotePages;

using IXVOTRO.Controls.ProgressPopup;
using IXVOTRO.Models.Common.BusinessPartner;
using IXVOTRO.Models.PaymentTerm.PaymentTermPage;
using IXVOTRO.Operations.Common.BusinessPartner;
using IXVOTRO.Operations.DocumentBasic.Intents;
using IXVOTRO.Operations.ReleaseNote;
using IXVOTRO.Resx;
using IXVOTRO.RuleEngine;
using IXVOTRO.UI.ReleaseNoteViewModels;
using IXVOTRO.UI.ReleasePlanPages;
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Basic.ComponentModel;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.PopupLayout;
using Syncfusion.XForms.TabView;
using System;
using Solletia.OBERON.Basic.Diagnostics;

using IXVOTRO.UI.Common;
using IXVOTRO.Models.Common;
using IXVOTRO.UI.Common.BusinessPartnerPages;
using IXVOTRO.UI.Common.ArticlePages;
using IXVOTRO.UI.PaymentTermPages;
using IXVOTRO.UI.PaymentPlanPages;
using IXVOTRO.Models.Common.Items;
using IXVOTRO.UI.Common.ItemPages;
using IXVOTRO.UI.StockPages;
using Xamarin.Forms;
using IXVOTRO.Controls.Zalvono_Popup;
using IXVOTRO.Models.ReleaseNote.ReleaseNotePage;

public partial class ReleaseNotePage : ContentPage, IDisposable
{
    public ReleaseNotePage()
    {
        // Loads the page's markup and creates its named elements, so this call has to finish
        // before anything reads or wires those elements.
        InitializeComponent();
    }
}
