/*
 * Small styling helpers for buttons and text views: setting colours, adding a pressed-state
 * darkening effect, and underlining text.
 */
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace FunWithChatGpt.Utility
{
    static class ButtonHelper
    {
        public static void SetColors(View buttonOrTextView, Color foreColor, Color backColor)
        {
            // Button is tested first because Button derives from TextView. A plain TextView only
            // gets its text colour.
            if (buttonOrTextView is Button) 
            { 
                ((Button)buttonOrTextView).SetTextColor(foreColor);
                // Multiply tints the existing background drawable rather than replacing it.
                buttonOrTextView.Background.SetColorFilter(backColor, PorterDuff.Mode.Multiply);
            }
            else if (buttonOrTextView is TextView) 
            { 
                ((TextView)buttonOrTextView).SetTextColor(foreColor);
            }
        }

        public static void AddClickEffect(ImageButton button)
        {
            Drawable? defaultDraw = button.Background;
            // A separate drawable made from the same constant state is mutated, so the filter
            // darkens only the pressed copy and not the default background.
            Drawable? clickedDraw = button.Background.GetConstantState().NewDrawable();
            clickedDraw.Mutate();
            // Overlays black at alpha 50 out of 255, about 20 percent, on the pressed state.
            clickedDraw.SetColorFilter(Color.Argb(50, 0, 0, 0), PorterDuff.Mode.SrcAtop);

            StateListDrawable drawable = new StateListDrawable();
            drawable.AddState(new int[] { Android.Resource.Attribute.StatePressed }, clickedDraw);
            // The empty state set matches any state, so it must come after the pressed entry,
            // because StateListDrawable uses the first match.
            drawable.AddState(new int[] { }, defaultDraw);
            button.SetBackgroundDrawable(drawable);
        }

        public static void Underline(TextView textView)
        {
            // Assigns both flags and clears any other paint flags already set.
            textView.PaintFlags = PaintFlags.UnderlineText | PaintFlags.AntiAlias;
        }
    }
}
