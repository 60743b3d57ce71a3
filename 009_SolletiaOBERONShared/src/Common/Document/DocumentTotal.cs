/*
 * Keeps a document's summary amounts: the zero-rate base, the standard base and three reduced
 * bases with their VAT, the rounding, the total, the advance and the amount to pay. Each amount is
 * held twice, once plain and once under an FC_ name. Prices_Calculating_From_Items rebuilds all of
 * them from a list of DocumentItem objects. The public setters let a caller edit one amount and,
 * while _Prices_Calculating_Flag is on, have Prices_Calculating re-derive the dependent amounts
 * through a fixed sequence of action codes. The calculation mode and the VAT rates cloned in the
 * constructor steer each of those steps, and errors come back as ZalvonoException values or are
 * swallowed inside catch blocks.
 */
using System;
using System.Collections.Generic;

namespace Solletia.OBERON.Shared.Common.Document

{
	/// <summary>
	/// Dispose only sets disposedValue. The items in the list are disposed by ItemsClear, not by
	/// Dispose.
	/// </summary>
	public class DocumentTotal : IDisposable
	{
		#region "properties private"

		/// <summary>
		/// Rate table that items are matched against and that the VAT splits use. It is taken with
		/// Clone() from the configuration in the constructor and stays null when no configuration
		/// is passed. The VAT_None test in Prices_Calculating reads the configuration's own
		/// VATRatesInfo, not this field.
		/// </summary>
		private OBERON.ApplicationEnvironment.VATRatesInfo prp_VATRateSettings;
		private OBERON.ApplicationEnvironment.AppConfiguration prp_AppConfiguration;
		/// <summary>
		/// When true, each amount setter runs a chain of Prices_Calculating steps; when false the
		/// setters only store the value. Prices_Calculating(decimal) turns it off while it
		/// rescales, so setting one field does not recalculate the others mid-way.
		/// </summary>
		private bool prp_Prices_Calculating_Flag;
		private DocumentItem.enm_Price_UserInput_CurrencyMode prp_Price_User_Input_Currency_Mode;
		/// <summary>
		/// Stored and exposed through _Prices_Calculation_Mode_Rounding_PriceTotal. None of the
		/// shown calculation steps reads it.
		/// </summary>
		private enm_PricesCalculation_Mode_RoundingPriceTotal prp_Prices_Calculation_Mode_Rounding_PriceTotal;
		/// <summary>
		/// Read by CalculateSum_Total and CalculateSumFC_Total (ColnyDlh) and by Change_PriceTotal
		/// (AccountingBook_Payment). Any other value takes the general path in both places.
		/// </summary>
		private enm_PricesCalculation_Mode prp_Prices_Calculation_Mode;

		/// <summary>
		/// The FC_ amount to pay; CalculateSumFC_Total sets it to FC_PriceTotal minus
		/// FC_PricePaymentAdvance.
		/// </summary>
		private decimal prp_FC_PriceToPay;
		private decimal prp_FC_PricePaymentAdvance;
		/// <summary>
		/// Kept equal to PriceTotal minus PricePaymentAdvance by CalculateSum_Total,
		/// CalculateSum_CorrectRounding and Prices_Calculating_From_Items.
		/// </summary>
		private decimal prp_PriceToPay;
		/// <summary>
		/// Sum of advance items taken with a minus sign. Items stored with negative prices
		/// therefore give a positive advance.
		/// </summary>
		private decimal prp_PricePaymentAdvance;

		/// <summary>
		/// In this class only the FC_CurrencyCode setter writes this field, setting it to 1 when
		/// the code is cleared. Until then it holds the int default of 0.
		/// </summary>
		private int prp_FC_ExchangeAmount;
		private bool prp_FC_IsInverseExchangeRate;
		private decimal prp_FC_PriceRounding;
		private string prp_FC_Code;
		private decimal prp_FC_ExchangeRate;
		private string prp_CurrencyCode;
		private string prp_FC_CurrencyCode;
		/// <summary>
		/// Unlike the rate buckets, the zero base receives the items' full with-VAT prices and has
		/// no VAT amount of its own.
		/// </summary>
		private decimal prp_FC_PriceVATBaseZero;
		private decimal prp_PriceVATBaseZero;

		private decimal prp_FC_PriceVATBaseReduced1;
		private decimal prp_FC_PriceVATBaseReduced2;
		private decimal prp_FC_PriceVATBaseReduced3;
		private decimal prp_FC_PriceVATBaseStandard;
		private decimal prp_FC_PriceVATStandard;
		private decimal prp_FC_PriceTotal;
		private decimal prp_FC_PriceVATReduced1;
		private decimal prp_FC_PriceVATReduced2;
		private decimal prp_FC_PriceVATReduced3;
		/// <summary>
		/// Balancing amount that is added into the total, so that the parts plus the rounding equal
		/// PriceTotal. Change_PriceTotal and the difference steps write it.
		/// </summary>
		private decimal prp_PriceRounding;
		private decimal prp_PriceVATBaseReduced1;
		private decimal prp_PriceVATBaseReduced2;
		private decimal prp_PriceVATBaseReduced3;
		private decimal prp_PriceVATReduced1;
		private decimal prp_PriceVATReduced2;
		private decimal prp_PriceVATReduced3;
		private decimal prp_PriceVATStandard;
		private decimal prp_PriceVATBaseStandard;
		private decimal prp_PriceTotal;
		/// <summary>
		/// Filled by Prices_Calculating_From_Items from items with a non-zero Discount, rounded to
		/// two places. PricesInvert flips its sign.
		/// </summary>
		private decimal prp_DiscountValue;

		#endregion

		#region "menovite hodnoty"
		public enum enm_FieldMapping_Mode : int
		{
			None = 0,
			AccDouble_AccountingBook = 5,
			AccSingle_AccountingBook = 6,
			VAT_Book = 10,
			InvoicesIssued = 11,
			InvoicesReceived = 12,
			CashRegister_BillOpen = 21,
			CashRegister_BillJournal = 22,
			Stock_ReleaseNote = 31,
			Stock_ReceiveNote = 32,
			Stock_OrderIssued = 41,
			Stock_OrderReceived = 42
		}
		/// <summary>
		/// Only ColnyDlh and AccountingBook_Payment change behaviour in Prices_Calculating.
		/// ColnyDlh leaves the non-zero bases out of the totals. AccountingBook_Payment makes
		/// Change_PriceTotal take the difference out of the parts instead of putting it into the
		/// rounding.
		/// </summary>
		public enum enm_PricesCalculation_Mode : int
		{
			Default = 0,
			AccountingBook = 90,
			AccountingBook_Payment = 91,
			ColnyDlh = 5
		}
		/// <summary>
		/// Action codes for Prices_Calculating(enm_PriceCalculation). Codes that have no case in
		/// its switch only get the common rounding pass at the end of that method. Among these are
		/// the Change_ codes for VAT amounts and rounding and the ChangeFC_ codes for VAT amounts
		/// and rounding.
		/// </summary>
		public enum enm_PriceCalculation : int
		{
			CalculateSum_Total = 0,
			CalculateSum_CorrectRounding = 1,
			CalculateSumFC_Total = 2,
			CalculateSumFC_Total_Rounding = 3,
			CalculateSumFC_Rounding = 4,
			ConvertPrices_To_ForeignCurrency = 5,
			ConvertPricesFC_To_DefaultCurrency = 6,
			ConvertPricesFC_To_DefaultCurrency_NoVAT = 7,
			Change_PriceTotal = 8,
			Change_PriceRounding = 9,
			Change_PriceVATReduced1 = 10,
			Change_PriceVATReduced2 = 11,
			Change_PriceVATReduced3 = 12,
			Change_PriceVATBaseReduced1 = 13,
			Change_PriceVATBaseReduced2 = 14,
			Change_PriceVATBaseReduced3 = 15,
			Change_PriceVATStandard = 16,
			Change_PriceVATBaseStandard = 17,
			ChangeFC_PriceTotal = 18,
			ChangeFC_PriceRounding = 19,
			ChangeFC_FC_PriceVATReduced1 = 20,
			ChangeFC_FC_PriceVATReduced2 = 21,
			ChangeFC_FC_PriceVATReduced3 = 22,
			ChangeFC_PriceVATBaseReduced1 = 23,
			ChangeFC_PriceVATBaseReduced2 = 24,
			ChangeFC_PriceVATBaseReduced3 = 25,
			ChangeFC_PriceVATStandard = 26,
			ChangeFC_PriceVATBaseStandard = 27,
			Change_ExchangeRate = 28,
			ConvertToNoVAT = 29
		}
		/// <summary>
		/// Description attributes carry the display text for the first members. The DecimalPlace_
		/// values equal their count of decimal places.
		/// </summary>
		public enum enm_PricesCalculation_Mode_RoundingPriceTotal : int
		{
			[System.ComponentModel.Description("Nezaokrúhľovať")]
			None = 0,
			[System.ComponentModel.Description("Celé číslo")]
			DecimalPlace_0 = 0,
			[System.ComponentModel.Description("Jedno desatinné miesto")]
			DecimalPlace_1 = 1,
			[System.ComponentModel.Description("Dva desatinné miesta")]
			DecimalPlace_2 = 2,
			DecimalPlace_3 = 3,
			Halier_50 = 9
		}
		#endregion

		#region " konstruktor "
		/// <summary>
		/// Prepares an empty item list and takes the currency code and a clone of the VAT rates
		/// from the configuration. Without a configuration both stay unset, and steps that read
		/// _VATRateSettings or _AppConfiguration will then throw inside their own try blocks.
		/// </summary>
		public DocumentTotal(OBERON.ApplicationEnvironment.AppConfiguration u_AppConfiguration)
		{
			try
			{
				// The list is created before the configuration is read, so ItemAdd and ItemsClear
				// have a list even if reading the configuration throws.
				this.lc_DocumentItems = new List<DocumentItem>();
				this.prp_AppConfiguration = u_AppConfiguration;
				if (!(u_AppConfiguration == null))
				{
					this.prp_CurrencyCode = u_AppConfiguration.Common.CurrencyCode;
					_VATRateSettings = u_AppConfiguration.Common.VATRatesInfo.Clone();
				}
			}
			catch (Exception ex)
			{
				// Errors are only printed; the object is returned with whatever fields were set
				// before the exception.
				Console.WriteLine(ex.Message);
			}
		}
		#endregion

		#region " local variables "

		/// <summary>
		/// The document items behind the totals. Set_Items replaces this with the caller's own list
		/// reference, so later ItemAdd and ItemsClear calls change that same list.
		/// </summary>
		private List<DocumentItem> lc_DocumentItems { get; set; }

		#endregion

		#region " public variables "

