/*
 * Builds the data template for the right swipe area of release note items: a grid filled with a
 * red resource color, a tap gesture that runs a command from the page's ReleaseNote element with
 * the tapped item as parameter, and an icon label bound to the item.
 */
namespace IXVOTRO.UI.ReleaseNotePages {
    using System;
    using Xamarin.Forms;
    
    
    public partial class ReleaseNotePage : Xamarin.Forms.ContentPage, IDisposable {
        
        private DataTemplate CreateRightSwipeTemplate() {
            // The factory lambda runs once per realized item, so each item gets its own grid and
            // recognizer.
            return new DataTemplate(() => {
                var rightSwipeGrid = new Grid {
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.Fill,
                    BackgroundColor = FindStaticColor("RedTextColor"),
                };
                Grid.SetColumn(rightSwipeGrid, 0);
                
                var rightSwipeTap = new TapGestureRecognizer();
                // The template's binding context is the item, so the command is bound from
                // ReleaseNote's BindingContext, while "." passes the item itself.
                rightSwipeTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.RightSwipeTapCommand", source: ReleaseNote));
                rightSwipeTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                rightSwipeGrid.GestureRecognizers.Add(rightSwipeTap);
                
                var rightSwipeIcon = new Label {
                    FontFamily = "ZalvonoCommonFont",
                    FontSize = 25,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = FindStaticColor("SecondaryColor"),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                };
                rightSwipeIcon.SetBinding(Label.TextProperty, "RightSwipeIcon");
                rightSwipeGrid.Children.Add(rightSwipeIcon);
                
                return rightSwipeGrid;
            });
        }
        
        private Color FindStaticColor(string key) {
            // Page resources take priority; the application dictionary is the fallback, and both
            // casts assume the stored value is a Color.
            if (Resources != null && Resources.TryGetValue(key, out object value)) {
                return (Color)value;
            }
            return (Color)Application.Current.Resources[key];
        }
    }
}
