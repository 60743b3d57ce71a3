// Stand-in for Syncfusion namespaces that the tree only imports (using) and calls nothing from:
// DataForm, DataGrid, DataSource, Data extensions, PickerMIUI, Graphics. Each namespace gets one
// internal marker so that the using directives resolve.
namespace Syncfusion.XForms.DataForm { internal static class NamespaceMarker { } }
namespace Syncfusion.XForms.DataForm.Editors { internal static class NamespaceMarker { } }
namespace Syncfusion.SfDataGrid.XForms { internal static class NamespaceMarker { } }
namespace Syncfusion.DataSource { internal static class NamespaceMarker { } }
namespace Syncfusion.DataSource.Extensions { internal static class NamespaceMarker { } }
namespace Syncfusion.DataSource.Helper { internal static class NamespaceMarker { } }
namespace Syncfusion.Data.Extensions { internal static class NamespaceMarker { } }
namespace Syncfusion.XForms.PickerMIUI { internal static class NamespaceMarker { } }
namespace Syncfusion.XForms.Graphics { internal static class NamespaceMarker { } }
