// Android stand-in (stubs/Android): Android.Graphics as the app calls it. Nothing is drawn: colours
// and drawables are kept, and a typeface is loaded from the app's assets.
using Android.Content.Res;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int _argb;

        public Color(int argb) { _argb = argb; }

        public static Color White => new(unchecked((int)0xFFFFFFFF));
        public static Color Black => new(unchecked((int)0xFF000000));
        public static Color LightBlue => new(unchecked((int)0xFFADD8E6));

        public static Color Argb(int alpha, int red, int green, int blue) => new(alpha << 24 | red << 16 | green << 8 | blue);

        /// <summary>#RRGGBB (opaque) or #AARRGGBB.</summary>
        public static Color ParseColor(string colorString)
        {
            // Only hex forms are read. Android also accepts colour names such as red, which throw
            // FormatException here.
            var value = Convert.ToUInt32(colorString.TrimStart('#'), 16);
            return new(unchecked((int)(colorString.Length == 7 ? value | 0xFF000000 : value)));
        }

        public static implicit operator int(Color color) => color._argb;
    }

    public class Typeface : Java.Lang.Object
    {
        readonly string _asset;

        Typeface(string asset) { _asset = asset; }

        /// <summary>Throws, as Android does, when the asset is missing.</summary>
        public static Typeface CreateFromAsset(AssetManager? mgr, string path)
        {
            mgr!.Open(path).Dispose();
            return new Typeface(path);
        }

        public override string ToString() => _asset;
    }

    public class PorterDuff
    {
        public enum Mode
        {
            SrcAtop,
            Multiply
        }
    }

    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        UnderlineText = 8
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        /// <summary>
        /// Both arguments are ignored; no filter is applied.
        /// </summary>
        public void SetColorFilter(Color color, PorterDuff.Mode mode) { }

        public ConstantState? GetConstantState() => new ConstantState();

        public Drawable Mutate() => this;

        public class ConstantState
        {
            public Drawable NewDrawable() => new();
        }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { }
    }

    public class StateListDrawable : Drawable
    {
        public void AddState(int[]? stateSet, Drawable? drawable) { }
    }
}
