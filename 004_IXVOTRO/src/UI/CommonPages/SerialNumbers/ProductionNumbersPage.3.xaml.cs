using IXVOTRO.Models.Common.CommandParameterModels;
using IXVOTRO.Models.Common.Devices;
using IXVOTRO.Models.Common.Dictionary;
using IXVOTRO.Models.Common.Salesman;
using IXVOTRO.Models.Common.Stock.StockCart;
using IXVOTRO.UI.CommonViewModels.Devices;
using IXVOTRO.UI.CommonViewModels.SerialNumbers;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.SerialNumbers {
    public partial class ProductionNumbersPage : ContentPage, IDisposable {}
}
