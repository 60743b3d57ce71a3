// Stand-in for Xamarin.CommunityToolkit's XCT.Init (assembly Xamarin.CommunityToolkit), which the platform head
// calls at start, and for the toolkit namespaces the tree only imports. Nothing needs initialising here.
namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        public static void Init()
        {
        }
    }
}

// The tree imports these namespaces too and calls nothing from them.
namespace Xamarin.CommunityToolkit.Extensions { internal static class NamespaceMarker { } }
namespace Xamarin.CommunityToolkit.ObjectModel { internal static class NamespaceMarker { } }
namespace Xamarin.CommunityToolkit.UI.Views.Options { internal static class NamespaceMarker { } }
