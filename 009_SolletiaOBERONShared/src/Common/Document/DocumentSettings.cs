/*
 * Holds per-document display settings: the unit name, whether prices include VAT, and the VAT rate
 * as text. Each setter leaves the field untouched when the value is unchanged.
 */
using System;

namespace Solletia.OBERON.Shared.Common.Document
{
    public class DocumentSettings
    {
        public DocumentSettings()
        {
        }

        /// <summary>
        /// Builds a new instance that copies all three properties, sharing the same string
        /// references. Returns null only if that copy throws, after the message is written to the
        /// console.
        /// </summary>
        public DocumentSettings Clone()
        {
            try
            {
                // The initializers go through the setters, whose equality check never blocks a
                // value on a fresh instance unless the value equals the default.
                return new DocumentSettings { PriceWithVAT = this.PriceWithVAT, UnitName = this.UnitName, VATRate = this.VATRate };
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
            return null;
        }

        private string _UnitName;
        public string UnitName
        {
            get
            {
                return _UnitName;
            }
            set
            {
                if (_UnitName == value)
                    return;
                _UnitName = value;
            }
        }

        /// <summary>
        /// Prețul include TVA?
        /// </summary>
        private bool _PriceWithVAT;
        public bool PriceWithVAT
        {
            get
            {
                return _PriceWithVAT;
            }
            set
            {
                if (_PriceWithVAT == value)
                    return;
                _PriceWithVAT = value;
            }
        }

        private string _VATRate;
        public string VATRate
        {
            get
            {
                return _VATRate;
            }
            set
            {
                if (_VATRate == value)
                    return;
                _VATRate = value;
            }
        }
    }

}
