// Stands in for Mono.Android's Android.Views and Android.Widget: the window's decor view flags, views and view
// groups as the renderers use them, text fields, and Toast (shown by the stand-in phone on its console).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
    [Flags]
    public enum SystemUiFlags
    {
        Visible = 0,
        LowProfile = 1,
        HideNavigation = 2,
        Fullscreen = 4,
        LayoutStable = 256,
        LayoutHideNavigation = 512,
        LayoutFullscreen = 1024,
        Immersive = 2048,
        ImmersiveSticky = 4096,
    }

    [Flags]
    public enum StatusBarVisibility
    {
        Visible = 0,
        Hidden = 1,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80,
    }

    public class Window
    {
        internal Window(Context u_Context) => DecorView = new View(u_Context);

        public View DecorView { get; }
    }

    public class View
    {
        public View(Context context) => Context = context;

        public Context Context { get; }

        public Resources Resources => Context.Resources;

        public StatusBarVisibility SystemUiVisibility { get; set; }

        /// <summary>
        /// Every new view starts with a transparent ColorDrawable background here, whereas Android
        /// leaves a plain View's background null.
        /// </summary>
        public Drawable Background { get; set; } = new ColorDrawable(Color.Transparent);

        public Color OutlineSpotShadowColor { get; private set; } = Color.Black;

        public void SetOutlineSpotShadowColor(Color color) => OutlineSpotShadowColor = color;

        /// <summary>Sets the background to the drawable resource; 0 removes the background.</summary>
        public virtual void SetBackgroundResource(int resid) =>
            Background = resid == 0 ? null : Context.Resources.GetDrawable(resid);
    }

    public class ViewGroup : View
    {
        private readonly List<View> _Children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => _Children.Count;

        public View GetChildAt(int index) => index >= 0 && index < _Children.Count ? _Children[index] : null;

        /// <summary>
        /// The child gets no parent and none is checked, whereas Android throws when the child
        /// already has a parent.
        /// </summary>
        public virtual void AddView(View child) => _Children.Add(child);

        public virtual void RemoveView(View view) => _Children.Remove(view);
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        private readonly Drawable[] _CompoundDrawables = new Drawable[4];

        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; } = string.Empty;

        public int CompoundDrawablePadding { get; set; }

        /// <summary>The drawables left, top, right and bottom of the text.</summary>
        public Drawable[] GetCompoundDrawables() => (Drawable[])_CompoundDrawables.Clone();

        /// <summary>
        /// The drawables are only stored; Android also sets each one's bounds to its intrinsic
        /// size.
        /// </summary>
        public virtual void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom)
        {
            _CompoundDrawables[0] = left;
            _CompoundDrawables[1] = top;
            _CompoundDrawables[2] = right;
            _CompoundDrawables[3] = bottom;
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        public bool SelectAllOnFocus { get; private set; }

        public void SetSelectAllOnFocus(bool selectAllOnFocus) => SelectAllOnFocus = selectAllOnFocus;
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    /// <summary>A short message over the app; the stand-in phone writes it to its console.</summary>
    public class Toast
    {
        private readonly string _Text;
        private readonly ToastLength _Duration;

        private Toast(string u_Text, ToastLength u_Duration)
        {
            _Text = u_Text;
            _Duration = u_Duration;
        }

        public GravityFlags Gravity { get; private set; } = GravityFlags.Bottom | GravityFlags.CenterHorizontal;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text, duration);

        /// <summary>
        /// The offsets are dropped; Android places the toast by them.
        /// </summary>
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) => Gravity = gravity;

        public void Show() => Console.WriteLine("[toast] " + _Text);
    }
}
