/*
 * A CarouselPage with a Name property that raises change notification, plus two virtual hooks,
 * OnKeyDown and OnKeyCommand, that subclasses can override; the base implementations do nothing.
 */
using System;
using Xamarin.Forms;

namespace IXVOTRO.Controls.CarouselPage_KeyDown
{
    public class CarouselPage_KeyDown : CarouselPage
    {
        #region Private Props
        string mName;
        #endregion

        #region Public properties
        public string Name
        {
            get { return mName; }
            set
            {
                // The comparison is ordinal: an identical value, including null to null, raises no
                // notification, while values that differ only in case do.
                if (
                    string.Equals(mName, value, StringComparison.Ordinal)
                   )
                {
                    return;
                }
                mName = value;

                OnPropertyChanged("Name");
            }
        }
        #endregion

        #region Event handlers
        // Indicate key text/description
        public virtual void OnKeyDown(String text, String description) { }
        // Indicate keyCommand
        public virtual void OnKeyCommand(KeyCommand command) { }
        #endregion
    }
}
