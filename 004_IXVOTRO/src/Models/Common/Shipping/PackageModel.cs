/*
 * Holds one shipping package for display. FromPackage copies the GUID, type, dimensions and notice
 * from a package and turns its total weight into text. WeightWithDimensions joins weight and
 * dimensions into one label, which is announced again whenever either part changes.
 */
using Solletia.OBERON.Shared.Common.Document;
using System;
using System.Diagnostics;
using IXVOTRO.Messages.Common.Shipping;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http.Headers;
using IXVOTRO.AppEngine.StockClasses;
using Solletia.OBERON.Stock.StockCards;
using IXVOTRO.WebService.WebServiceClasses.Classes_Logistics;
using IXVOTRO.WebService.WebServiceClasses.Classes_Stock;
using IXVOTRO.AppEngine;
using IXVOTRO.AppEngine.LocalDatabase;
using IXVOTRO.AppEngine.Document;
using IXVOTRO.AppEngine.CompanyDataClasses;
using IXVOTRO.AppEngine.Logistics;
using IXVOTRO.Views.Operational.Stock.Monitoring.StockCardPage;
using IXVOTRO.Views.Operational.Stock.Shipping;
using Solletia.OBERON.Shared.Common.Shipping;

namespace IXVOTRO.Models.Common.Shipping
{
    //Package - data structure for showing package data
    public class PackageModel : BaseModel
    {
        string guid;
        string packageType;
        string weight;
        string dimensions;
        string description;

        public string GUID
        {
            get { return guid; }
            set { SetProperty(ref guid, value); }
        }
        public string PackageType
        {
            get { return packageType; }
            set { SetProperty(ref packageType, value); }
        }
        public string Weight
        {
            get { return weight; }
            set
            {
                SetProperty(ref weight, value);
                // Dimensions is read inside the getter, so the final label is the same whichever
                // of Weight and Dimensions is set first.
                OnPropertyChanged("WeightWithDimensions");
            }
        }
        public string WeightWithDimensions
        {
            get
            {
                // Weight "2.5" with Dimensions "40x30x20" gives "2.5 kg, 40x30x20"; null or empty
                // dimensions give "2.5 kg", and a null weight still yields " kg".
                if (String.IsNullOrEmpty(Dimensions))
                    return $"{Weight} kg";
                else
                    return $"{Weight} kg, {Dimensions}";
            }
        }
        public string Dimensions
        {
            get { return dimensions; }
            set
            {
                SetProperty(ref dimensions, value);
                // Like Weight's setter, this raises WeightWithDimensions because that getter has
                // no backing field.
                OnPropertyChanged("WeightWithDimensions");
            }
        }
        public string Description
        {
            get { return description; }
            set { SetProperty(ref description, value); }
        }

        internal void FromPackage(Solletia.OBERON.Shared.Common.Shipping.Package package)
        {
            try
            {
                GUID = package.GUID;
                PackageType = package.PackageType;
                // The numeric total is formatted by string interpolation, so the current culture
                // decides the decimal separator.
                Weight = $"{package.WeightTotal}";
                Dimensions = package.Dimensions;
                // The package's Notice becomes the Description.
                Description = package.Notice;
            }
            catch (Exception ex)
            {
                // A null package throws on the first read and is logged here, with no property
                // changed.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - FromPackage - conversion error: {ex.Message}.");
            }
        }
    }
}
