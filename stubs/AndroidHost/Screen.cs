// Stands in for the phone's screen: what the shown page (or the popup or alert over it) displays, as lines of
// text, and the touches, swipes and typing that reach its views. A list shows one view per item, made from its item
// template, as the platform's list views do (made again when its collection reports it replaced).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ZXing.Net.Mobile.Forms;

namespace AndroidHost
{
    internal sealed class Screen
    {
        private static readonly ConditionalWeakTable<Element, ItemViews> s_ItemViews = new ConditionalWeakTable<Element, ItemViews>();

        /// <summary>The SwipeView a swipe left open (one at a time, as a finger leaves one row open) and the way it was swiped.</summary>
        private static WeakReference<SwipeView> s_OpenSwipeView = new WeakReference<SwipeView>(null);
        private static SwipeDirection s_OpenSwipeDirection;

        private readonly List<Line> _Lines = new List<Line>();
        private readonly Dictionary<Element, string> _Names = new Dictionary<Element, string>();
        private string _Title = "(no page)";

        private sealed class Line
        {
            public string Kind;
            public string Name;
            public string Text;
            public int Depth;
            public Element Element;
            public Action Tap;
            public Action<string> Type;
            public Action<string> Pick;
            public Action<SwipeDirection> Swipe;
        }

        public static Screen Read(Application u_Application, IReadOnlyList<AlertDialog> u_Dialogs)
        {
            Screen lc_Screen = new Screen();
            Page lc_Page = ShownPage(u_Application?.MainPage);
            Page lc_Popup = TopPopup();
            if (lc_Popup != null)
            {
                lc_Screen._Title = Describe(lc_Popup) + " (popup over " + Describe(lc_Page) + ")";
                lc_Page = lc_Popup;
            }
            else if (lc_Page != null)
            {
                lc_Screen._Title = Describe(lc_Page);
            }
            if (lc_Page != null)
            {
                // A toolbar item shows its text, or else its icon.
                foreach (ToolbarItem lc_Item in lc_Page.ToolbarItems)
                    lc_Screen.Add("toolbar", lc_Item, string.IsNullOrEmpty(lc_Item.Text) && lc_Item.IconImageSource != null ? ImageText(lc_Item.IconImageSource) : lc_Item.Text,
                        0, () => ((IMenuItemController)lc_Item).Activate());
                lc_Screen.Walk(lc_Page, 0);
            }
            foreach (AlertDialog lc_Dialog in u_Dialogs ?? new AlertDialog[0])
            {
                lc_Screen._Lines.Add(new Line { Kind = "alert", Text = lc_Dialog.Title + (string.IsNullOrEmpty(lc_Dialog.Message) ? "" : " - " + lc_Dialog.Message) });
                foreach (string lc_Button in lc_Dialog.Buttons)
                    lc_Screen._Lines.Add(new Line { Kind = "button", Text = lc_Button, Depth = 1, Tap = () => lc_Dialog.Choose(lc_Button) });
            }
            lc_Screen.NameByPlace();
            return lc_Screen;
        }

