/*
 * Exposes the Xamarin Community Toolkit's XCT.Init through an instance method.
 */
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Initializer
{
    internal sealed class XCTInitCaller
    {
        public void CallInit()
            => XCT.Init();
    }
}
