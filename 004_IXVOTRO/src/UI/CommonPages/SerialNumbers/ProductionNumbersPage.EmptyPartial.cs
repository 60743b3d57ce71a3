using System;

using IXVOTRO.UI.CommonViewModels.SerialNumbers;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.SerialNumbers;


public partial class ProductionNumbersPage : ContentPage, IDisposable
{
}