        /// <summary>
        /// Names each control with no name that its text does not tell apart (it has none, or an earlier control shows
        /// the same; an alert takes the touches alone) by its kind and its place among those of its kind.
        /// </summary>
        private void NameByPlace()
        {
            HashSet<string> lc_Shown = new HashSet<string>(StringComparer.Ordinal);
            Dictionary<string, int> lc_Places = new Dictionary<string, int>();
            foreach (Line lc_Line in _Lines)
            {
                if (lc_Line.Kind == "alert")
                    lc_Shown.Clear();
                string lc_Text = lc_Line.Text?.Trim() ?? string.Empty;
                if ((lc_Line.Tap != null || lc_Line.Type != null || lc_Line.Pick != null) && (!lc_Shown.Add(lc_Text) || lc_Text.Length == 0) && lc_Line.Name == null)
                {
                    lc_Places.TryGetValue(lc_Line.Kind, out int lc_Place);
                    lc_Line.Name = lc_Line.Kind + "[" + lc_Place + "]";
                    lc_Places[lc_Line.Kind] = lc_Place + 1;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder lc_Text = new StringBuilder();
            lc_Text.AppendLine("== " + _Title + " ==");
            foreach (Line lc_Line in _Lines)
                lc_Text.AppendLine(new string(' ', 2 + 2 * lc_Line.Depth) + lc_Line.Kind + (lc_Line.Name != null ? " " + lc_Line.Name : "") + ": " + lc_Line.Text);
            return lc_Text.ToString();
        }

        /// <summary>Touches the view named so, or else the one showing that text (a whole match first).</summary>
        public string Tap(string u_Target)
        {
            Line lc_Line = Find(u_Target, l => l.Tap != null);
            if (lc_Line == null)
                return "Nothing to tap: " + u_Target;
            lc_Line.Tap();
            return null;
        }

        /// <summary>Types the text into the field of that name (or placeholder), then presses Done.</summary>
        public string TypeInto(string u_Name, string u_Text) => Use(u_Name, l => l.Type, u_Text, "No field to type into: ");

        /// <summary>Chooses an item of the picker of that name (or shown choice), as the picker's dialog does.</summary>
        public string Pick(string u_Name, string u_Choice) => Use(u_Name, l => l.Pick, u_Choice, "No picker: ");

        /// <summary>Swipes the list row of that name (or text) in that direction, as a finger across it does.</summary>
        public string Swipe(string u_Target, SwipeDirection u_Direction) => Use(u_Target, l => l.Swipe, u_Direction, "No row to swipe: ");

        private string Use<T>(string u_Target, Func<Line, Action<T>> u_Action, T u_Value, string u_None)
        {
            Line lc_Line = Find(u_Target, l => u_Action(l) != null);
            if (lc_Line == null)
                return u_None + u_Target;
            u_Action(lc_Line)(u_Value);
            return null;
        }

        private Line Find(string u_Target, Func<Line, bool> u_Can)
        {
            // An alert takes every touch until it is answered.
            int lc_Alert = _Lines.FindIndex(l => l.Kind == "alert");
            List<Line> lc_Lines = _Lines.Skip(Math.Max(0, lc_Alert)).Where(u_Can).ToList();
            StringComparison lc_Case = StringComparison.OrdinalIgnoreCase;
            // A text in its own case first: icons are letters of an icon font (a swipe tile's "J" is not the "j" of a menu).
            return lc_Lines.FirstOrDefault(l => string.Equals(l.Name, u_Target, lc_Case))
                ?? lc_Lines.FirstOrDefault(l => string.Equals(l.Text?.Trim(), u_Target, StringComparison.Ordinal))
                ?? lc_Lines.FirstOrDefault(l => string.Equals(l.Text?.Trim(), u_Target, lc_Case))
                ?? lc_Lines.FirstOrDefault(l => l.Text != null && l.Text.IndexOf(u_Target, lc_Case) >= 0);
        }

        private static string Describe(Page u_Page) =>
            u_Page == null ? "(no page)" : u_Page.GetType().Name + (string.IsNullOrEmpty(u_Page.Title) ? "" : ": " + u_Page.Title);

        /// <summary>The page on screen: the top modal page, or the main page, down through navigation and tabs.</summary>
        private static Page ShownPage(Page u_Main)
        {
            if (u_Main == null)
                return null;
            IReadOnlyList<Page> lc_Modals = u_Main.Navigation.ModalStack;
            Page lc_Page = lc_Modals.Count > 0 ? lc_Modals[lc_Modals.Count - 1] : u_Main;
            while (true)
            {
                Page lc_Inner = lc_Page is FlyoutPage lc_Flyout ? lc_Flyout.Detail : (lc_Page as IPageContainer<Page>)?.CurrentPage;
                if (lc_Inner == null || lc_Inner == lc_Page)
                    return lc_Page;
                lc_Page = lc_Inner;
            }
        }

        /// <summary>The top popup page of the popup plugin (when the app uses it), over everything else.</summary>
        private static Page TopPopup()
        {
            Type lc_Navigation = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType("Rg.Plugins.Popup.Services.PopupNavigation", false)).FirstOrDefault(t => t != null);
            object lc_Instance = lc_Navigation?.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static)?.GetValue(null);
            IEnumerable lc_Stack = lc_Instance?.GetType().GetProperty("PopupStack")?.GetValue(lc_Instance) as IEnumerable;
            return lc_Stack?.OfType<Page>().LastOrDefault();
        }

        private void Add(string u_Kind, Element u_Element, string u_Text, int u_Depth, Action u_Tap = null, Action<string> u_Type = null) =>
            _Lines.Add(new Line { Kind = u_Kind, Name = NameOf(u_Element), Text = u_Text ?? string.Empty, Depth = u_Depth, Element = u_Element, Tap = u_Tap, Type = u_Type });

