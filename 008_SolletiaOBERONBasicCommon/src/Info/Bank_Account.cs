/*
 * Declares a class with no fields, whose only member is an empty parameterless constructor.
 */
namespace Solletia.OBERON.Basic.Common.Info
   {
   public class Bank_Account
      {
      public Bank_Account()
         {
         }
      }
   }
