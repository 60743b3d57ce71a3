/*
 * Label subclass that adds an IosForceHeight flag, true by default, which raises change
 * notification when it changes; nothing in this class acts on the flag.
 */
using Xamarin.Forms;

namespace IXVOTRO.Controls.Zalvono_Label
{
    public class Zalvono_Label : Label
    {
        #region Fields

        bool iosForceHeight = true;

        #endregion

        #region Properties

        public bool IosForceHeight
        {
            get => iosForceHeight;
            set
            {
                if (this.iosForceHeight == value)
                    return;

                iosForceHeight = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
