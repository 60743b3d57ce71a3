// Stand-in for Syncfusion's date picker event arguments (namespace Syncfusion.XForms.Pickers; no XAML names an
// assembly for it, so it lives in this Syncfusion.Core.XForms stand-in): the date chosen, as the picker's value.
using System;

namespace Syncfusion.XForms.Pickers
{
    public class DateChangedEventArgs : EventArgs
    {
        public DateChangedEventArgs(object u_NewValue)
        {
            NewValue = u_NewValue;
        }

        public object NewValue { get; }
    }
}
