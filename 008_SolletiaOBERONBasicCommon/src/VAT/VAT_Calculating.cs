using Solletia.Basic;

namespace Solletia.OBERON.Basic.Common.VAT
   {
   public class VAT_Calculating
      {
      #region Methods

      /// <summary>
      /// Metoda pro výpočet CENY S DPH
      /// </summary>
      /// <param name="u_Price_WithoutVAT">Cena bez DPH</param>
      /// <param name="u_VAT_Rate">Sazba DPH</param>
      public static decimal Get_PriceWithVAT(decimal u_Price_WithoutVAT, decimal u_VAT_Rate, byte u_DecimalPlace_Price = 2, byte u_DecimalPlace_VAT = 2)
         {
         // A zero rate only rounds the net price; no tax is added.
         decimal m_Result;
         // Cena bez DPH
         decimal m_Price_WithoutVAT = u_Price_WithoutVAT;
         // Je daň?
         if (u_VAT_Rate == 0)
            {
            // Nyní provedu zaokrouhlení Ceny v závislosti na zadaných parametrech
            m_Result = m_Price_WithoutVAT.Round(u_DecimalPlace_Price);
            }
         else
            {
            // The rate is a percentage: net 100 at rate 21 gives tax 21, added to the net after
            // its own rounding.
            decimal m_VAT = m_Price_WithoutVAT * (u_VAT_Rate / 100);
            // Nyní provedu zaokrouhlení VAT v závislosti na zadaných parametrech
            m_VAT = m_VAT.Round(u_DecimalPlace_VAT);
            // CENA S DPH (CELKEM)
            m_Result = m_Price_WithoutVAT + m_VAT;
            // Nyní provedu zaokrouhlení Ceny v závislosti na zadaných parametrech
            m_Result = m_Result.Round(u_DecimalPlace_Price);
            };
         return m_Result;
         }

      /// <summary>
      /// Metoda pro výpočet CENY BEZ DPH
      /// </summary>
      /// <param name="u_Price_WithVAT">Cena s DPH</param>
      /// <param name="u_VAT_Rate">Sazba DPH</param>
      public static decimal Get_PriceWithoutVAT(decimal u_Price_WithVAT, decimal u_VAT_Rate, byte u_DecimalPlace_Price = 2, byte u_DecimalPlace_VAT = 2)
         {
         // Stays 0 when the calculation throws, so a failure returns zero instead of an exception.
         decimal m_Result = 0;
         decimal m_X;
         try
            {
            // The tax is backed out of the gross price: gross 121 at rate 21 gives 121 / 1.21 =
            // 100, so tax 21.00 and net 100.00.
            m_X = u_Price_WithVAT - (u_Price_WithVAT / (1 + (u_VAT_Rate / 100)));
            m_X = m_X.Round(u_DecimalPlace_VAT);
            // Net is gross minus the rounded tax, so net plus tax always equals the gross price
            // exactly.
            m_Result = u_Price_WithVAT - m_X;
            m_Result = m_Result.Round(u_DecimalPlace_Price);
            }
         catch (System.Exception)
            {
            };
         return m_Result;
         }

      #region Ze ZAHRNUTÉ CENY S DPH uvede DPH v Kč

      /// <summary>
      /// Ze ZAHRNUTÉ CENY S DPH uvede DPH v Kč
      /// </summary>
      /// <param name="u_Price_WithVAT">Cena se základním nebo sníženým DPH</param>
      /// <param name="u_VAT_Rate">Sazba daně</param>
      /// <param name="u_DecimalPlace_VAT">Počet desetinných míst DPH</param>
      public static decimal Get_VAT_FromPriceWithVAT(decimal u_Price_WithVAT, decimal u_VAT_Rate, byte u_DecimalPlace_VAT = 2)
         {
         // Same tax formula as the net-price method but with no catch, so errors propagate.
         return (u_Price_WithVAT - (u_Price_WithVAT / (1 + (u_VAT_Rate / 100)))).Round(u_DecimalPlace_VAT);
         }

      #endregion

      #endregion
      }
   }
