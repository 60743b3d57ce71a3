/*
 * Renderer for the Zalvono numeric up-down control, built on the Syncfusion renderer. After the
 * base creates the native control, it walks that control's direct children and clears the
 * background of each EditText, which removes the default field background. Any failure is logged
 * to the console and swallowed, so rendering carries on.
 */
using System;
using Syncfusion.SfNumericUpDown.XForms.Droid;
using Syncfusion.SfNumericUpDown.XForms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using Android.Views;

[assembly: Xamarin.Forms.ExportRenderer(typeof(IXVOTRO.Controls.Zalvono_NumericUpDown.Zalvono_NumericUpDown), typeof(IXVOTRO.Droid.CustomRenderers.Zalvono_NumericUpDown.Zalvono_NumericUpDownRenderer))]

namespace IXVOTRO.Droid.CustomRenderers.Zalvono_NumericUpDown
{
    public class Zalvono_NumericUpDownRenderer : SfNumericUpDownRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<SfNumericUpDown> e)
        {
            base.OnElementChanged(e);

            try
            {
                if (Control != null)
                {
                    var numeric = (ViewGroup)Control;
                    // Only direct children are checked; an EditText nested deeper keeps its
                    // background.
                    for (int iItem = 0; iItem < numeric.ChildCount; iItem++)
                    {
                        var child = numeric.GetChildAt(iItem);

                        if (child is EditText)
                        {
                            // Resource id 0 means no background drawable at all.
                            child.SetBackgroundResource(0);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }
    }
}
