using Solletia.Basic;

namespace Solletia.OBERON.Basic.Common.Info
   {
   /// <summary>
   /// Třída pro práci se zeměpisnýma souřadnicema
   /// </summary>
   public class Coordinates
      {
      }
   }
