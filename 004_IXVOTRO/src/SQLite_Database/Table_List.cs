/*
 * Declares the tables of the app's local SQLite database as sqlite-net entity classes nested
 * inside Table_List, where each nested class is one table and each public property one column.
 * Table_List itself holds no data. Web service access, firm details, and the filter and sort
 * preferences for release notes and stock-outs each get a table of their own.
 */
using SQLite;

namespace IXVOTRO.SQLite_Database
{
    public class Table_List
    {
        /// <summary>
        /// Empty constructor, since the class only groups the nested table types.
        /// </summary>
        public Table_List()
        {

        }


        /// <summary>
        /// The Table attribute fixes the stored table name, so renaming the class leaves the table
        /// as it is, while renaming a property changes the name of its column.
        /// </summary>
        [Table("WebService")]
        public class WebService {
            /// <summary>
            /// AutoIncrement lets SQLite pick the key on insert, and sqlite-net writes the new
            /// value back into Id, so an object inserted with Id 0 gets a fresh key.
            /// </summary>
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            public string IPAddress { get; set; }
            public string UserName { get; set; }
            public string Password { get; set; }
        }
        [Table("Firm")]
        public class Firm {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }
            public string Address_City { get; set; }
            public string Address_Country { get; set; }
            public string Address_PostalCode { get; set; }
            public string Address_Street { get; set; }
            public string Branch_Name { get; set; }
            public string Contact_Person { get; set; }
            public string Email { get; set; }
            public string GPS_Coordinates { get; set; }
            public string IdentificationNumber { get; set; }
            public string IdentificationNumber_TAX { get; set; }
            public string IdentificationNumber_VAT { get; set; }
            public string Name { get; set; }
            public string PhoneNumber { get; set; }
            public string Price_Rounding_WithVAT { get; set; }
            public string WebPage { get; set; }

            public string StockName { get; set; }
            public int StockIDNum { get; set; }

            /// <summary>
            /// sqlite-net stores these bools as integer columns holding 0 or 1.
            /// </summary>
            public bool Price_1 { get; set; }
            public bool Price_2 { get; set; }
            public bool Price_3 { get; set; }
            public bool Price_4 { get; set; }

            public string ReleaseNote_MovementType { get; set; }
            public string ReceiveNote_MovementType { get; set; }
            public string Currency { get; set; }
            /// <summary>
            /// Declared as byte, so both rates can only hold 0 through 255.
            /// </summary>
            public byte VATRateLower { get; set; }
            public byte VATRateUpper { get; set; }
            public decimal MarkupPercentoMin { get; set; }
        }
        [Table("FilterSettings_ReleaseNote")]
        public class FilterSettings_ReleaseNote {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }
            public int DocumentAge { get; set; }
            public string MovementType { get; set; }
            public string MaximumDocuments { get; set; }


        }
        /// <summary>
        /// Holds a single string column next to its key.
        /// </summary>
        [Table("SortSettings_ReleaseNote")]
        public class SortSettings_ReleaseNote {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            public string SortBy { get; set; }
        }        
        
        [Table("FilterSettings_StockOut")]
        public class FilterSettings_StockOut {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }
            public int DocumentAge { get; set; }
            public string MovementType { get; set; }
            public string MaximumDocuments { get; set; }
            /// <summary>
            /// These are three separate columns, so each one is saved and read back on its own.
            /// </summary>
            public bool All { get; set; }
            public bool Partial { get; set; }
            public bool None { get; set; }


        }
        /// <summary>
        /// Same shape as SortSettings_ReleaseNote, but stored in its own table.
        /// </summary>
        [Table("SortSettings_StockOut")]
        public class SortSettings_StockOut {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            public string SortBy { get; set; }
        }
    }
}
