// Stands in for Syncfusion.SfNumericUpDown.XForms.Android's SfNumericUpDownRenderer: the native control of an
// SfNumericUpDown is a view group holding the text field that shows its value.
using System.ComponentModel;
using System.Globalization;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Platform.Android;

namespace Syncfusion.SfNumericUpDown.XForms.Droid
{
    public class SfNumericUpDownRenderer : ViewRenderer<SfNumericUpDown, ViewGroup>
    {
        private EditText _ValueText;

#pragma warning disable CS0618 // the renderer is made without a context, as Syncfusion's is
        public SfNumericUpDownRenderer()
        {
        }
#pragma warning restore CS0618

        protected override void OnElementChanged(ElementChangedEventArgs<SfNumericUpDown> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null)
                return;
            if (Control == null)
            {
                ViewGroup lc_Group = new ViewGroup(Context);
                _ValueText = new EditText(Context);
                lc_Group.AddView(_ValueText);
                SetNativeControl(lc_Group);
            }
            ShowValue();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == SfNumericUpDown.ValueProperty.PropertyName)
                ShowValue();
        }

        /// <summary>
        /// Only Value changes reach the text field. Text typed into it is never written back to
        /// Element.Value here, unlike Syncfusion's renderer.
        /// </summary>
        private void ShowValue() => _ValueText.Text = System.Convert.ToString(Element.Value, CultureInfo.CurrentCulture);
    }
}
