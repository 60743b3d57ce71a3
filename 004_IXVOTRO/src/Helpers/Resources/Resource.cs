/*
 * Typed lookup in the application-level resource dictionary that returns the type's default when
 * the key is missing, the value has another type, or the lookup throws.
 */
using Xamarin.Forms;

namespace IXVOTRO.Helpers.Resources
{
    public static class Resource
    {
        public static T Get<T>(string resourceName)
        {
            try
            {
                if (Application.Current.Resources.TryGetValue(resourceName, out var resource) && resource is T value)
                    return value;

                return default;
            }
            catch
            {
                return default;
            }
        }
    }
}
