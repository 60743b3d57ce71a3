/*
 * Bindable model of a business partner's billing details: six string properties that notify only
 * when their value actually changes, filled in one step from a DocumentBusinessPartner. Values
 * pass through the setters one field at a time, so bound views refresh just the fields that
 * differ.
 */
using System;
using Solletia.OBERON.Shared.Common.Document;

namespace IXVOTRO.Models.Common.BusinessPartner
{
    public class BusinessPartnerBillModel : BaseModel
    {
        string name;
        string identificationNumber;
        string identificationNumber_Tax;

        string identificationNumber_VAT;
        string phone_Number;
        string email;

        public string Name
        {
            get => name;
            set
            {
                // Static string.Equals compares ordinally and treats two nulls as equal, so
                // reassigning the same text or null raises no notification; the same guard repeats
                // in every setter.
                if (string.Equals(name, value))
                    return;
                name = value;
                OnPropertyChanged();
            }
        }

        public string IdentificationNumber
        {
            get => identificationNumber;
            set
            {
                if (string.Equals(identificationNumber, value))
                    return;
                identificationNumber = value;
                OnPropertyChanged();
            }
        }

        public string IdentificationNumber_Tax
        {
            get => identificationNumber_Tax;
            set
            {
                if (string.Equals(identificationNumber_Tax, value))
                    return;
                identificationNumber_Tax = value;
                OnPropertyChanged();
            }
        }
        public string IdentificationNumber_VAT
        {
            get => identificationNumber_VAT;
            set
            {
                if (string.Equals(identificationNumber_VAT, value))
                    return;
                identificationNumber_VAT = value;
                OnPropertyChanged();
            }
        }
        
        public string Phone_Number
        {
            get => phone_Number;
            set
            {
                if (string.Equals(phone_Number, value))
                    return;
                phone_Number = value;
                OnPropertyChanged();
            }
        }

        public string Email
        {
            get => email;
            set
            {
                if (string.Equals(email, value))
                    return;
                email = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Copies name, identification numbers, phone and email through the setters. If a read
        /// throws, for example on a null partner, the error goes to the console; properties already
        /// copied keep their new values and the rest keep their old ones.
        /// </summary>
        internal void From_DocumentBusinessPartner(DocumentBusinessPartner u_DocumentBusinessPartner)
        {
            try
            {
                Name = u_DocumentBusinessPartner.Name;
                IdentificationNumber = u_DocumentBusinessPartner.IdentificationNumber;
                IdentificationNumber_VAT = u_DocumentBusinessPartner.IdentificationNumber_VAT;
                IdentificationNumber_Tax = u_DocumentBusinessPartner.IdentificationNumber_Tax;
                Phone_Number = u_DocumentBusinessPartner.Phone_Number;
                Email = u_DocumentBusinessPartner.Email;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
