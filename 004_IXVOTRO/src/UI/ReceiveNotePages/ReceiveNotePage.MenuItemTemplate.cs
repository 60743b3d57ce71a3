/*
 * Builds, in code, the data template for the receive-note menu rows, so that each item becomes a
 * tappable row showing its caption and, depending on its MenuItemType, a value text, the
 * arrowLabel glyph or a switch. Theme colours and styles come from LookupResource, which looks in
 * the page's resources and then the application's. Taps and switch toggles are sent to commands on
 * the binding context of the element named "ReceiveNote", with the row's item as the parameter.
 */
using System;
using IXVOTRO.Helpers.MenuItem;
using Solletia.OBERON.Shared.Common;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.EffectsView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReceiveNotePages
{
    public partial class ReceiveNotePage : ContentPage, IDisposable
    {
        /// <summary>
        /// Each byte-style component is divided by 255 to fit the 0–1 range that Color expects; the
        /// value is reused for the switch thumb, borders, busy indicator and off-track colour.
        /// </summary>
        private static readonly Color SwitchGreyColor = new Color(147d / 255d, 146d / 255d, 146d / 255d, 1d);

        /// <summary>
        /// Page resources win over application resources for the same key; null comes back when
        /// neither has it.
        /// </summary>
        private object LookupResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // The keys later cast to Color must resolve here, since unboxing a null result to
            // Color throws.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }

        private DataTemplate CreateMenuItemTemplate()
        {
            // The factory runs once per displayed item, so every row gets its own views and
            // bindings.
            return new DataTemplate(() =>
            {
                var effectsView = new SfEffectsView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Style = (Style)LookupResource("KeyboardEffectColorTheme")
                };
                Grid.SetRow(effectsView, 1);
                // The binding path starts at BindingContext of the named element, so the command
                // comes from the page's view model rather than from the row item.
                effectsView.SetBinding(SfEffectsView.TouchDownCommandProperty,
                    new Binding("BindingContext.MenuItemPressedCommand", source: FindByName("ReceiveNote")));
                // The "." path passes the row item itself as the command parameter.
                effectsView.SetBinding(SfEffectsView.TouchDownCommandParameterProperty, new Binding("."));

                // Row 0 holds the content and row 1 the divider; of the three columns, the caption
                // sizes to fit, the middle stretches, and the end column takes the arrowLabel or
                // the switch.
                var grid = new Grid { HeightRequest = 56d };
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(41) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var captionLabel = new Label
                {
                    Padding = new Thickness(16d, 0d, 0d, 0d),
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    FontFamily = "RobotoRegular",
                    FontSize = 16d,
                    TextColor = (Color)LookupResource("SecondaryTextColor")
                };
                Grid.SetRow(captionLabel, 0);
                Grid.SetColumn(captionLabel, 0);
                captionLabel.SetBinding(Label.TextProperty, new Binding("Caption"));
                grid.Children.Add(captionLabel);

                // Hidden by default; its trigger shows it only for Select items.
                var valueLabel = new Label
                {
                    IsVisible = false,
                    FontSize = 16d,
                    Padding = new Thickness(2d),
                    HorizontalOptions = LayoutOptions.End,
                    TextColor = (Color)LookupResource("PrimaryTextColor"),
                    FontFamily = "RobotoRegular",
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                Grid.SetRow(valueLabel, 0);
                Grid.SetColumn(valueLabel, 1);
                valueLabel.SetBinding(Label.TextProperty, new Binding("ValueText"));
                valueLabel.Triggers.Add(CreateVisibleTrigger(MenuItemType.Select));
                grid.Children.Add(valueLabel);

                var arrowLabel = new Label
                {
                    Padding = new Thickness(0d, 0d, 16d, 0d),
                    IsVisible = false,
                    Text = "2",
                    FontFamily = "ZalvonoCommonFont",
                    FontSize = 16d,
                    HorizontalOptions = LayoutOptions.End,
                    TextColor = (Color)LookupResource("PrimaryTextColor"),
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetRow(arrowLabel, 0);
                Grid.SetColumn(arrowLabel, 2);
                // Two triggers each set IsVisible to true, so the label shows for Page or Select
                // items and stays hidden for any other type.
                arrowLabel.Triggers.Add(CreateVisibleTrigger(MenuItemType.Page));
                arrowLabel.Triggers.Add(CreateVisibleTrigger(MenuItemType.Select));
                grid.Children.Add(arrowLabel);

                // Starts hidden and is shown only for Switch items.
                var itemSwitch = new SfSwitch
                {
                    IsVisible = false,
                    Padding = new Thickness(0d, 0d, 16d, 0d),
                    VisualType = VisualType.Default,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                Grid.SetRow(itemSwitch, 0);
                Grid.SetColumn(itemSwitch, 2);
                Grid.SetColumnSpan(itemSwitch, 2);
                // IsOn and IsEnabled follow the item's SwitchCheckedBool and SwitchEnabledBool
                // values.
                itemSwitch.SetBinding(SfSwitch.IsOnProperty, new Binding("SwitchCheckedBool"));
                itemSwitch.SetBinding(VisualElement.IsEnabledProperty, new Binding("SwitchEnabledBool"));
                itemSwitch.Triggers.Add(CreateVisibleTrigger(MenuItemType.Switch));

                // The behavior forwards toggles to the view model's SwitchToggleCommand, again
                // using the row item as the parameter.
                var switchBehavior = new IXVOTRO.Behaviors.SfSwitchBehavior.SfSwitchBehavior();
                switchBehavior.SetBinding(IXVOTRO.Behaviors.SfSwitchBehavior.SfSwitchBehavior.CommandProperty,
                    new Binding("BindingContext.SwitchToggleCommand", source: FindByName("ReceiveNote")));
                switchBehavior.SetBinding(IXVOTRO.Behaviors.SfSwitchBehavior.SfSwitchBehavior.CommandParameterProperty, new Binding("."));
                itemSwitch.Behaviors.Add(switchBehavior);

                // The state names On, Off and Indeterminate each swap in their own switch
                // settings, so only the track colour differs: green when on, grey otherwise.
                var commonStates = new VisualStateGroup { Name = "CommonStates" };
                commonStates.States.Add(CreateSwitchState("On", Color.Green));
                commonStates.States.Add(CreateSwitchState("Off", SwitchGreyColor));
                commonStates.States.Add(CreateSwitchState("Indeterminate", SwitchGreyColor));
                VisualStateManager.GetVisualStateGroups(itemSwitch).Add(commonStates);
                grid.Children.Add(itemSwitch);

                var divider = new BoxView
                {
                    HeightRequest = 1d,
                    BackgroundColor = (Color)LookupResource("DividerDarkColor")
                };
                Grid.SetRow(divider, 1);
                Grid.SetColumn(divider, 0);
                Grid.SetColumnSpan(divider, 4);
                grid.Children.Add(divider);

                effectsView.Content = grid;
                return effectsView;
            });
        }

        /// <summary>
        /// The trigger compares the item's MenuItemType with the given value and sets IsVisible to
        /// true only on a match; once the match ends, the element goes back to its own IsVisible
        /// value.
        /// </summary>
        private static DataTrigger CreateVisibleTrigger(MenuItemType menuItemType)
        {
            var trigger = new DataTrigger(typeof(VisualElement))
            {
                Binding = new Binding("MenuItemType"),
                Value = menuItemType
            };
            trigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            return trigger;
        }

        /// <summary>
        /// Each state gets a new settings object in which only TrackColor depends on the argument;
        /// the thumb is white, and the borders and busy indicator are grey.
        /// </summary>
        private static VisualState CreateSwitchState(string name, Color trackColor)
        {
            var settings = new DefaultSwitchSettings<OnState>
            {
                ThumbBorderColor = SwitchGreyColor,
                ThumbColor = Color.White,
                TrackBorderColor = SwitchGreyColor,
                TrackColor = trackColor,
                BusyIndicatorColor = SwitchGreyColor
            };

            var state = new VisualState { Name = name };
            // Applying the state sets the switch's SwitchSettings to these settings.
            state.Setters.Add(new Setter { Property = SfSwitch.SwitchSettingsProperty, Value = settings });
            return state;
        }
    }
}