		/// <summary>
		/// Sums the zero base, the standard base and the three reduced bases, without VAT or
		/// rounding. For example, 30.00 zero plus 100.00 standard plus 50.00 reduced gives 180.00.
		/// </summary>
		public decimal PriceVATBaseAll
		{
			get
			{
				return this.PriceVATBaseZero + this.PriceVATBaseStandard + this.PriceVATBaseReducedAll;
			}
		}

		#endregion

		#region "properties public"

		/// <summary>
		/// Replacing the table changes how later Prices_Calculating_From_Items calls match item
		/// rates and how the Change_PriceVATBase steps compute VAT.
		/// </summary>
		public OBERON.ApplicationEnvironment.VATRatesInfo _VATRateSettings
		{
			get { return prp_VATRateSettings; }
			set { prp_VATRateSettings = value; }
		}

		public OBERON.ApplicationEnvironment.AppConfiguration _AppConfiguration { get { return prp_AppConfiguration; } }

		public enm_FieldMapping_Mode _FieldMapping_Mode { get; }

		/// <summary>
		/// Callers usually keep this off while loading stored amounts and turn it on for
		/// interactive edits. It is restored by Prices_Calculating(decimal) after its rescale.
		/// </summary>
		public bool _Prices_Calculating_Flag
		{
			get { return prp_Prices_Calculating_Flag; }
			set { prp_Prices_Calculating_Flag = value; }
		}

		public DocumentItem.enm_Price_UserInput_CurrencyMode _Price_User_Input_Currency_Mode
		{
			get { return prp_Price_User_Input_Currency_Mode; }
			set { prp_Price_User_Input_Currency_Mode = value; }
		}

		public enm_PricesCalculation_Mode_RoundingPriceTotal _Prices_Calculation_Mode_Rounding_PriceTotal
		{
			get { return prp_Prices_Calculation_Mode_Rounding_PriceTotal; }
			set { prp_Prices_Calculation_Mode_Rounding_PriceTotal = value; }
		}

		public enm_PricesCalculation_Mode _Prices_Calculation_Mode
		{
			get { return prp_Prices_Calculation_Mode; }
			set { prp_Prices_Calculation_Mode = value; }
		}

		/// <summary>
		/// False unless the FC_ code is set, not blank, and differs both from the configuration's
		/// currency code and from this object's CurrencyCode. Prices_Calculating(decimal) uses it
		/// to decide whether to run the currency conversion step.
		/// </summary>
		public bool IsForeignCurrency
		{
			get
			{
				// The null and empty checks come first so that Trim() is never called on null. A
				// code of only spaces counts as no code. Once the code is non-blank, this line
				// reads _AppConfiguration.Common.
				if (this.prp_FC_CurrencyCode == null || this.prp_FC_CurrencyCode == string.Empty || this.prp_FC_CurrencyCode.Trim() == string.Empty || this.prp_FC_CurrencyCode == _AppConfiguration.Common.CurrencyCode)
				{
					return false;
				}

				// CurrencyCode may have been changed through its setter, so it can differ from the
				// configuration's code checked above.
				if (this.prp_CurrencyCode == this.prp_FC_CurrencyCode)
				{
					return false;
				}

				return true;
			}
		}

		public decimal FC_PriceToPay
		{
			get { return prp_FC_PriceToPay; }
			set { prp_FC_PriceToPay = value; }
		}

		public decimal FC_PricePaymentAdvance
		{
			get { return prp_FC_PricePaymentAdvance; }
			set { prp_FC_PricePaymentAdvance = value; }
		}

		public decimal PriceToPay
		{
			get { return prp_PriceToPay; }
			set { prp_PriceToPay = value; }
		}

