namespace Solletia.OBERON.Basic.Common.Info
   {
   /// <summary>
   /// Adresa (ulice, PSČ, město) firmy, obchodního partnera nebo pobočky
   /// </summary>
   public class Address
      {
      public Address()
         {
         }

      /// <summary>
      /// Ulice
      /// </summary>
      public string Street { get; set; }

      /// <summary>
      /// Město
      /// </summary>
      public string City { get; set; }

      /// <summary>
      /// PSČ
      /// </summary>
      public string PostalCode { get; set; }
      }
   }
