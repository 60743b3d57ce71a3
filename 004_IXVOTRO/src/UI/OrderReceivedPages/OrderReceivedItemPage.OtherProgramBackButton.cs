/*
 * Handles the hardware back button on the order-received item page: it first asks the bound view
 * model to save the receive header state, then pops the current modal page, hiding the top page
 * first when it was opened from the delivery-order or pickup lists.
 */
using IXVOTRO.UI.OrderReceivedViewModels;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#pragma warning disable 0618

namespace IXVOTRO.UI.OrderReceivedPages {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OrderReceivedItemPage : ContentPage, IDisposable {
		#region Layout
		//定义字段
		private Grid layout;
		private ScrollView scrollView;

		// 检查字段是否已经初始化.避免重复添加.
		private bool layoutInitialized = false;

		#endregion

		#region 返回键处理函数
		protected override bool OnBackButtonPressed() {
			// The cast throws if the page is bound to any other view model type.
			OrderReceivedItemViewModel viewModel = (OrderReceivedItemViewModel) BindingContext;

            // When saving reports false, default back navigation runs and no modal page is popped
            // here.
            if (!viewModel.SaveDeliveryOrderReceiveHeaderState()) {
                return base.OnBackButtonPressed();
            }

			ContentPage from = this;
			if(mAppModuleName == "IXVOTRO.UI.OrderReceivedPages.DirectToStockReceiveList") { // 如果是从直接入库列表界面跳转过来的
				_ = Navigation.PopModalAsync();
			}	// 如果是从订单收货物品界面的直接入库入口跳转过来的
			else if(mAppModuleName == "IXVOTRO.UI.OrderReceivedPages.DeliveryOrderReceiveList") {
				// Takes the topmost modal page, which the cast assumes is this page type, so the
				// pop shows no visible transition.
				from = (OrderReceivedItemPage)Navigation.ModalStack[Navigation.ModalStack.Count - 1];
				// The 1 ms fade is not awaited, so the pop can start before it finishes.
				from.FadeTo(0, 1);
				from.IsVisible = false;

				_ = Navigation.PopModalAsync();
			}// 如果是从订单收货物品界面的单据入库入口跳转过来的
			else if(mAppModuleName == "IXVOTRO.UI.OrderReceivedPages.PickupItemList") {
				from = (OrderReceivedItemPage)Navigation.ModalStack[Navigation.ModalStack.Count - 1];

                from.FadeTo(0, 1);
				from.IsVisible = false;

				_ = Navigation.PopModalAsync();
			} else {
				_ = Navigation.PopModalAsync();// 不确定是从那个界面传过来的
			}
			// Returning true tells Xamarin.Forms the back press was handled.
			return true;
		}
		#endregion
	}
}
#pragma warning restore 0618