        /// <summary>The x:Name of the element: the field of its page (or of the custom view holding it) it is kept in.</summary>
        private string NameOf(Element u_Element)
        {
            for (Element lc_Owner = u_Element; lc_Owner != null; lc_Owner = lc_Owner.Parent)
            {
                if (lc_Owner.GetType().Assembly == typeof(Element).Assembly)
                    continue;
                for (Type lc_Type = lc_Owner.GetType(); lc_Type != null && lc_Type.Assembly != typeof(Element).Assembly; lc_Type = lc_Type.BaseType)
                    foreach (FieldInfo lc_Field in lc_Type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (typeof(Element).IsAssignableFrom(lc_Field.FieldType) && lc_Field.GetValue(lc_Owner) == u_Element)
                            return lc_Field.Name;
            }
            return string.IsNullOrEmpty(u_Element.AutomationId) ? null : u_Element.AutomationId;
        }

        /// <summary>The tap on a view: the nearest tap gesture on it or around it (not beyond u_Stop).</summary>
        private static Action TapOf(Element u_Element, Element u_Stop = null)
        {
            (View lc_View, TapGestureRecognizer lc_Tap) = NearestTap(u_Element, u_Stop);
            return lc_Tap == null ? (Action)null : () => lc_Tap.SendTapped(lc_View);
        }

        private static (View, TapGestureRecognizer) NearestTap(Element u_Element, Element u_Stop)
        {
            for (Element lc_Element = u_Element; lc_Element != null && lc_Element != u_Stop && !(lc_Element is Page); lc_Element = lc_Element.Parent)
            {
                TapGestureRecognizer lc_Tap = (lc_Element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (lc_Tap != null)
                    return ((View)lc_Element, lc_Tap);
            }
            return (null, null);
        }

        private void Walk(Element u_Element, int u_Depth)
        {
            if (u_Element is VisualElement lc_Visual && !lc_Visual.IsVisible)
                return;
            switch (u_Element)
            {
                case Label lc_Label when lc_Label.FormattedText?.Spans.Any(s => s.GestureRecognizers.OfType<TapGestureRecognizer>().Any()) == true:
                    // Spans that take a tap (links) show as their own lines.
                    foreach (Span lc_Span in lc_Label.FormattedText.Spans)
                    {
                        TapGestureRecognizer lc_SpanTap = lc_Span.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                        Add(lc_SpanTap == null ? "label" : "link", lc_Label, lc_Span.Text, u_Depth, lc_SpanTap == null ? TapOf(lc_Label) : () => lc_SpanTap.SendTapped(lc_Label));
                    }
                    return;
                case Label lc_Label:
                    Add("label", lc_Label, lc_Label.Text ?? lc_Label.FormattedText?.ToString(), u_Depth, TapOf(lc_Label));
                    return;
                case Entry lc_Entry:
                    Add("entry", lc_Entry, FieldText(lc_Entry.Text, lc_Entry.Placeholder, lc_Entry.IsPassword), u_Depth, TapOf(lc_Entry),
                        t => { lc_Entry.Text = t; ((IEntryController)lc_Entry).SendCompleted(); });
                    return;
                case Editor lc_Editor:
                    Add("entry", lc_Editor, FieldText(lc_Editor.Text, lc_Editor.Placeholder, false), u_Depth, TapOf(lc_Editor),
                        t => { lc_Editor.Text = t; ((IEditorController)lc_Editor).SendCompleted(); });
                    return;
                case SearchBar lc_Search:
                    Add("entry", lc_Search, FieldText(lc_Search.Text, lc_Search.Placeholder, false), u_Depth, TapOf(lc_Search),
                        t => { lc_Search.Text = t; ((ISearchBarController)lc_Search).OnSearchButtonPressed(); });
                    return;
                case Picker lc_Picker:
                    string lc_Shown = lc_Picker.SelectedIndex >= 0 && lc_Picker.SelectedIndex < lc_Picker.Items.Count ? lc_Picker.Items[lc_Picker.SelectedIndex] : FieldText(null, lc_Picker.Title, false);
                    Add("picker", lc_Picker, lc_Shown + " [" + string.Join(" | ", lc_Picker.Items) + "]", u_Depth);
                    _Lines[_Lines.Count - 1].Pick = t => InDialog(lc_Picker, () =>
                    {
                        int lc_Index = lc_Picker.Items.IndexOf(lc_Picker.Items.FirstOrDefault(i => string.Equals(i?.Trim(), t, StringComparison.OrdinalIgnoreCase))
                            ?? lc_Picker.Items.FirstOrDefault(i => i != null && i.IndexOf(t, StringComparison.OrdinalIgnoreCase) >= 0));
                        if (lc_Index >= 0)
                            lc_Picker.SelectedIndex = lc_Index;
                    });
                    return;
                case DatePicker lc_Date:
                    Add("picker", lc_Date, lc_Date.Date.ToString(string.IsNullOrEmpty(lc_Date.Format) ? "d" : lc_Date.Format), u_Depth);
                    _Lines[_Lines.Count - 1].Pick = t => InDialog(lc_Date, () => { if (DateTime.TryParse(t, out DateTime lc_Day)) lc_Date.Date = lc_Day.Date; });
                    return;
                case Button lc_Button:
                    Add("button", lc_Button, lc_Button.Text, u_Depth, lc_Button.IsEnabled ? (Action)lc_Button.SendClicked : null);
                    return;
                case ImageButton lc_ImageButton:
                    Add("button", lc_ImageButton, ImageText(lc_ImageButton.Source), u_Depth, lc_ImageButton.IsEnabled ? (Action)lc_ImageButton.SendClicked : null);
                    return;
                case Switch lc_Switch:
                    Add("switch", lc_Switch, lc_Switch.IsToggled ? "on" : "off", u_Depth, () => lc_Switch.IsToggled = !lc_Switch.IsToggled);
                    return;
                case CheckBox lc_CheckBox:
                    Add("switch", lc_CheckBox, lc_CheckBox.IsChecked ? "on" : "off", u_Depth, () => lc_CheckBox.IsChecked = !lc_CheckBox.IsChecked);
                    return;
                case ActivityIndicator lc_Indicator:
                    if (lc_Indicator.IsRunning)
                        Add("busy", lc_Indicator, "...", u_Depth);
                    return;
                case ZXingBarcodeImageView lc_Code:
                    Add("barcode", lc_Code, lc_Code.BarcodeFormat + ": " + lc_Code.BarcodeValue, u_Depth, TapOf(lc_Code));
                    return;
                case Image lc_Image:
                    Action lc_ImageTap = TapOf(lc_Image);
                    if (lc_ImageTap != null)
                        Add("button", lc_Image, ImageText(lc_Image.Source), u_Depth, lc_ImageTap);
                    return;
                case ListView lc_List:
                    WalkListView(lc_List, u_Depth);
                    return;
                case SwipeView lc_SwipeView:
                    WalkSwipeView(lc_SwipeView, u_Depth);
                    return;
                case ItemsView lc_Items:
                    WalkItems(lc_Items, lc_Items.ItemsSource, lc_Items.ItemTemplate, u_Depth, i => Select(lc_Items, i));
                    return;
            }
            if (WalkOther(u_Element, u_Depth))
                return;
            foreach (Element lc_Child in ((IElementController)u_Element).LogicalChildren.ToList())
                Walk(lc_Child, u_Depth);
        }

        /// <summary>
        /// Controls of other libraries: a switch (IsOn), a button (Text and SendClicked), a list (ItemsSource: the
        /// views it made for its items, or else views made from its ItemTemplate). Their own tap gestures come first.
        /// </summary>
        private bool WalkOther(Element u_Element, int u_Depth)
        {
            System.Type lc_Type = u_Element.GetType();
            if (lc_Type.Assembly == typeof(Element).Assembly)
                return false;
            PropertyInfo lc_IsOn = lc_Type.GetProperty("IsOn");
            if (lc_IsOn != null && lc_IsOn.CanWrite && (lc_IsOn.PropertyType == typeof(bool) || lc_IsOn.PropertyType == typeof(bool?)))
            {
                bool lc_On = lc_IsOn.GetValue(u_Element) as bool? ?? false;
                Add("switch", u_Element, lc_On ? "on" : "off", u_Depth, TapOf(u_Element) ?? (() => lc_IsOn.SetValue(u_Element, !lc_On)));
                return true;
            }
            PropertyInfo lc_Text = lc_Type.GetProperty("Text");
            MethodInfo lc_SendClicked = lc_Type.GetMethod("SendClicked", System.Type.EmptyTypes);
            if (lc_Text != null && lc_SendClicked != null)
            {
                Add("button", u_Element, lc_Text.GetValue(u_Element) as string, u_Depth, () => lc_SendClicked.Invoke(u_Element, null));
                return true;
            }
            if (!(lc_Type.GetProperty("ItemsSource")?.GetValue(u_Element) is IEnumerable lc_Source))
                return false;
            List<object> lc_Items = lc_Source.Cast<object>().ToList();
            List<View> lc_ItemViews = new List<View>();
            FindItemViews(u_Element, lc_Items, lc_ItemViews);
            if (lc_ItemViews.Count > 0)
            {
                string lc_Name = NameOf(u_Element) ?? "list";
                foreach (View lc_View in lc_ItemViews)
                    AddItem(lc_Name, lc_Items.IndexOf(lc_View.BindingContext), lc_View, u_Element, u_Depth, null);
                return true;
            }
            PropertyInfo lc_ItemTemplate = lc_Type.GetProperty("ItemTemplate");
            if (lc_Items.Count == 0 || lc_ItemTemplate == null || !typeof(DataTemplate).IsAssignableFrom(lc_ItemTemplate.PropertyType))
                return false;
            PropertyInfo lc_Selected = lc_Type.GetProperty("SelectedItem");
            WalkItems(u_Element, lc_Source, lc_ItemTemplate.GetValue(u_Element) as DataTemplate, u_Depth, i => lc_Selected?.SetValue(u_Element, i));
            return true;
        }

        /// <summary>The views a list made for its items: the outermost views whose binding context is one of the items.</summary>
        private static void FindItemViews(Element u_Element, List<object> u_Items, List<View> u_Found)
        {
            foreach (Element lc_Child in ((IElementController)u_Element).LogicalChildren)
            {
                if (lc_Child is View lc_View && lc_View.BindingContext != u_Element.BindingContext && u_Items.Contains(lc_View.BindingContext))
                {
                    if (lc_View.IsVisible)
                        u_Found.Add(lc_View);
                }
                else
                {
                    FindItemViews(lc_Child, u_Items, u_Found);
                }
            }
        }

        /// <summary>
        /// The tap of a list row, as a touch on its texts meets it: the tap gesture that most of its texts meet (the
        /// nearest one on or around each, not beyond the list), or else the nearest one on the row or around it.
        /// </summary>
        private static (View, TapGestureRecognizer) RowTap(View u_Row, Element u_List, List<Line> u_Texts)
        {
            (View, TapGestureRecognizer) lc_Most = u_Texts.Select(t => NearestTap(t.Element, u_List)).Where(t => t.Item2 != null)
                .GroupBy(t => t.Item2).OrderByDescending(g => g.Count()).Select(g => g.First()).FirstOrDefault();
            return lc_Most.Item2 != null ? lc_Most : NearestTap(u_Row, u_List);
        }

        private void WalkListView(ListView u_List, int u_Depth)
        {
            ITemplatedItemsList<Cell> lc_Cells = ((ITemplatedItemsView<Cell>)u_List).TemplatedItems;
            string lc_Name = NameOf(u_List) ?? "list";
            for (int lc_Index = 0; lc_Index < lc_Cells.Count; lc_Index++)
            {
                Cell lc_Cell = lc_Cells[lc_Index];
                int lc_Row = lc_Index;
                Action lc_Tap = () => ((IListViewController)u_List).NotifyRowTapped(lc_Row, lc_Cell);
                if (lc_Cell is ViewCell lc_ViewCell && lc_ViewCell.View != null)
                    AddItem(lc_Name, lc_Index, lc_ViewCell.View, u_List, u_Depth, lc_Tap);
                else
                    _Lines.Add(new Line { Kind = "item", Name = lc_Name + "[" + lc_Index + "]", Text = CellText(lc_Cell), Depth = u_Depth, Tap = lc_Tap });
            }
        }

        /// <summary>
        /// The views a list made for its items. A row its collection reports replaced (every row, on a reset) is made
        /// again, as the platform's lists bind it again and ask the template selector anew; on the main thread, in turn.
        /// </summary>
        private sealed class ItemViews : Dictionary<object, View>
        {
            private INotifyCollectionChanged _Source;

            public void Watch(IEnumerable u_Source)
            {
                if (u_Source == _Source)
                    return;
                if (_Source != null)
                    _Source.CollectionChanged -= Changed;
                _Source = u_Source as INotifyCollectionChanged;
                if (_Source != null)
                    _Source.CollectionChanged += Changed;
            }

            private void Changed(object u_Sender, NotifyCollectionChangedEventArgs u_Change) => Device.BeginInvokeOnMainThread(() =>
            {
                if (u_Change.Action == NotifyCollectionChangedAction.Reset)
                    Clear();
                else if (u_Change.Action == NotifyCollectionChangedAction.Replace)
                    foreach (object lc_Item in u_Change.NewItems)
                        Remove(lc_Item);
            });
        }

        private void WalkItems(Element u_List, IEnumerable u_Source, DataTemplate u_Template, int u_Depth, Action<object> u_Select)
        {
            List<object> lc_Items = Flatten(u_List, u_Source).ToList();
            ItemViews lc_Views = s_ItemViews.GetOrCreateValue(u_List);
            lc_Views.Watch(u_Source);
            foreach (object lc_Gone in lc_Views.Keys.Where(k => !lc_Items.Contains(k)).ToList())
                lc_Views.Remove(lc_Gone);
            if (lc_Items.Count == 0 && u_List is ItemsView lc_ItemsView && lc_ItemsView.EmptyView != null)
            {
                if (lc_ItemsView.EmptyView is View lc_EmptyView)
                    Walk(lc_EmptyView, u_Depth);
                else
                    _Lines.Add(new Line { Kind = "label", Text = lc_ItemsView.EmptyView.ToString(), Depth = u_Depth });
                return;
            }
            string lc_Name = NameOf(u_List) ?? "list";
            for (int lc_Index = 0; lc_Index < lc_Items.Count; lc_Index++)
            {
                object lc_Item = lc_Items[lc_Index];
                if (!lc_Views.TryGetValue(lc_Item, out View lc_View))
                {
                    lc_View = MakeItemView(u_List, u_Template, lc_Item);
                    lc_Views[lc_Item] = lc_View;
                }
                AddItem(lc_Name, lc_Index, lc_View, u_List, u_Depth, () => u_Select(lc_Item));
            }
        }

        /// <summary>The items, group by group when the list is grouped.</summary>
        private static IEnumerable<object> Flatten(Element u_List, IEnumerable u_Source)
        {
            if (u_Source == null)
                yield break;
            bool lc_Grouped = u_List is GroupableItemsView lc_Groupable && lc_Groupable.IsGrouped;
            foreach (object lc_Item in u_Source)
            {
                if (lc_Grouped && lc_Item is IEnumerable lc_Group && !(lc_Item is string))
                {
                    foreach (object lc_Inner in lc_Group)
                        yield return lc_Inner;
                }
                else
                {
                    yield return lc_Item;
                }
            }
        }

        private static View MakeItemView(Element u_List, DataTemplate u_Template, object u_Item)
        {
            DataTemplate lc_Template = u_Template is DataTemplateSelector lc_Selector ? lc_Selector.SelectTemplate(u_Item, u_List) : u_Template;
            object lc_Content = lc_Template?.CreateContent();
            View lc_View = lc_Content as View ?? (lc_Content as ViewCell)?.View ?? new Label { Text = u_Item?.ToString() };
            lc_View.BindingContext = u_Item;
            lc_View.Parent = u_List;
            return lc_View;
        }

        /// <summary>
        /// An item: the texts its view shows on one line, then the controls in it that take a touch or text. A tap on
        /// the item meets the row's tap (or else u_Otherwise, the list's own); a swipe, the row's swipe gestures.
        /// </summary>
        private void AddItem(string u_ListName, int u_Index, View u_View, Element u_List, int u_Depth, Action u_Otherwise)
        {
            Screen lc_Inner = new Screen();
            lc_Inner.Walk(u_View, 0);
            List<Line> lc_Texts = lc_Inner._Lines.Where(l => l.Kind == "label" && l.Text.Length > 0).ToList();
            (View lc_TapView, TapGestureRecognizer lc_ItemTap) = RowTap(u_View, u_List, lc_Texts);
            List<SwipeGestureRecognizer> lc_Swipes = u_View.GestureRecognizers.OfType<SwipeGestureRecognizer>().ToList();
            _Lines.Add(new Line
            {
                Kind = "item", Name = u_ListName + "[" + u_Index + "]", Text = string.Join(" | ", lc_Texts.Select(l => l.Text)), Depth = u_Depth,
                Tap = lc_ItemTap == null ? u_Otherwise : () => lc_ItemTap.SendTapped(lc_TapView),
                Swipe = u_View is SwipeView lc_SwipeView ? d => OpenSwipeView(lc_SwipeView, d)
                    : lc_Swipes.Count == 0 ? null : d => lc_Swipes.Where(s => (s.Direction & d) != 0).ToList().ForEach(s => s.SendSwiped(u_View, d)),
            });
            foreach (Line lc_Line in lc_Inner._Lines.Where(l => l.Kind != "label" || l.Tap != null && NearestTap(l.Element, u_View.Parent).Item2 != lc_ItemTap))
            {
                lc_Line.Depth += u_Depth + 1;
                _Lines.Add(lc_Line);
            }
        }

        /// <summary>
        /// A SwipeView shows its content; once swiped open, also the swipe items of that side (to the left its right
        /// items, to the right its left items), as tiles that take their own taps, apart from the row's texts.
        /// </summary>
        private void WalkSwipeView(SwipeView u_SwipeView, int u_Depth)
        {
            Walk(u_SwipeView.Content, u_Depth);
            if (!s_OpenSwipeView.TryGetTarget(out SwipeView lc_Open) || lc_Open != u_SwipeView)
                return;
            int lc_First = _Lines.Count;
            foreach (Element lc_Tile in (s_OpenSwipeDirection == SwipeDirection.Left ? u_SwipeView.RightItems : u_SwipeView.LeftItems).OfType<Element>())
                Walk(lc_Tile, u_Depth);
            foreach (Line lc_Line in _Lines.Skip(lc_First).Where(l => l.Kind == "label"))
                lc_Line.Kind = "tile";
        }

        /// <summary>A finger across the SwipeView: the one open before closes, this one opens on the side swiped to.</summary>
        private static void OpenSwipeView(SwipeView u_SwipeView, SwipeDirection u_Direction)
        {
            if (s_OpenSwipeView.TryGetTarget(out SwipeView lc_Open))
                ((ISwipeViewController)lc_Open).IsOpen = false;
            ISwipeViewController lc_Controller = u_SwipeView;
            lc_Controller.SendSwipeStarted(new SwipeStartedEventArgs(u_Direction));
            lc_Controller.IsOpen = true;
            lc_Controller.SendSwipeEnded(new SwipeEndedEventArgs(u_Direction, true));
            s_OpenSwipeView.SetTarget(u_SwipeView);
            s_OpenSwipeDirection = u_Direction;
        }

        private static void Select(ItemsView u_List, object u_Item)
        {
            if (!(u_List is SelectableItemsView lc_Selectable) || lc_Selectable.SelectionMode == SelectionMode.None)
                return;
            if (lc_Selectable.SelectionMode == SelectionMode.Single)
            {
                lc_Selectable.SelectedItem = u_Item;
                return;
            }
            if (!lc_Selectable.SelectedItems.Remove(u_Item))
                lc_Selectable.SelectedItems.Add(u_Item);
        }

        private static string CellText(Cell u_Cell) => u_Cell switch
        {
            TextCell lc_Text => lc_Text.Text + (string.IsNullOrEmpty(lc_Text.Detail) ? "" : " | " + lc_Text.Detail),
            SwitchCell lc_Switch => lc_Switch.Text + " | " + (lc_Switch.On ? "on" : "off"),
            EntryCell lc_Entry => lc_Entry.Label + " | " + lc_Entry.Text,
            _ => u_Cell.ToString(),
        };

        /// <summary>A picker's dialog: the picker is focused while it is open, the choice is made, then it closes.</summary>
        private static void InDialog(VisualElement u_Picker, Action u_Choose)
        {
            ((IElementController)u_Picker).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            u_Choose();
            ((IElementController)u_Picker).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
        }

        private static string FieldText(string u_Text, string u_Placeholder, bool u_Password) =>
            string.IsNullOrEmpty(u_Text) ? (string.IsNullOrEmpty(u_Placeholder) ? "" : "(" + u_Placeholder + ")") : u_Password ? new string('*', u_Text.Length) : u_Text;

        private static string ImageText(ImageSource u_Source) => u_Source switch
        {
            FileImageSource lc_File => "[" + lc_File.File + "]",
            FontImageSource lc_Font => "[" + lc_Font.Glyph + "]",
            null => "[image]",
            _ => "[image]",
        };
    }
}
