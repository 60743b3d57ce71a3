using Solletia.OBERON.Basic.Common.Info;
using Solletia.OBERON.Shared.BusinessPartners;
using System.Linq;
using System.Reflection;

namespace Solletia.OBERON.Shared.Common.Document
{
    /// <summary>
    /// Obchodný partner, ako je zapísaný v hlavičke dokladu: údaje partnera, jeho pobočka a
    /// kontaktná osoba.
    /// </summary>
    public class DocumentBusinessPartner : BusinessPartner
    {
        public DocumentBusinessPartner() : base()
        {
        }

        /// <summary>
        /// Názov pobočky partnera na doklade.
        /// </summary>
        public string Branch { get; set; }

        /// <summary>
        /// Kontaktná osoba na doklade.
        /// </summary>
        public string Person { get; set; }

        /// <summary>
        /// Ulica a mesto sídla oddelené čiarkou, prázdne časti sa vynechajú.
        /// </summary>
        public string Address_StreetWithCity
        {
            get
            {
                if (Address_Residence == null)
                    return string.Empty;

                return string.Join(", ", new[] { Address_Residence.Street, Address_Residence.City }.Where(x => !string.IsNullOrEmpty(x)));
            }
        }

        /// <summary>
        /// Vráti partnera do stavu nového objektu a nastaví názov a pobočku.
        /// </summary>
        public void SetDefaultValues(string u_Name, string u_Branch)
        {
            Clone(new DocumentBusinessPartner());
            Name = u_Name;
            Branch = u_Branch;
        }

        /// <summary>
        /// Skopíruje do tohto objektu všetky údaje zadaného partnera; adresa sa kopíruje do novej
        /// inštancie, aby úpravy kópie nemenili zdroj.
        /// </summary>
        public void Clone(DocumentBusinessPartner u_DocumentBusinessPartner)
        {
            foreach (PropertyInfo tmp_Property in typeof(DocumentBusinessPartner).GetProperties())
            {
                if (tmp_Property.CanRead && tmp_Property.CanWrite)
                    tmp_Property.SetValue(this, tmp_Property.GetValue(u_DocumentBusinessPartner));
            }

            if (u_DocumentBusinessPartner.Address_Residence != null)
            {
                Address_Residence = new Address()
                {
                    Street = u_DocumentBusinessPartner.Address_Residence.Street,
                    City = u_DocumentBusinessPartner.Address_Residence.City,
                    PostalCode = u_DocumentBusinessPartner.Address_Residence.PostalCode,
                };
            }
        }
    }
}
