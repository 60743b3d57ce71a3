/*
 * A Label that reacts to its own Text changes. When the text becomes "0" the label hides itself.
 * Any other new value arriving after an earlier non-empty one makes it visible and plays a pulse
 * that grows and then shrinks. old_Text holds the last text seen, so the first value and repeated
 * values do not animate. For example, "5" then "3" pulses, "0" hides, and "2" shows and pulses
 * again.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace IXVOTRO.Controls.StockOutLabel
{
    public partial class StockOutLabel : Label
    {
        string old_Text;

        /// <summary>
        /// Colour the label starts with.
        /// </summary>
        Color defaultColor;

        public StockOutLabel()
        {
            defaultColor = Color.Black;
            old_Text = string.Empty;
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (this != null && propertyName == nameof(Text) && old_Text != Text)
            {
                if (old_Text != string.Empty && Text != "0")
                {
                    IsVisible = true;
                    // Stops a pulse still running from an earlier change before the new one
                    // starts.
                    this.CancelAnimations();
                    Device.BeginInvokeOnMainThread(async () => {
                        // Grows to twice its size over 250 ms, then returns to normal size over
                        // another 250 ms.
                        await this.ScaleTo(2, 250);
                        await this.ScaleTo(1, 250);
                    });
                }
                else if (Text == "0")
                    IsVisible = false;
                old_Text = Text;
            }
        }
    }
}
