/*
 * Android implementation of IMessage, registered for DependencyService, that shows the text as a
 * long or short toast centered on the screen.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using IXVOTRO.Interfaces.Message;

[assembly: Xamarin.Forms.Dependency(typeof(IXVOTRO.Droid.CustomRenderers.Message.MessageRenderer))]


namespace IXVOTRO.Droid.CustomRenderers.Message
{
    public class MessageRenderer : IMessage
    {
        public void LongAlert(string u_Message) =>
           setToastMessage(u_Message, ToastLength.Long);

        public void ShortAlert(string u_Message) =>
            setToastMessage(u_Message, ToastLength.Short);

        private void setToastMessage(string u_Message, ToastLength length)
        {
            Toast toast = Toast.MakeText(Application.Context, u_Message, length);
            // Center gravity with zero offsets puts the toast mid-screen instead of at its default
            // position.
            toast.SetGravity(GravityFlags.Center, 0, 0);
            toast.Show();
        }
    }
}
