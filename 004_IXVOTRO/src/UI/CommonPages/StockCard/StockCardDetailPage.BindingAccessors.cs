/*
 * Static get/set helpers for the view model's StockCardDetailModel fields Waranty and
 * VariantModels, plus accessors for the binding source (the view model) and the model that holds
 * each field. The setters and the getter reach through viewModel?.StockCardDetailModel, so a
 * missing view model or model makes them do nothing instead of throwing.
 */
using System;
using System.Collections.Generic;
using IXVOTRO.Models.Common.StockCard.StockCardDetail;
using IXVOTRO.UI.CommonViewModels.StockCard;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.StockCard
{
	public partial class StockCardDetailPage : ContentPage, IDisposable
	{
		#region Binding accessors
		/// <summary>
		/// If the view model or its detail model is null, the value is silently dropped.
		/// </summary>
		private static void SetWaranty(StockCardDetailViewModel viewModel, string value)
		{
			var model = viewModel?.StockCardDetailModel;
			if (model != null)
			{
				model.Waranty = value;
			}
		}

		private static object GetWarantySource(StockCardDetailViewModel viewModel)
		{
			return viewModel;
		}

		private static object GetWarantyModel(StockCardDetailViewModel viewModel)
		{
			// Unlike the setters, this dereferences viewModel directly, so it expects a non-null
			// view model.
			return viewModel.StockCardDetailModel;
		}

		/// <summary>
		/// The bool tells a real value apart from a missing model, since VariantModels itself may
		/// be null.
		/// </summary>
		private static (List<StockCardVariantModel>, bool) GetVariantModels(StockCardDetailViewModel viewModel)
		{
			var model = viewModel?.StockCardDetailModel;
			if (model != null)
			{
				return (model.VariantModels, true);
			}
			// Yields (null, false) when the view model or model is absent.
			return default;
		}

		private static void SetVariantModels(StockCardDetailViewModel viewModel, List<StockCardVariantModel> value)
		{
			var model = viewModel?.StockCardDetailModel;
			if (model != null)
			{
				model.VariantModels = value;
			}
		}

		private static object GetVariantModelsSource(StockCardDetailViewModel viewModel)
		{
			return viewModel;
		}

		private static object GetVariantModelsModel(StockCardDetailViewModel viewModel)
		{
			return viewModel.StockCardDetailModel;
		}
		#endregion
	}
}
