// Namespaces that using lines in these files name and that hold no type (yet). Declared empty so the
// using lines compile; none of them can shadow a name the code uses (no simple name in IXVOTRO.* code
// is spelled like one of their parts).
namespace IXVOTRO.AppEngine.LocalDatabase { }
namespace IXVOTRO.AppEngine.StockClasses { }
namespace IXVOTRO.AppEngine.CompanyDataClasses { }
namespace IXVOTRO.AppEngine.Security { }
namespace IXVOTRO.AppEngine.Logistics { }
namespace IXVOTRO.AppEngine.Document { }
namespace IXVOTRO.AppEngine.AppRunTime.StockCard { }
namespace IXVOTRO.AppEngine.AppEngineClasses.Shared { }
namespace IXVOTRO.AppEngine.AppEngineClasses.BasicClasses { }
namespace IXVOTRO.WebService.WebServiceClasses { }
namespace IXVOTRO.WebService.WebServiceClasses.Classes_Stock { }
namespace IXVOTRO.WebService.WebServiceClasses.Classes_Logistics { }
namespace IXVOTRO.Messages.Security { }
namespace IXVOTRO.Presenters.Common.StockCard.Barcode { }
namespace IXVOTRO.Presenters.Common.StockCard.Location { }
namespace IXVOTRO.Devices { }
namespace IXVOTRO.Views.Operational.Stock.Shipping { }
namespace IXVOTRO.Views.Operational.Stock.Monitoring.StockCardPage { }
namespace IXVOTRO.Services { }
namespace IXVOTRO.Services.StockCard { }
namespace IXVOTRO.Converters { }
namespace IXVOTRO.WebServiceConnector { }
namespace IXVOTRO.WebServiceConnector.Requests { }
namespace IXVOTRO.Interfaces.Database { }
namespace IXVOTRO.Models.OrderMove.OrderMovePage { }
namespace IXVOTRO.Models.ReceiveNote.ReceiveNoteList { }
namespace IXVOTRO.Models.ReleaseNote.ReleaseNoteList { }