		/// <summary>
		/// Changing the advance leaves the total alone. The chain below only refreshes the amounts
		/// to pay and then attempts the conversion step.
		/// </summary>
		public decimal PricePaymentAdvance
		{
			get { return prp_PricePaymentAdvance; }
			set
			{
				prp_PricePaymentAdvance = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					// CalculateSum_Total rewrites PriceToPay as PriceTotal minus the new advance.
					// For example, total 121.00 and advance 21.00 give 100.00 to pay.
					Prices_Calculating(enm_PriceCalculation.CalculateSum_Total);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total);
					// ConvertPrices_To_ForeignCurrency raises an exception that Prices_Calculating
					// catches itself, so the setter returns normally after the first two steps.
					Prices_Calculating(enm_PriceCalculation.ConvertPrices_To_ForeignCurrency);
				}
			}
		}

		public int FC_ExchangeAmount
		{
			get { return prp_FC_ExchangeAmount; }
		}

		public bool FC_IsInverseExchangeRate
		{
			get { return prp_FC_IsInverseExchangeRate; }
		}

		/// <summary>
		/// ChangeFC_PriceRounding has no case of its own and only runs the default-currency
		/// rounding pass. The new rounding then reaches FC_PriceTotal through CalculateSumFC_Total.
		/// </summary>
		public decimal FC_PriceRounding
		{
			get { return prp_FC_PriceRounding; }
			set
			{
				prp_FC_PriceRounding = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.ChangeFC_PriceRounding);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPricesFC_To_DefaultCurrency);
				}
			}
		}

		public string FC_Code
		{
			get { return prp_FC_Code; }
			set { prp_FC_Code = value; }
		}

		public decimal FC_ExchangeRate
		{
			get { return prp_FC_ExchangeRate; }
			set { prp_FC_ExchangeRate = value; }
		}

		public string CurrencyCode
		{
			get { return prp_CurrencyCode; }
			set { prp_CurrencyCode = value; }
		}

		/// <summary>
		/// The exchange amount and the inverse flag are reset only by this setter, and only when
		/// the new code is null or empty.
		/// </summary>
		public string FC_CurrencyCode
		{
			get { return prp_FC_CurrencyCode; }
			set
			{
				prp_FC_CurrencyCode = value;
				// The null-coalescing comparison treats null and "" alike. A code of spaces is not
				// empty here, so it does not reset the exchange fields, although IsForeignCurrency
				// treats it as no code.
				if ((prp_FC_CurrencyCode ?? string.Empty) == string.Empty)
				{
					prp_FC_ExchangeAmount = 1;
					prp_FC_IsInverseExchangeRate = false;
				}
			}
		}

		/// <summary>
		/// A zero base has no VAT to derive, so the chain only re-sums the FC_ total and then
		/// attempts the conversion.
		/// </summary>
		public decimal FC_PriceVATBaseZero
		{
			get { return prp_FC_PriceVATBaseZero; }
			set
			{
				prp_FC_PriceVATBaseZero = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPricesFC_To_DefaultCurrency);
				}
			}
		}

		/// <summary>
		/// The zero base has no VAT to derive, so the chain only re-sums the total, refreshes
		/// PriceToPay and attempts the conversion.
		/// </summary>
		public decimal PriceVATBaseZero
		{
			get { return prp_PriceVATBaseZero; }
			set
			{
				prp_PriceVATBaseZero = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.CalculateSum_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPrices_To_ForeignCurrency);
				}
			}
		}

		/// <summary>
		/// The chain recomputes the reduced VAT from this base, then CalculateSumFC_Rounding resets
		/// FC_PriceRounding and the FC_ total. The extra CalculateSumFC_Total call repeats that
		/// sum, and the conversion call ends in an exception that Prices_Calculating swallows.
		/// </summary>
		public decimal FC_PriceVATBaseReduced1
		{
			get { return prp_FC_PriceVATBaseReduced1; }
			set
			{
				prp_FC_PriceVATBaseReduced1 = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.ChangeFC_PriceVATBaseReduced1);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Rounding);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPricesFC_To_DefaultCurrency);
				}
			}
		}

		public decimal FC_PriceVATBaseReduced2
		{
			get { return prp_FC_PriceVATBaseReduced2; }
			set
			{
				prp_FC_PriceVATBaseReduced2 = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.ChangeFC_PriceVATBaseReduced2);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Rounding);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPricesFC_To_DefaultCurrency);
				}
			}
		}

		public decimal FC_PriceVATBaseReduced3
		{
			get { return prp_FC_PriceVATBaseReduced3; }
			set
			{
				prp_FC_PriceVATBaseReduced3 = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.ChangeFC_PriceVATBaseReduced3);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Rounding);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPricesFC_To_DefaultCurrency);
				}
			}
		}

		/// <summary>
		/// Sum of the three FC_ reduced bases. ChangeFC_PriceTotal uses it in its rounding
		/// calculation.
		/// </summary>
		public decimal FC_PriceVATBaseReducedAll
		{
			get { return this.FC_PriceVATBaseReduced1 + this.FC_PriceVATBaseReduced2 + this.FC_PriceVATBaseReduced3; }
		}

		/// <summary>
		/// The same chain as the reduced bases, using the standard rate to derive
		/// FC_PriceVATStandard.
		/// </summary>
		public decimal FC_PriceVATBaseStandard
		{
			get { return prp_FC_PriceVATBaseStandard; }
			set
			{
				prp_FC_PriceVATBaseStandard = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.ChangeFC_PriceVATBaseStandard);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Rounding);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPricesFC_To_DefaultCurrency);
				}
			}
		}

		/// <summary>
		/// ChangeFC_PriceVATStandard and CalculateSumFC_Total_Rounding have no case, so the typed
		/// VAT is kept, the FC_ base is not adjusted, and only the FC_ total is re-summed.
		/// </summary>
		public decimal FC_PriceVATStandard
		{
			get { return prp_FC_PriceVATStandard; }
			set
			{
				prp_FC_PriceVATStandard = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.ChangeFC_PriceVATStandard);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total_Rounding);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPricesFC_To_DefaultCurrency);
				}
			}
		}

		/// <summary>
		/// ChangeFC_PriceTotal either splits the new total into parts or puts the gap into
		/// FC_PriceRounding. CalculateSumFC_Total then recomputes FC_PriceTotal from those parts.
		/// </summary>
		public decimal FC_PriceTotal
		{
			get { return prp_FC_PriceTotal; }
			set
			{
				prp_FC_PriceTotal = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.ChangeFC_PriceTotal);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total_Rounding);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPricesFC_To_DefaultCurrency);
				}
			}
		}

		/// <summary>
		/// There is no case for ChangeFC_FC_PriceVATReduced1, so the value is kept as typed and
		/// only the FC_ total follows it. The same holds for the two setters below.
		/// </summary>
		public decimal FC_PriceVATReduced1
		{
			get { return prp_FC_PriceVATReduced1; }
			set
			{
				prp_FC_PriceVATReduced1 = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.ChangeFC_FC_PriceVATReduced1);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total_Rounding);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPricesFC_To_DefaultCurrency);
				}
			}
		}

		public decimal FC_PriceVATReduced2
		{
			get { return prp_FC_PriceVATReduced2; }
			set
			{
				prp_FC_PriceVATReduced2 = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.ChangeFC_FC_PriceVATReduced2);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total_Rounding);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPricesFC_To_DefaultCurrency);
				}
			}
		}

		public decimal FC_PriceVATReduced3
		{
			get { return prp_FC_PriceVATReduced3; }
			set
			{
				prp_FC_PriceVATReduced3 = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.ChangeFC_FC_PriceVATReduced3);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total_Rounding);
					Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPricesFC_To_DefaultCurrency);
				}
			}
		}

		/// <summary>
		/// Sum of the three FC_ reduced VAT amounts. ChangeFC_PriceTotal uses it.
		/// </summary>
		public decimal FC_PriceVATReducedAll
		{
			get { return this.FC_PriceVATReduced1 + this.FC_PriceVATReduced2 + this.FC_PriceVATReduced3; }
		}

		/// <summary>
		/// Change_PriceRounding has no case, so the common pass rounds the new value to two places
		/// before CalculateSum_Total adds it into the total.
		/// </summary>
		public decimal PriceRounding
		{
			get { return prp_PriceRounding; }
			set
			{
				prp_PriceRounding = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.Change_PriceRounding);
					Prices_Calculating(enm_PriceCalculation.CalculateSum_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPrices_To_ForeignCurrency);
				}
			}
		}

		/// <summary>
		/// Change_PriceVATBaseReduced1 recomputes PriceVATReduced1 from this base at RateReduced1.
		/// For example, a base of 100.00 at 10 gives VAT 10.00 and raises the total by 110.00 over
		/// a zero start.
		/// </summary>
		public decimal PriceVATBaseReduced1
		{
			get { return prp_PriceVATBaseReduced1; }
			set
			{
				prp_PriceVATBaseReduced1 = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.Change_PriceVATBaseReduced1);
					Prices_Calculating(enm_PriceCalculation.CalculateSum_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPrices_To_ForeignCurrency);
				}
			}
		}

		public decimal PriceVATBaseReduced2
		{
			get { return prp_PriceVATBaseReduced2; }
			set
			{
				prp_PriceVATBaseReduced2 = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.Change_PriceVATBaseReduced2);
					Prices_Calculating(enm_PriceCalculation.CalculateSum_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPrices_To_ForeignCurrency);
				}
			}
		}

		public decimal PriceVATBaseReduced3
		{
			get { return prp_PriceVATBaseReduced3; }
			set
			{
				prp_PriceVATBaseReduced3 = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.Change_PriceVATBaseReduced3);
					Prices_Calculating(enm_PriceCalculation.CalculateSum_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPrices_To_ForeignCurrency);
				}
			}
		}

		/// <summary>
		/// Sum of the three reduced bases. Change_PriceTotal and PriceVATBaseAll use it.
		/// </summary>
		public decimal PriceVATBaseReducedAll
		{
			get { return this.PriceVATBaseReduced1 + this.PriceVATBaseReduced2 + this.PriceVATBaseReduced3; }
		}

		/// <summary>
		/// No case exists for Change_PriceVATReduced1, so the VAT is kept as typed (rounded to two
		/// places) and the base is left alone. The total moves by the change in VAT.
		/// </summary>
		public decimal PriceVATReduced1
		{
			get { return prp_PriceVATReduced1; }
			set
			{
				prp_PriceVATReduced1 = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.Change_PriceVATReduced1);
					Prices_Calculating(enm_PriceCalculation.CalculateSum_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPrices_To_ForeignCurrency);
				}
			}
		}

		public decimal PriceVATReduced2
		{
			get { return prp_PriceVATReduced2; }
			set
			{
				prp_PriceVATReduced2 = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.Change_PriceVATReduced2);
					Prices_Calculating(enm_PriceCalculation.CalculateSum_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPrices_To_ForeignCurrency);
				}
			}
		}

		public decimal PriceVATReduced3
		{
			get { return prp_PriceVATReduced3; }
			set
			{
				prp_PriceVATReduced3 = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.Change_PriceVATReduced3);
					Prices_Calculating(enm_PriceCalculation.CalculateSum_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPrices_To_ForeignCurrency);
				}
			}
		}

		/// <summary>
		/// Sum of the three reduced VAT amounts. Change_PriceTotal uses it.
		/// </summary>
		public decimal PriceVATReducedAll
		{
			get { return this.PriceVATReduced1 + this.PriceVATReduced2 + this.PriceVATReduced3; }
		}

		/// <summary>
		/// Like the reduced VAT setters, this keeps the typed VAT, leaves the standard base alone
		/// and re-sums the total.
		/// </summary>
		public decimal PriceVATStandard
		{
			get { return prp_PriceVATStandard; }
			set
			{
				prp_PriceVATStandard = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.Change_PriceVATStandard);
					Prices_Calculating(enm_PriceCalculation.CalculateSum_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPrices_To_ForeignCurrency);
				}
			}
		}

		/// <summary>
		/// Change_PriceVATBaseStandard derives PriceVATStandard from this base at RateStandard
		/// before the total is re-summed.
		/// </summary>
		public decimal PriceVATBaseStandard
		{
			get { return prp_PriceVATBaseStandard; }
			set
			{
				prp_PriceVATBaseStandard = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.Change_PriceVATBaseStandard);
					Prices_Calculating(enm_PriceCalculation.CalculateSum_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPrices_To_ForeignCurrency);
				}
			}
		}

		/// <summary>
		/// Change_PriceTotal redistributes the new total into the parts. CalculateSum_Total then
		/// recomputes PriceTotal from those parts, so the stored total is what the parts add up to.
		/// </summary>
		public decimal PriceTotal
		{
			get { return prp_PriceTotal; }
			set
			{
				prp_PriceTotal = value;

				if (prp_Prices_Calculating_Flag == true)
				{
					Prices_Calculating(enm_PriceCalculation.Change_PriceTotal);
					Prices_Calculating(enm_PriceCalculation.CalculateSum_Total);
					Prices_Calculating(enm_PriceCalculation.ConvertPrices_To_ForeignCurrency);
				}
			}
		}

		/// <summary>
		/// Read-only here; only Prices_Calculating_From_Items, Prices_Clear and PricesInvert change
		/// it.
		/// </summary>
		public decimal DiscountValue
		{
			get { return prp_DiscountValue; }
		}

		/// <summary>
		/// Returns 0 without further work when there is no discount, and otherwise delegates the
		/// percentage to ItemProfitCalculating.
		/// </summary>
		public decimal Discount_Percento
		{
			get
			{
				if (prp_DiscountValue == 0)
				{
					return 0;
				}

				// The discounted total is passed as the supply price and the total before discount
				// as the price. For example, a total of 90.00 with a discount of 10.00 passes
				// 90.00 and 100.00.
				ItemProfitCalculating objItemProfitCalculating = new ItemProfitCalculating
				{
					Price_Supply_WithoutVAT = prp_PriceTotal,
					Price_WithoutVAT = prp_PriceTotal + prp_DiscountValue
				};

				return objItemProfitCalculating.Margin_Percento;
			}
		}
		#endregion

		#region "functions public"
		/// <summary>
		/// Takes over the caller's list and rebuilds every amount from it. It returns the result of
		/// Prices_Calculating_From_Items, including any warnings that result carries.
		/// </summary>
		public Solletia.Basic.Exceptions.ZalvonoException Set_Items(List<DocumentItem> u_DocumentItemList)
		{
			Solletia.Basic.Exceptions.ZalvonoException lc_Exception = null;
			lc_Exception = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();

			try
			{
				// Only the reference is stored. Items the caller adds or removes later change this
				// object's list too, but the totals only follow after another
				// Prices_Calculating_From_Items call.
				this.lc_DocumentItems = u_DocumentItemList;

				lc_Exception = Prices_Calculating_From_Items();
				if (!(lc_Exception.Result))
				{
					// A failed rebuild, such as an item with an unknown VAT rate, is handed back
					// as is, with the amounts accumulated up to the failing item.
					return lc_Exception;
				}

				lc_Exception.Result = true;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				lc_Exception = Solletia.Basic.Exceptions.ZalvonoException.Get(string.Format("Chyba pri vytvárání nových súm dokladu. '{0}'", ex.Message));
			}

			return lc_Exception;
		}

		/// <summary>
		/// Disposes and removes all items. It does not touch the amounts; call
		/// Prices_Calculating_From_Items afterwards to bring them back to zero.
		/// </summary>
		public Solletia.Basic.Exceptions.ZalvonoException ItemsClear()
		{
			Solletia.Basic.Exceptions.ZalvonoException lc_Exception = null;
			lc_Exception = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();

			try
			{
				// A null list counts as already empty and reports success.
				if (lc_DocumentItems == null)
				{
					lc_Exception.Result = true;
					return lc_Exception;
				}

				for (int n = 0; n <= lc_DocumentItems.Count - 1; n++)
				{
					// Each slot is disposed and then nulled before the whole list is cleared. A
					// null entry throws at Dispose and ends in the error result, with earlier
					// items already disposed.
					lc_DocumentItems[n].Dispose();
					lc_DocumentItems[n] = null;
				}

				// After Set_Items this clears the caller's own list as well, since both share one
				// reference.
				lc_DocumentItems.Clear();

				lc_Exception.Result = true;
				return lc_Exception;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				lc_Exception = Solletia.Basic.Exceptions.ZalvonoException.Get(string.Format("Chyba pri čistení položiek zo zoznamu. '{0}'", ex.Message));
			}

			return lc_Exception;
		}

		/// <summary>
		/// Appends an item without recalculating. The caller runs Prices_Calculating_From_Items
		/// when all items are in.
		/// </summary>
		public Solletia.Basic.Exceptions.ZalvonoException ItemAdd(DocumentItem u_DocumentItem)
		{
			Solletia.Basic.Exceptions.ZalvonoException lc_Exception = null;
			lc_Exception = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();

			try
			{
				// A null item is rejected with an error result and the list is left unchanged.
				if (u_DocumentItem == null)
				{
					lc_Exception = Solletia.Basic.Exceptions.ZalvonoException.Get("Chyba pri výpočte celkovej sumy dokladu. Objekt 'Document_PriceValues', chybný parameter funkcie 'DocumentItem'.");
					return lc_Exception;
				}

				// The list receives what Clone returns rather than the passed object. Later edits
				// to the caller's item therefore do not reach this list through this call.
				lc_DocumentItems.Add(u_DocumentItem.Clone(DocumentItem.enm_FieldMappingMode.None));

				lc_Exception.Result = true;
				return lc_Exception;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				lc_Exception = Solletia.Basic.Exceptions.ZalvonoException.Get(string.Format("Chyba pri výpočte celkovej sumy dokladu. '{0}'", ex.Message));
			}

			return lc_Exception;
		}

		/// <summary>
		/// Rebuilds all amounts from the items. Advance items feed the advances. Other items are
		/// bucketed by exact VAT rate into the zero base or one rate, with VAT computed from the
		/// with-VAT price. Gaps between the summed with-VAT prices and the parts are pushed into a
		/// base, the totals are re-summed and remaining gaps are reported as warnings.
		/// </summary>
		public Solletia.Basic.Exceptions.ZalvonoException Prices_Calculating_From_Items()
		{
			Solletia.Basic.Exceptions.ZalvonoException lc_Exception = null;
			lc_Exception = Solletia.Basic.Exceptions.ZalvonoException.GetDefault();

			// These sum the items' with-VAT prices and are the reference the parts are checked
			// against. For example, items of 60.50 and 60.50 give 121.00.
			decimal lc_PriceTotal = 0;
			decimal lc_PriceTotalFC = 0;
			decimal lc_PriceInterval = 0;
			decimal lc_Difference = 0;
			decimal lc_PriceVATStandard;
			decimal lc_PriceVATReduced;

			try
			{
				// Prices_Clear() with its default argument zeroes every amount, including
				// advances, rounding and discount, so nothing from an earlier rebuild or edit
				// survives.
				Prices_Clear();

				DocumentItem lc_DocumentItem = null;
				for (int n = 0; n <= lc_DocumentItems.Count - 1; n++)
				{
					lc_DocumentItem = lc_DocumentItems[n];

					// Advances are subtracted from the total later, not added to any VAT bucket.
					// Their prices are negated here, so an advance item of -50.00 gives
					// PricePaymentAdvance 50.00.
					if (lc_DocumentItem.ItemCalculateType == DocumentItem.enm_ItemCalculateTypes.Advance)
					{
						prp_PricePaymentAdvance += -1 * lc_DocumentItem.Price_WithVAT;
						prp_FC_PricePaymentAdvance += -1 * lc_DocumentItem.FC_Price_WithVAT;
					}
					else
					{
						// A zero rate is tested before the configured rates, so it lands here even
						// if a configured rate is also zero.
						if (lc_DocumentItem.VAT_Rate == 0)
						{
							prp_PriceVATBaseZero += lc_DocumentItem.Price_WithVAT;
							prp_FC_PriceVATBaseZero += lc_DocumentItem.FC_Price_WithVAT;
						}
						else
						if (lc_DocumentItem.VAT_Rate == _VATRateSettings.RateStandard)
						{
							// Rates are matched by exact equality in the order standard, reduced1,
							// reduced2, reduced3. If two configured rates are equal, the first one
							// matched takes the item.
							lc_PriceInterval += lc_DocumentItem.Price_WithVAT;
							prp_PriceVATBaseStandard += lc_DocumentItem.Price_WithoutVAT;
							prp_FC_PriceVATBaseStandard += lc_DocumentItem.FC_Price_WithoutVAT;

							// The base comes from the item's without-VAT price, while the VAT is
							// computed from its with-VAT price using the item's own decimal
							// places. The two can differ from the with-VAT price by a rounding
							// step, which the difference handling below absorbs.
							lc_PriceVATStandard = OBERON.Basic.Common.VAT.VAT_Calculating.Get_VAT_FromPriceWithVAT(lc_DocumentItem.Price_WithVAT, lc_DocumentItem.VAT_Rate, Convert.ToByte(lc_DocumentItem._DecimalPlace_Price_VAT));
							prp_PriceVATStandard += lc_PriceVATStandard;
							// The FC_ VAT uses the item's FC_ decimal places, which may differ
							// from the plain ones.
							lc_PriceVATStandard = OBERON.Basic.Common.VAT.VAT_Calculating.Get_VAT_FromPriceWithVAT(lc_DocumentItem.FC_Price_WithVAT, lc_DocumentItem.VAT_Rate, Convert.ToByte(lc_DocumentItem._DecimalPlace_Price_VAT_FC));
							prp_FC_PriceVATStandard += lc_PriceVATStandard;
						}
						else
						if (lc_DocumentItem.VAT_Rate == _VATRateSettings.RateReduced1)
						{
							lc_PriceInterval += lc_DocumentItem.Price_WithVAT;
							prp_PriceVATBaseReduced1 += lc_DocumentItem.Price_WithoutVAT;
							prp_FC_PriceVATBaseReduced1 += lc_DocumentItem.FC_Price_WithoutVAT;

							lc_PriceVATReduced = OBERON.Basic.Common.VAT.VAT_Calculating.Get_VAT_FromPriceWithVAT(lc_DocumentItem.Price_WithVAT, lc_DocumentItem.VAT_Rate, Convert.ToByte(lc_DocumentItem._DecimalPlace_Price_VAT));
							prp_PriceVATReduced1 += lc_PriceVATReduced;
							lc_PriceVATReduced = OBERON.Basic.Common.VAT.VAT_Calculating.Get_VAT_FromPriceWithVAT(lc_DocumentItem.FC_Price_WithVAT, lc_DocumentItem.VAT_Rate, Convert.ToByte(lc_DocumentItem._DecimalPlace_Price_VAT_FC));
							prp_FC_PriceVATReduced1 += lc_PriceVATReduced;
						}
						else
						if (lc_DocumentItem.VAT_Rate == _VATRateSettings.RateReduced2)
						{
							lc_PriceInterval += lc_DocumentItem.Price_WithVAT;
							prp_PriceVATBaseReduced2 += lc_DocumentItem.Price_WithoutVAT;
							prp_FC_PriceVATBaseReduced2 += lc_DocumentItem.FC_Price_WithoutVAT;

							lc_PriceVATReduced = OBERON.Basic.Common.VAT.VAT_Calculating.Get_VAT_FromPriceWithVAT(lc_DocumentItem.Price_WithVAT, lc_DocumentItem.VAT_Rate, Convert.ToByte(lc_DocumentItem._DecimalPlace_Price_VAT));
							prp_PriceVATReduced2 += lc_PriceVATReduced;
							lc_PriceVATReduced = OBERON.Basic.Common.VAT.VAT_Calculating.Get_VAT_FromPriceWithVAT(lc_DocumentItem.FC_Price_WithVAT, lc_DocumentItem.VAT_Rate, Convert.ToByte(lc_DocumentItem._DecimalPlace_Price_VAT_FC));
							prp_FC_PriceVATReduced2 += lc_PriceVATReduced;
						}
						else
						if (lc_DocumentItem.VAT_Rate == _VATRateSettings.RateReduced3)
						{
							lc_PriceInterval += lc_DocumentItem.Price_WithVAT;
							prp_PriceVATBaseReduced3 += lc_DocumentItem.Price_WithoutVAT;
							prp_FC_PriceVATBaseReduced3 += lc_DocumentItem.FC_Price_WithoutVAT;

							lc_PriceVATReduced = OBERON.Basic.Common.VAT.VAT_Calculating.Get_VAT_FromPriceWithVAT(lc_DocumentItem.Price_WithVAT, lc_DocumentItem.VAT_Rate, Convert.ToByte(lc_DocumentItem._DecimalPlace_Price_VAT));
							prp_PriceVATReduced3 += lc_PriceVATReduced;
							lc_PriceVATReduced = OBERON.Basic.Common.VAT.VAT_Calculating.Get_VAT_FromPriceWithVAT(lc_DocumentItem.FC_Price_WithVAT, lc_DocumentItem.VAT_Rate, Convert.ToByte(lc_DocumentItem._DecimalPlace_Price_VAT_FC));
							prp_FC_PriceVATReduced3 += lc_PriceVATReduced;
						}
						else
						{
							// An unknown rate still adds the price to the zero base, then ends the
							// rebuild with an error. Totals, discount and amounts to pay are left
							// as accumulated so far.
							prp_PriceVATBaseZero += lc_DocumentItem.Price_WithVAT;
							prp_FC_PriceVATBaseZero += lc_DocumentItem.FC_Price_WithVAT;

							lc_Exception = Solletia.Basic.Exceptions.ZalvonoException.Get("Prices_Calculating_From_Items - neznáma sadzba DPH: " + lc_DocumentItem.VAT_Rate.ToString());
							return lc_Exception;
						}

						// Discount counts the gap between the with-VAT price before and after
						// discount, for example 100.00 minus 90.00 adds 10.00.
						if (lc_DocumentItem.Discount != 0) { prp_DiscountValue = prp_DiscountValue + lc_DocumentItem.Price_WithVAT_WithoutDiscount - lc_DocumentItem.Price_WithVAT; }

						lc_PriceTotal += lc_DocumentItem.Price_WithVAT;
						lc_PriceTotalFC += lc_DocumentItem.FC_Price_WithVAT;
					}
				}

				// Rounded once after the loop, so item gaps are summed at full precision first.
				prp_DiscountValue = Solletia.Basic.Numerics.Round(prp_DiscountValue, 2);

				// The interval is rebuilt here from the accumulated parts; the running sum
				// gathered in the loop is discarded. The zero base, every rate and the rounding are
				// summed.
				lc_PriceInterval = prp_PriceVATBaseZero + prp_PriceVATBaseReduced1 + prp_PriceVATReduced1 + prp_PriceVATBaseReduced2 + prp_PriceVATReduced2 + prp_PriceVATBaseReduced3 + prp_PriceVATReduced3 + prp_PriceVATBaseStandard + prp_PriceVATStandard + prp_PriceRounding;
				lc_PriceInterval = Solletia.Basic.Numerics.Round(lc_PriceInterval, 4);
				// If the items add to 121.00 while the bases, VAT and rounding add to 120.99, the
				// difference is 0.01.
				lc_Difference = Solletia.Basic.Numerics.Round(lc_PriceTotal - lc_PriceInterval, 4);
				if (!(lc_Difference == 0))
				{
					// The difference goes to exactly one place: the standard base if it is
					// non-zero, else the reduced1 base, else the rounding with its sign reversed.
					// If all three are zero, it stays unapplied and shows up in the check below.
					if (!(prp_PriceVATBaseStandard == 0) && !(lc_Difference == 0))
					{
						prp_PriceVATBaseStandard += lc_Difference;
						lc_Difference = 0;
					}

					if (!(prp_PriceVATBaseReduced1 == 0) && !(lc_Difference == 0))
					{
						prp_PriceVATBaseReduced1 += lc_Difference;
						lc_Difference = 0;
					}

					if (!(prp_PriceRounding == 0) && !(lc_Difference == 0))
					{
						prp_PriceRounding -= lc_Difference;
						lc_Difference = 0;
					}
				}

				// The total is re-summed from the adjusted parts so that the check below compares
				// like with like.
				Prices_Calculating(enm_PriceCalculation.CalculateSum_Total);

				// The check is at two places, so a sub-cent gap left at four places raises no
				// warning. A warning does not stop the rebuild, and Result is still set true
				// below.
				lc_Difference = Solletia.Basic.Numerics.Round((lc_PriceTotal - prp_PriceTotal), 2);
				if (!(lc_Difference == 0))
				{
					string lc_Text = "Chyba pri výpočte rekapitulácie súm dokladu, súčet základov a DPH celkového dokladu nie je súčtom položiek. Zistený rozdiel: " + lc_Difference.ToString();
					lc_Exception.SetWarning(lc_Text);
				}

				// The same balancing is done for the FC_ amounts against the summed FC_ with-VAT
				// prices.
				lc_PriceInterval = prp_FC_PriceVATBaseZero + prp_FC_PriceVATBaseReduced1 + prp_FC_PriceVATReduced1 + prp_FC_PriceVATBaseReduced2 + prp_FC_PriceVATReduced2 + prp_FC_PriceVATBaseReduced3 + prp_FC_PriceVATReduced3 + prp_FC_PriceVATBaseStandard + prp_FC_PriceVATStandard + prp_FC_PriceRounding;
				lc_PriceInterval = Solletia.Basic.Numerics.Round(lc_PriceInterval, 4);
				lc_Difference = default(decimal);
				lc_Difference = Solletia.Basic.Numerics.Round(lc_PriceTotalFC - lc_PriceInterval, 4);
				if (!(lc_Difference == 0))
				{
					if (!(prp_FC_PriceVATBaseStandard == 0) && !(lc_Difference == 0))
					{
						prp_FC_PriceVATBaseStandard += lc_Difference;
						lc_Difference = 0;
					}

					if (!(prp_FC_PriceVATBaseReduced1 == 0) && !(lc_Difference == 0))
					{
						prp_FC_PriceVATBaseReduced1 += lc_Difference;
						lc_Difference = 0;
					}

					if (!(prp_FC_PriceRounding == 0) && !(lc_Difference == 0))
					{
						prp_FC_PriceRounding -= lc_Difference;
						lc_Difference = 0;
					}
				}

				Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total);

				// The FC_ check rounds the gap to three places, unlike the two used for the plain
				// total.
				lc_Difference = Solletia.Basic.Numerics.Round(lc_PriceTotalFC - prp_FC_PriceTotal, 3);
				if (!(lc_Difference == 0))
				{
					string lc_Text = "Chyba pri výpočte rekapitulácie súm dokladu, súčet základov a DPH celkového dokladu v cudzej mene nie je súčtom položiek. Zistený rozdiel: " + lc_Difference.ToString();
					lc_Exception.SetWarning(lc_Text);
				}

				// Set here as well as inside CalculateSum_Total, so both amounts to pay reflect
				// the advances gathered in the loop.
				prp_PriceToPay = prp_PriceTotal - prp_PricePaymentAdvance;
				prp_FC_PriceToPay = prp_FC_PriceTotal - prp_FC_PricePaymentAdvance;

				lc_Exception.Result = true;
				return lc_Exception;
			}
			catch (Exception ex)
			{
				// Any exception, such as a missing rate table, becomes an error result; amounts
				// stay as far as the rebuild got.
				Console.WriteLine(ex.Message);
				lc_Exception = Solletia.Basic.Exceptions.ZalvonoException.Get(string.Format("Chyba pri výpočte ceny dokladu. '{0}'", ex.Message));
			}

			return lc_Exception;
		}

		/// <summary>
		/// Runs one recalculation step on the stored amounts. Afterwards it rounds the plain bases
		/// and VAT to four and then two places and the plain rounding to two places. Any exception,
		/// including the one raised by the conversion codes, is swallowed, and then the common
		/// rounding pass is skipped for that call.
		/// </summary>
		public void Prices_Calculating(enm_PriceCalculation u_Action)
		{
			try
			{
				// Both hold the number of decimal places, 2, for the standard split in the total
				// changes and for the FC_ rounding target.
				sbyte lc_I1;
				lc_I1 = 2;
				sbyte lc_I2;
				lc_I2 = 2;
				decimal lc_PriceVATBase;
				decimal lc_PriceTotal;
				decimal lc_PriceInterval;
				decimal lc_Difference;

				switch (u_Action)
				{
					/*
					Proste zocitania
					*/
					case enm_PriceCalculation.CalculateSum_Total:
						// Adds every part plus the rounding. For example, zero base 10.00,
						// standard base 100.00, VAT 20.00 and rounding 0.004 give 130.004, stored
						// as 130.00.
						lc_PriceTotal = default(decimal);
						// Under ColnyDlh only the zero base, the VAT amounts and the rounding are
						// added. The same parts as above then give 30.00.
						if (prp_Prices_Calculation_Mode == enm_PricesCalculation_Mode.ColnyDlh)
						{
							lc_PriceTotal = prp_PriceVATBaseZero + prp_PriceVATStandard + prp_PriceVATReduced1 + prp_PriceVATReduced2 + prp_PriceVATReduced3 + prp_PriceRounding;
						}
						else
						{
							lc_PriceTotal = prp_PriceVATBaseZero + prp_PriceVATBaseStandard + prp_PriceVATBaseReduced1 + prp_PriceVATBaseReduced2 + prp_PriceVATBaseReduced3 + prp_PriceVATStandard + prp_PriceVATReduced1 + prp_PriceVATReduced2 + prp_PriceVATReduced3 + prp_PriceRounding;
						}

						// The sum is rounded to four places first and then to two, and only the
						// two-place value is stored.
						lc_PriceTotal = Solletia.Basic.Numerics.Round(lc_PriceTotal, 4);
						prp_PriceTotal = Solletia.Basic.Numerics.Round(lc_PriceTotal, 2);

						prp_PriceToPay = prp_PriceTotal - prp_PricePaymentAdvance;
						break;

					// Keeps the stored PriceTotal and changes the parts to match it instead.
					// Prices_Calculating(decimal) uses this after scaling each amount separately.
					case enm_PriceCalculation.CalculateSum_CorrectRounding:
						lc_PriceTotal = default(decimal);
						lc_PriceTotal = prp_PriceVATBaseZero + prp_PriceVATBaseStandard + prp_PriceVATBaseReduced1 + prp_PriceVATBaseReduced2 + prp_PriceVATBaseReduced3 + prp_PriceVATStandard + prp_PriceVATReduced1 + prp_PriceVATReduced2 + prp_PriceVATReduced3 + prp_PriceRounding;
						lc_PriceTotal = Solletia.Basic.Numerics.Round(lc_PriceTotal, 2);

						// If the rounded parts add to 36.01 while the stored total is 36.00, the
						// difference is 0.01, which is subtracted from one part.
						lc_Difference = Solletia.Basic.Numerics.Round(lc_PriceTotal - prp_PriceTotal, 4);
						if (!(lc_Difference == 0))
						{
							// The part is the first non-zero one of the standard base, the
							// reduced1 to reduced3 bases and the rounding. VAT amounts are never
							// adjusted here.
							if (!(prp_PriceVATBaseStandard == 0) && !(lc_Difference == 0))
							{
								prp_PriceVATBaseStandard -= lc_Difference;
								lc_Difference = 0;
							}

							if (!(prp_PriceVATBaseReduced1 == 0) && !(lc_Difference == 0))
							{
								prp_PriceVATBaseReduced1 -= lc_Difference;
								lc_Difference = 0;
							}

							if (!(prp_PriceVATBaseReduced2 == 0) && !(lc_Difference == 0))
							{
								prp_PriceVATBaseReduced2 -= lc_Difference;
								lc_Difference = 0;
							}

							if (!(prp_PriceVATBaseReduced3 == 0) && !(lc_Difference == 0))
							{
								prp_PriceVATBaseReduced3 -= lc_Difference;
								lc_Difference = 0;
							}

							if (!(prp_PriceRounding == 0) && !(lc_Difference == 0))
							{
								prp_PriceRounding -= lc_Difference;
								lc_Difference = 0;
							}
						}

						prp_PriceToPay = prp_PriceTotal - prp_PricePaymentAdvance;
						break;

					// Same sum as CalculateSum_Total over the FC_ fields, rounded straight to two
					// places, and it refreshes the FC_ amount to pay.
					case enm_PriceCalculation.CalculateSumFC_Total:
						lc_PriceTotal = default(decimal);
						if (prp_Prices_Calculation_Mode == enm_PricesCalculation_Mode.ColnyDlh)
						{
							lc_PriceTotal = prp_FC_PriceVATBaseZero + prp_FC_PriceVATStandard + prp_FC_PriceVATReduced1 + prp_FC_PriceVATReduced2 + prp_FC_PriceVATReduced3 + prp_FC_PriceRounding;
						}
						else
						{
							lc_PriceTotal = prp_FC_PriceVATBaseZero + prp_FC_PriceVATBaseStandard + prp_FC_PriceVATBaseReduced1 + prp_FC_PriceVATBaseReduced2 + prp_FC_PriceVATBaseReduced3 + prp_FC_PriceVATStandard + prp_FC_PriceVATReduced1 + prp_FC_PriceVATReduced2 + prp_FC_PriceVATReduced3 + prp_FC_PriceRounding;
						}

						prp_FC_PriceTotal = Solletia.Basic.Numerics.Round(lc_PriceTotal, 2);
						prp_FC_PriceToPay = prp_FC_PriceTotal - prp_FC_PricePaymentAdvance;
						break;

					// Sums the FC_ parts without the rounding and sets FC_PriceRounding to the gap
					// between that sum and the sum rounded to lc_I2 places, itself rounded to two
					// places. If the sum is already round, the rounding is zero.
					case enm_PriceCalculation.CalculateSumFC_Rounding: // vypocet zaokruhlovania am ceny dokladu v cudzej mene
						lc_PriceTotal = default(decimal);
						lc_PriceTotal = prp_FC_PriceVATBaseZero + prp_FC_PriceVATBaseStandard + prp_FC_PriceVATBaseReduced1 + prp_FC_PriceVATBaseReduced2 + prp_FC_PriceVATBaseReduced3 + prp_FC_PriceVATStandard + prp_FC_PriceVATReduced1 + prp_FC_PriceVATReduced2 + prp_FC_PriceVATReduced3;

						lc_PriceInterval = Solletia.Basic.Numerics.Round(lc_PriceTotal, Convert.ToByte(lc_I2));
						if (!(lc_PriceTotal == lc_PriceInterval))
						{
							prp_FC_PriceRounding = Solletia.Basic.Numerics.Round(lc_PriceInterval - lc_PriceTotal, 2);
						}
						else
						{
							prp_FC_PriceRounding = 0;
						}

						// Re-sums the FC_ total right away, so callers get a current FC_PriceTotal
						// even without the separate CalculateSumFC_Total step the setters add.
						Prices_Calculating(enm_PriceCalculation.CalculateSumFC_Total);
						break;

					// Spreads a newly set PriceTotal over the parts. With VAT turned off
					// everything goes to the zero base. With no parts yet the total is split at
					// the standard rate. Otherwise the gap goes into the rounding or, in
					// AccountingBook_Payment mode, is taken out of the parts.
					case enm_PriceCalculation.Change_PriceTotal:
						lc_PriceInterval = default(decimal);
						lc_PriceInterval = prp_PriceVATBaseZero + prp_PriceVATBaseStandard + prp_PriceVATBaseReduced1 + prp_PriceVATBaseReduced2 + prp_PriceVATBaseReduced3 + prp_PriceVATStandard + prp_PriceVATReduced1 + prp_PriceVATReduced2 + prp_PriceVATReduced3;

						// This test reads the configuration's live rate info, not the cloned
						// _VATRateSettings.
						if (_AppConfiguration.Common.VATRatesInfo.VatType == OBERON.ApplicationEnvironment.VATRatesInfo.enm_VAT_Type.VAT_None)
						{
							prp_PriceVATBaseStandard = 0;
							prp_PriceVATBaseReduced1 = 0;
							prp_PriceVATBaseReduced2 = 0;
							prp_PriceVATBaseReduced3 = 0;
							prp_PriceVATStandard = 0;
							prp_PriceVATReduced1 = 0;
							prp_PriceVATReduced2 = 0;
							prp_PriceVATReduced3 = 0;
							prp_PriceRounding = 0;

							prp_PriceVATBaseZero = prp_PriceTotal;
						}
						else
						if (lc_PriceInterval == 0)
						{
							// preddefinovane rekapitulacie dokladu
							if (this._VATRateSettings.RateStandard == 0)
							{
								// With a zero standard rate, a total on an empty document lands
								// entirely in the zero base.
								prp_PriceVATBaseZero = prp_PriceTotal;
							}
							else
							{
								// For a total of 120.00 at rate 20 this gives base 100.00 and VAT
								// 20.00. For 100.00 it gives 83.33 and 16.67, because the VAT is
								// taken as total minus base.
								lc_PriceInterval = prp_PriceTotal / (1 + (this._VATRateSettings.RateStandard / 100));
								prp_PriceVATBaseStandard = Solletia.Basic.Numerics.Round(lc_PriceInterval, Convert.ToByte(lc_I1));
								prp_PriceVATStandard = Solletia.Basic.Numerics.Round(prp_PriceTotal - prp_PriceVATBaseStandard, 2);
							}
						}
						else
						{
							// Recomputed through the properties. It is the same sum of bases and
							// VAT without rounding as above.
							lc_PriceInterval = prp_PriceVATBaseZero + prp_PriceVATBaseStandard + this.PriceVATBaseReducedAll + prp_PriceVATStandard + this.PriceVATReducedAll;
							if (prp_Prices_Calculation_Mode != enm_PricesCalculation_Mode.AccountingBook_Payment)
							{
								// obyčajný doklad
								lc_PriceVATBase = prp_PriceTotal - lc_PriceInterval;
								// The rounding becomes whatever the parts lack. Parts of 120.00
								// with a total of 120.50 give rounding 0.50, and the re-sum in the
								// setter returns 120.50.
								prp_PriceRounding = lc_PriceVATBase;
							}
							else
							{
								// doklad: uhrada a iné ako faktúra vystavená darovná
								lc_PriceVATBase = lc_PriceInterval - prp_PriceTotal + prp_PriceRounding;
								// Here the surplus of the parts plus rounding over the total is
								// removed part by part. The order is zero base, standard base,
								// reduced bases, standard VAT, reduced VAT, and non-positive parts
								// are skipped. Zero base 30.00, standard base 100.00, VAT 20.00
								// and a total of 140.00 give a surplus of 10.00, leaving the zero
								// base at 20.00.
								if (!(prp_PriceVATBaseZero <= 0) && !(lc_PriceVATBase == 0))
								{
									if (prp_PriceVATBaseZero >= lc_PriceVATBase)
									{
										prp_PriceVATBaseZero = Solletia.Basic.Numerics.Round(prp_PriceVATBaseZero - lc_PriceVATBase, 2);
										lc_PriceVATBase = 0;
									}
									else
									{
										// A part smaller than the surplus is emptied and the rest
										// moves on. A zero base of 5.00 against a surplus of 10.00
										// becomes 0 and leaves 5.00 for the standard base.
										lc_PriceVATBase -= prp_PriceVATBaseZero;
										prp_PriceVATBaseZero = 0;
									}
								}

								// A negative surplus, when the total exceeds the parts, passes the
								// >= test at the first positive part, which therefore grows by
								// that amount.
								if (!(prp_PriceVATBaseStandard <= 0) && !(lc_PriceVATBase == 0))
								{
									if (prp_PriceVATBaseStandard >= lc_PriceVATBase && !(lc_PriceVATBase == 0))
									{
										prp_PriceVATBaseStandard = Solletia.Basic.Numerics.Round(prp_PriceVATBaseStandard - lc_PriceVATBase, 2);
										lc_PriceVATBase = 0;
									}
									else
									{
										lc_PriceVATBase -= prp_PriceVATBaseStandard;
										prp_PriceVATBaseStandard = 0;
									}
								}

								if (!(prp_PriceVATBaseReduced1 <= 0) && !(lc_PriceVATBase == 0))
								{
									if (prp_PriceVATBaseReduced1 >= lc_PriceVATBase && !(lc_PriceVATBase == 0))
									{
										prp_PriceVATBaseReduced1 = Solletia.Basic.Numerics.Round(prp_PriceVATBaseReduced1 - lc_PriceVATBase, 2);
										lc_PriceVATBase = 0;
									}
									else
									{
										lc_PriceVATBase -= prp_PriceVATBaseReduced1;
										prp_PriceVATBaseReduced1 = 0;
									}
								}

								if (!(prp_PriceVATBaseReduced2 <= 0) && !(lc_PriceVATBase == 0))
								{
									if (prp_PriceVATBaseReduced2 >= lc_PriceVATBase && !(lc_PriceVATBase == 0))
									{
										prp_PriceVATBaseReduced2 = Solletia.Basic.Numerics.Round(prp_PriceVATBaseReduced2 - lc_PriceVATBase, 2);
										lc_PriceVATBase = 0;
									}
									else
									{
										lc_PriceVATBase -= prp_PriceVATBaseReduced2;
										prp_PriceVATBaseReduced2 = 0;
									}
								}

								if (!(prp_PriceVATBaseReduced3 <= 0) && !(lc_PriceVATBase == 0))
								{
									if (prp_PriceVATBaseReduced3 >= lc_PriceVATBase && !(lc_PriceVATBase == 0))
									{
										prp_PriceVATBaseReduced3 = Solletia.Basic.Numerics.Round(prp_PriceVATBaseReduced3 - lc_PriceVATBase, 2);
										lc_PriceVATBase = 0;
									}
									else
									{
										lc_PriceVATBase -= prp_PriceVATBaseReduced3;
										prp_PriceVATBaseReduced3 = 0;
									}
								}

								// The VAT amounts are drawn down only after every base is used up.
								// The rounding itself is never changed in this branch.
								if (!(prp_PriceVATStandard <= 0) && !(lc_PriceVATBase == 0))
								{
									if (prp_PriceVATStandard >= lc_PriceVATBase && !(lc_PriceVATBase == 0))
									{
										prp_PriceVATStandard = Solletia.Basic.Numerics.Round(prp_PriceVATStandard - lc_PriceVATBase, 2);
										lc_PriceVATBase = 0;
									}
									else
									{
										lc_PriceVATBase -= prp_PriceVATStandard;
										prp_PriceVATStandard = 0;
									}
								}

								if (!(prp_PriceVATReduced1 <= 0) && !(lc_PriceVATBase == 0))
								{
									if (prp_PriceVATReduced1 >= lc_PriceVATBase && !(lc_PriceVATBase == 0))
									{
										prp_PriceVATReduced1 = Solletia.Basic.Numerics.Round(prp_PriceVATReduced1 - lc_PriceVATBase, 2);
										lc_PriceVATBase = 0;
									}
									else
									{
										lc_PriceVATBase -= prp_PriceVATReduced1;
										prp_PriceVATReduced1 = 0;
									}
								}

								if (!(prp_PriceVATReduced2 <= 0) && !(lc_PriceVATBase == 0))
								{
									if (prp_PriceVATReduced2 >= lc_PriceVATBase && !(lc_PriceVATBase == 0))
									{
										prp_PriceVATReduced2 = Solletia.Basic.Numerics.Round(prp_PriceVATReduced2 - lc_PriceVATBase, 2);
										lc_PriceVATBase = 0;
									}
									else
									{
										lc_PriceVATBase -= prp_PriceVATReduced2;
										prp_PriceVATReduced2 = 0;
									}
								}

								if (!(prp_PriceVATReduced3 <= 0) && !(lc_PriceVATBase == 0))
								{
									if (prp_PriceVATReduced3 >= lc_PriceVATBase && !(lc_PriceVATBase == 0))
									{
										prp_PriceVATReduced3 = Solletia.Basic.Numerics.Round(prp_PriceVATReduced3 - lc_PriceVATBase, 2);
										lc_PriceVATBase = 0;
									}
									else
									{
										lc_PriceVATBase -= prp_PriceVATReduced3;
										prp_PriceVATReduced3 = 0;
									}
								}
							}
						}

						break;

					// VAT is rederived from the base only when both rate and base are non-zero;
					// otherwise the previous VAT stays. For example, if Get_PriceWithVAT returns
					// 120.00 for base 100.00, the VAT is 20.00.
					case enm_PriceCalculation.Change_PriceVATBaseStandard:
						if (_VATRateSettings.RateStandard != 0 && prp_PriceVATBaseStandard != 0)
						{
							lc_PriceTotal = OBERON.Basic.Common.VAT.VAT_Calculating.Get_PriceWithVAT(prp_PriceVATBaseStandard, _VATRateSettings.RateStandard, 2, 2);
							prp_PriceVATStandard = Solletia.Basic.Numerics.Round(lc_PriceTotal - prp_PriceVATBaseStandard, 2);
						}

						break;

					case enm_PriceCalculation.Change_PriceVATBaseReduced1:
						if (_VATRateSettings.RateReduced1 != 0 && prp_PriceVATBaseReduced1 != 0)
						{
							lc_PriceTotal = OBERON.Basic.Common.VAT.VAT_Calculating.Get_PriceWithVAT(prp_PriceVATBaseReduced1, _VATRateSettings.RateReduced1, 2, 2);
							prp_PriceVATReduced1 = Solletia.Basic.Numerics.Round(lc_PriceTotal - prp_PriceVATBaseReduced1, 2);
						}

						break;

					case enm_PriceCalculation.Change_PriceVATBaseReduced2:
						if (_VATRateSettings.RateReduced2 != 0 && prp_PriceVATBaseReduced2 != 0)
						{
							lc_PriceTotal = OBERON.Basic.Common.VAT.VAT_Calculating.Get_PriceWithVAT(prp_PriceVATBaseReduced2, _VATRateSettings.RateReduced2, 2, 2);
							prp_PriceVATReduced2 = Solletia.Basic.Numerics.Round(lc_PriceTotal - prp_PriceVATBaseReduced2, 2);
						}

						break;

					case enm_PriceCalculation.Change_PriceVATBaseReduced3:
						if (_VATRateSettings.RateReduced3 != 0 && prp_PriceVATBaseReduced3 != 0)
						{
							lc_PriceTotal = OBERON.Basic.Common.VAT.VAT_Calculating.Get_PriceWithVAT(prp_PriceVATBaseReduced3, _VATRateSettings.RateReduced3, 2, 2);
							prp_PriceVATReduced3 = Solletia.Basic.Numerics.Round(lc_PriceTotal - prp_PriceVATBaseReduced3, 2);
						}

						break;

					// The FC_ counterpart of Change_PriceTotal, without the AccountingBook_Payment
					// branch.
					case enm_PriceCalculation.ChangeFC_PriceTotal:
						// This emptiness test adds only the zero base, the reduced1 base and VAT,
						// the standard base and VAT, and the rounding. Reduced2 and reduced3
						// amounts alone do not count as parts here.
						lc_PriceInterval = prp_FC_PriceVATBaseZero + prp_FC_PriceVATBaseReduced1 + prp_FC_PriceVATReduced1 + prp_FC_PriceVATBaseStandard + prp_FC_PriceVATStandard + prp_FC_PriceRounding;
						if (_AppConfiguration.Common.VATRatesInfo.VatType == OBERON.ApplicationEnvironment.VATRatesInfo.enm_VAT_Type.VAT_None)
						{
							prp_FC_PriceVATBaseStandard = 0;
							prp_FC_PriceVATBaseReduced1 = 0;
							prp_FC_PriceVATBaseReduced2 = 0;
							prp_FC_PriceVATBaseReduced3 = 0;
							prp_FC_PriceVATStandard = 0;
							prp_FC_PriceVATReduced1 = 0;
							prp_FC_PriceVATReduced2 = 0;
							prp_FC_PriceVATReduced3 = 0;
							prp_FC_PriceRounding = 0;

							prp_FC_PriceVATBaseZero = prp_FC_PriceTotal;
						}
						else
						if (lc_PriceInterval == 0)
						{
							// preddefinovane rekapitulacie dokladu
							if (this._VATRateSettings.RateStandard == 0)
							{
								prp_FC_PriceVATBaseZero = prp_FC_PriceTotal;
							}
							else
							{
								lc_PriceInterval = prp_FC_PriceTotal / (1 + (this._VATRateSettings.RateStandard / 100));
								prp_FC_PriceVATBaseStandard = Solletia.Basic.Numerics.Round(lc_PriceInterval, Convert.ToByte(lc_I1));
								prp_FC_PriceVATStandard = Solletia.Basic.Numerics.Round(prp_FC_PriceTotal - prp_FC_PriceVATBaseStandard, 2);
							}
						}
						else
						{
							lc_PriceInterval = prp_FC_PriceVATBaseZero + prp_FC_PriceVATBaseStandard + prp_FC_PriceVATStandard + this.FC_PriceVATBaseReducedAll + this.FC_PriceVATReducedAll;
							// The rounding takes the full gap between the FC_ total and all FC_
							// bases and VAT.
							prp_FC_PriceRounding = prp_FC_PriceTotal - lc_PriceInterval;
						}

						break;

					// Same rule as Change_PriceVATBaseStandard applied to the FC_ fields, with the
					// same rate table.
					case enm_PriceCalculation.ChangeFC_PriceVATBaseStandard:
						if (_VATRateSettings.RateStandard != 0 && prp_FC_PriceVATBaseStandard != 0)
						{
							lc_PriceTotal = OBERON.Basic.Common.VAT.VAT_Calculating.Get_PriceWithVAT(prp_FC_PriceVATBaseStandard, _VATRateSettings.RateStandard, 2, 2);
							prp_FC_PriceVATStandard = Solletia.Basic.Numerics.Round(lc_PriceTotal - prp_FC_PriceVATBaseStandard, 2);
						}

						break;

					case enm_PriceCalculation.ChangeFC_PriceVATBaseReduced1:
						if (_VATRateSettings.RateReduced1 != 0 && prp_FC_PriceVATBaseReduced1 != 0)
						{
							lc_PriceTotal = OBERON.Basic.Common.VAT.VAT_Calculating.Get_PriceWithVAT(prp_FC_PriceVATBaseReduced1, _VATRateSettings.RateReduced1, 2, 2);
							prp_FC_PriceVATReduced1 = Solletia.Basic.Numerics.Round(lc_PriceTotal - prp_FC_PriceVATBaseReduced1, 2);
						}

						break;

					case enm_PriceCalculation.ChangeFC_PriceVATBaseReduced2:
						if (_VATRateSettings.RateReduced2 != 0 && prp_FC_PriceVATBaseReduced2 != 0)
						{
							lc_PriceTotal = OBERON.Basic.Common.VAT.VAT_Calculating.Get_PriceWithVAT(prp_FC_PriceVATBaseReduced2, _VATRateSettings.RateReduced2, 2, 2);
							prp_FC_PriceVATReduced2 = Solletia.Basic.Numerics.Round(lc_PriceTotal - prp_FC_PriceVATBaseReduced2, 2);
						}

						break;

					case enm_PriceCalculation.ChangeFC_PriceVATBaseReduced3:
						if (_VATRateSettings.RateReduced3 != 0 && prp_FC_PriceVATBaseReduced3 != 0)
						{
							lc_PriceTotal = OBERON.Basic.Common.VAT.VAT_Calculating.Get_PriceWithVAT(prp_FC_PriceVATBaseReduced3, _VATRateSettings.RateReduced3, 2, 2);
							prp_FC_PriceVATReduced3 = Solletia.Basic.Numerics.Round(lc_PriceTotal - prp_FC_PriceVATBaseReduced3, 2);
						}

						break;

					// These three codes raise an exception that the catch below absorbs. The
					// common rounding pass is skipped, and the steps a setter ran before keep
					// their effect.
					case enm_PriceCalculation.ConvertPrices_To_ForeignCurrency:
						Solletia.Basic.Exceptions.ZalvonoException.Throw("Not supported.");
						break;

					case enm_PriceCalculation.ConvertPricesFC_To_DefaultCurrency:
						Solletia.Basic.Exceptions.ZalvonoException.Throw("Not supported.");
						break;

					case enm_PriceCalculation.ConvertPricesFC_To_DefaultCurrency_NoVAT:
						Solletia.Basic.Exceptions.ZalvonoException.Throw("Not supported.");
						break;

					// Moves every base and VAT amount, plain and FC_, into the matching zero base.
					// The rounding is not moved, so the non-ColnyDlh sum of parts, and thus the
					// total, stays the same.
					case enm_PriceCalculation.ConvertToNoVAT:
						if (prp_PriceVATBaseStandard != 0)
						{
							prp_PriceVATBaseZero += prp_PriceVATBaseStandard;
							prp_PriceVATBaseStandard = 0;
						}

						if (prp_PriceVATBaseReduced1 != 0)
						{
							prp_PriceVATBaseZero += prp_PriceVATBaseReduced1;
							prp_PriceVATBaseReduced1 = 0;
						}

						if (prp_PriceVATBaseReduced2 != 0)
						{
							prp_PriceVATBaseZero += prp_PriceVATBaseReduced2;
							prp_PriceVATBaseReduced2 = 0;
						}

						if (prp_PriceVATBaseReduced3 != 0)
						{
							prp_PriceVATBaseZero += prp_PriceVATBaseReduced3;
							prp_PriceVATBaseReduced3 = 0;
						}

						if (prp_PriceVATStandard != 0)
						{
							prp_PriceVATBaseZero += prp_PriceVATStandard;
							prp_PriceVATStandard = 0;
						}

						if (prp_PriceVATReduced1 != 0)
						{
							prp_PriceVATBaseZero += prp_PriceVATReduced1;
							prp_PriceVATReduced1 = 0;
						}

						if (prp_PriceVATReduced2 != 0)
						{
							prp_PriceVATBaseZero += prp_PriceVATReduced2;
							prp_PriceVATReduced2 = 0;
						}

						if (prp_PriceVATReduced3 != 0)
						{
							prp_PriceVATBaseZero += prp_PriceVATReduced3;
							prp_PriceVATReduced3 = 0;
						}

						if (prp_FC_PriceVATBaseStandard != 0)
						{
							prp_FC_PriceVATBaseZero += prp_FC_PriceVATBaseStandard;
							prp_FC_PriceVATBaseStandard = 0;
						}

						if (prp_FC_PriceVATBaseReduced1 != 0)
						{
							prp_FC_PriceVATBaseZero += prp_FC_PriceVATBaseReduced1;
							prp_FC_PriceVATBaseReduced1 = 0;
						}

						if (prp_FC_PriceVATBaseReduced2 != 0)
						{
							prp_FC_PriceVATBaseZero += prp_FC_PriceVATBaseReduced2;
							prp_FC_PriceVATBaseReduced2 = 0;
						}

						if (prp_FC_PriceVATBaseReduced3 != 0)
						{
							prp_FC_PriceVATBaseZero += prp_FC_PriceVATBaseReduced3;
							prp_FC_PriceVATBaseReduced3 = 0;
						}

						if (prp_FC_PriceVATStandard != 0)
						{
							prp_FC_PriceVATBaseZero += prp_FC_PriceVATStandard;
							prp_FC_PriceVATStandard = 0;
						}

						if (prp_FC_PriceVATReduced1 != 0)
						{
							prp_FC_PriceVATBaseZero += prp_FC_PriceVATReduced1;
							prp_FC_PriceVATReduced1 = 0;
						}
						if (prp_FC_PriceVATReduced2 != 0)
						{
							prp_FC_PriceVATBaseZero += prp_FC_PriceVATReduced2;
							prp_FC_PriceVATReduced2 = 0;
						}
						if (prp_FC_PriceVATReduced3 != 0)
						{
							prp_FC_PriceVATBaseZero += prp_FC_PriceVATReduced3;
							prp_FC_PriceVATReduced3 = 0;
						}
						break;
				}

				// The plain parts are rounded to four places and then to two. The FC_ fields, the
				// totals and the amounts to pay are not touched by this pass.
				prp_PriceVATBaseZero = Solletia.Basic.Numerics.Round(prp_PriceVATBaseZero, 4);
				prp_PriceVATBaseReduced1 = Solletia.Basic.Numerics.Round(prp_PriceVATBaseReduced1, 4);
				prp_PriceVATBaseReduced2 = Solletia.Basic.Numerics.Round(prp_PriceVATBaseReduced2, 4);
				prp_PriceVATBaseReduced3 = Solletia.Basic.Numerics.Round(prp_PriceVATBaseReduced3, 4);
				prp_PriceVATBaseStandard = Solletia.Basic.Numerics.Round(prp_PriceVATBaseStandard, 4);
				prp_PriceVATReduced1 = Solletia.Basic.Numerics.Round(prp_PriceVATReduced1, 4);
				prp_PriceVATReduced2 = Solletia.Basic.Numerics.Round(prp_PriceVATReduced2, 4);
				prp_PriceVATReduced3 = Solletia.Basic.Numerics.Round(prp_PriceVATReduced3, 4);
				prp_PriceVATStandard = Solletia.Basic.Numerics.Round(prp_PriceVATStandard, 4);

				prp_PriceVATBaseZero = Solletia.Basic.Numerics.Round(prp_PriceVATBaseZero, 2);
				prp_PriceVATBaseReduced1 = Solletia.Basic.Numerics.Round(prp_PriceVATBaseReduced1, 2);
				prp_PriceVATBaseReduced2 = Solletia.Basic.Numerics.Round(prp_PriceVATBaseReduced2, 2);
				prp_PriceVATBaseReduced3 = Solletia.Basic.Numerics.Round(prp_PriceVATBaseReduced3, 2);
				prp_PriceVATBaseStandard = Solletia.Basic.Numerics.Round(prp_PriceVATBaseStandard, 2);
				prp_PriceVATReduced1 = Solletia.Basic.Numerics.Round(prp_PriceVATReduced1, 2);
				prp_PriceVATReduced2 = Solletia.Basic.Numerics.Round(prp_PriceVATReduced2, 2);
				prp_PriceVATReduced3 = Solletia.Basic.Numerics.Round(prp_PriceVATReduced3, 2);
				prp_PriceVATStandard = Solletia.Basic.Numerics.Round(prp_PriceVATStandard, 2);

				// The rounding is taken straight to two places, without the four-place step.
				prp_PriceRounding = Solletia.Basic.Numerics.Round(prp_PriceRounding, 2);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Scales every plain amount by a non-negative factor and then realigns the parts with the
		/// scaled total. A factor of 1 changes nothing and a factor of 0 clears all amounts.
		/// </summary>
		public void Prices_Calculating(decimal u_Coeficient)
		{
			try
			{
				// The exception raised here is caught by this method's own catch, so a negative
				// factor simply returns with nothing changed.
				if (u_Coeficient < 0)
				{
					Solletia.Basic.Exceptions.ZalvonoException.Throw("Koeficient prepočtu nemôže byť záporný.");
					return;
				}

				if (u_Coeficient == 1)
				{
					return;
				}

				// Prices_Clear() also zeroes the FC_ amounts and the discount, which scaling does
				// not touch otherwise.
				if (u_Coeficient == 0)
				{
					Prices_Clear();
					return;
				}

				bool lc_Prices_Calculating_Flag;
				// The flag is saved and turned off so that each setter below only stores its
				// value. Otherwise each assignment would rerun the recalculation chain on
				// half-scaled amounts.
				lc_Prices_Calculating_Flag = _Prices_Calculating_Flag;
				_Prices_Calculating_Flag = false;

				// Each amount is scaled and rounded on its own. For example, a factor of 0.5 turns
				// a total of 121.00 into 60.50. The parts can then miss the total by a cent, which
				// the step below corrects.
				PriceTotal = Solletia.Basic.Numerics.Round(u_Coeficient * PriceTotal, 2);
				PricePaymentAdvance = Solletia.Basic.Numerics.Round(u_Coeficient * PricePaymentAdvance, 2);
				PriceToPay = Solletia.Basic.Numerics.Round(u_Coeficient * PriceToPay, 2);
				PriceVATStandard = Solletia.Basic.Numerics.Round(u_Coeficient * PriceVATStandard, 2);
				PriceVATReduced1 = Solletia.Basic.Numerics.Round(u_Coeficient * PriceVATReduced1, 2);
				PriceVATReduced2 = Solletia.Basic.Numerics.Round(u_Coeficient * PriceVATReduced2, 2);
				PriceVATReduced3 = Solletia.Basic.Numerics.Round(u_Coeficient * PriceVATReduced3, 2);
				PriceVATBaseZero = Solletia.Basic.Numerics.Round(u_Coeficient * PriceVATBaseZero, 2);
				PriceVATBaseStandard = Solletia.Basic.Numerics.Round(u_Coeficient * PriceVATBaseStandard, 2);
				PriceVATBaseReduced1 = Solletia.Basic.Numerics.Round(u_Coeficient * PriceVATBaseReduced1, 2);
				PriceVATBaseReduced2 = Solletia.Basic.Numerics.Round(u_Coeficient * PriceVATBaseReduced2, 2);
				PriceVATBaseReduced3 = Solletia.Basic.Numerics.Round(u_Coeficient * PriceVATBaseReduced3, 2);

				// Realigns the parts with the scaled total by adjusting one base or the rounding,
				// and refreshes PriceToPay from the scaled total and advance.
				Prices_Calculating(enm_PriceCalculation.CalculateSum_CorrectRounding);
				if (IsForeignCurrency) { Prices_Calculating(enm_PriceCalculation.ConvertPrices_To_ForeignCurrency); }

				// Restores the caller's flag so that later edits behave as before the rescale.
				_Prices_Calculating_Flag = lc_Prices_Calculating_Flag;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Zeroes the amounts directly through the fields, so no recalculation runs. The FC_
		/// amounts are always cleared, while the plain ones and the discount are cleared only when
		/// u_OnlyForeignCurrency is false. Codes, rates, flag and modes are kept.
		/// </summary>
		public void Prices_Clear(bool u_OnlyForeignCurrency = false)
		{
			prp_FC_PriceToPay = 0;
			prp_FC_PricePaymentAdvance = 0;
			prp_FC_PriceRounding = 0;
			prp_FC_PriceTotal = 0;
			prp_FC_PriceVATBaseZero = 0;
			prp_FC_PriceVATBaseStandard = 0;
			prp_FC_PriceVATBaseReduced1 = 0;
			prp_FC_PriceVATBaseReduced2 = 0;
			prp_FC_PriceVATBaseReduced3 = 0;
			prp_FC_PriceVATStandard = 0;
			prp_FC_PriceVATReduced1 = 0;
			prp_FC_PriceVATReduced2 = 0;
			prp_FC_PriceVATReduced3 = 0;

			if (!(u_OnlyForeignCurrency))
			{
				prp_PriceToPay = 0;
				prp_PricePaymentAdvance = 0;
				prp_PriceRounding = 0;
				prp_PriceTotal = 0;
				prp_PriceVATBaseZero = 0;
				prp_PriceVATBaseStandard = 0;
				prp_PriceVATBaseReduced1 = 0;
				prp_PriceVATBaseReduced2 = 0;
				prp_PriceVATBaseReduced3 = 0;
				prp_PriceVATStandard = 0;
				prp_PriceVATReduced1 = 0;
				prp_PriceVATReduced2 = 0;
				prp_PriceVATReduced3 = 0;
				prp_DiscountValue = 0;
			}
		}

		/// <summary>
		/// Negates every stored amount, both currencies and the discount, through the fields and
		/// without recalculating. Because each part changes sign, totals and amounts to pay still
		/// match their parts.
		/// </summary>
		public void PricesInvert()
		{
			try
			{
				prp_FC_PriceToPay = -1 * prp_FC_PriceToPay;
				prp_FC_PricePaymentAdvance = -1 * prp_FC_PricePaymentAdvance;
				prp_FC_PriceRounding = -1 * prp_FC_PriceRounding;
				prp_FC_PriceTotal = -1 * prp_FC_PriceTotal;
				prp_FC_PriceVATBaseZero = -1 * prp_FC_PriceVATBaseZero;
				prp_FC_PriceVATBaseStandard = -1 * prp_FC_PriceVATBaseStandard;
				prp_FC_PriceVATBaseReduced1 = -1 * prp_FC_PriceVATBaseReduced1;
				prp_FC_PriceVATBaseReduced2 = -1 * prp_FC_PriceVATBaseReduced2;
				prp_FC_PriceVATBaseReduced3 = -1 * prp_FC_PriceVATBaseReduced3;
				prp_FC_PriceVATStandard = -1 * prp_FC_PriceVATStandard;
				prp_FC_PriceVATReduced1 = -1 * prp_FC_PriceVATReduced1;
				prp_FC_PriceVATReduced2 = -1 * prp_FC_PriceVATReduced2;
				prp_FC_PriceVATReduced3 = -1 * prp_FC_PriceVATReduced3;

				prp_PriceToPay = -1 * prp_PriceToPay;
				prp_PricePaymentAdvance = -1 * prp_PricePaymentAdvance;
				prp_PriceRounding = -1 * prp_PriceRounding;
				prp_PriceTotal = -1 * prp_PriceTotal;
				prp_PriceVATBaseZero = -1 * prp_PriceVATBaseZero;
				prp_PriceVATBaseStandard = -1 * prp_PriceVATBaseStandard;
				prp_PriceVATBaseReduced1 = -1 * prp_PriceVATBaseReduced1;
				prp_PriceVATBaseReduced2 = -1 * prp_PriceVATBaseReduced2;
				prp_PriceVATBaseReduced3 = -1 * prp_PriceVATBaseReduced3;
				prp_PriceVATStandard = -1 * prp_PriceVATStandard;
				prp_PriceVATReduced1 = -1 * prp_PriceVATReduced1;
				prp_PriceVATReduced2 = -1 * prp_PriceVATReduced2;
				prp_PriceVATReduced3 = -1 * prp_PriceVATReduced3;

				prp_DiscountValue = -1 * prp_DiscountValue;
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region "event Dispose BASE"

		#region " IDisposable Support "

		private bool disposedValue = false;

		/// <summary>
		/// Only records that disposal happened; repeat calls find disposedValue set and do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				this.disposedValue = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}
		#endregion

		#endregion
	}
}
