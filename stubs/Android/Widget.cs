// Android stand-in (stubs/Android): Android.Widget as the app calls it, with the state that the text
// screen shows of each view.
using System.Diagnostics.CodeAnalysis;
using Android.Content;
using Android.Graphics;
using Android.Stub;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        string _text = "";

        public TextView(Context context) : base(context) { }

        [AllowNull]
        public string Text { get => _text; set => _text = value ?? ""; }
        public Typeface? Typeface { get; set; }
        public GravityFlags Gravity { get; set; }
        public PaintFlags PaintFlags { get; set; }
        internal override string? State => Text;

        /// <summary>
        /// The color is dropped in this stub; on Android it sets the color the text is drawn in.
        /// </summary>
        public void SetTextColor(Color color) { }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }

        internal override string? State => $"\"{Text}\"";
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }

        internal override string? State => $"[{Text}]";
    }

    public class RadioButton : Button
    {
        bool _checked;

        public RadioButton(Context context) : base(context) { }

        /// <summary>In a RadioGroup, checking one button unchecks the others, as on Android.</summary>
        public bool Checked
        {
            get => _checked;
            set
            {
                _checked = value;
                if (value && Parent is RadioGroup group)
                {
                    foreach (var other in group.Children.OfType<RadioButton>().Where(b => b != this)) { other._checked = false; }
                }
            }
        }
        internal override string? State => $"({(Checked ? "x" : " ")}) {Text}";

        public override bool PerformClick()
        {
            Checked = true;
            return base.PerformClick();
        }
    }

    public class ImageButton : View
    {
        public ImageButton(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }

        public IOnItemSelectedListener? OnItemSelectedListener { get; set; }

        public interface IOnItemSelectedListener
        {
            void OnItemSelected(AdapterView? parent, View? view, int position, long id);
            void OnNothingSelected(AdapterView? parent);
        }
    }

    public class Spinner : AdapterView
    {
        ISpinnerAdapter? _adapter;
        int _position = -1;

        public Spinner(Context context) : base(context) { }

        public ISpinnerAdapter? Adapter
        {
            get => _adapter;
            set
            {
                _adapter = value;
                _position = value?.Count > 0 ? 0 : -1;
            }
        }
        internal override string? State => _position < 0 ? null : $"{((TextView)_adapter!.GetView(_position, null, this)).Text} ({_position} of 0-{_adapter.Count - 1})";

        /// <summary>Raises OnItemSelected when the position changes.</summary>
        public void SetSelection(int position)
        {
            if (position == _position) { return; }
            if (position < 0 || position >= (_adapter?.Count ?? 0)) { throw new ArgumentOutOfRangeException(nameof(position)); }
            _position = position;
            OnItemSelectedListener?.OnItemSelected(this, _adapter!.GetView(position, null, this), position, _adapter.GetItemId(position));
        }
    }

    public interface ISpinnerAdapter
    {
        int Count { get; }
        long GetItemId(int position);
        View GetView(int position, View? convertView, ViewGroup? parent);
        View GetDropDownView(int position, View? convertView, ViewGroup? parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, ISpinnerAdapter
    {
        public abstract int Count { get; }

        public abstract Java.Lang.Object? GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View? convertView, ViewGroup? parent);

        public virtual View GetDropDownView(int position, View? convertView, ViewGroup? parent) => GetView(position, convertView, parent);
    }

    public class ProgressBar : View
    {
        int _progress;

        public ProgressBar(Context context) : base(context) { }

        public int Max { get; set; } = 100;
        /// <summary>Kept within 0..Max.</summary>
        public int Progress
        {
            get => _progress;
            set
            {
                value = Math.Clamp(value, 0, Max);
                if (value == _progress) { return; }
                _progress = value;
                OnProgressChanged();
            }
        }
        internal override string? State => "busy";

        private protected virtual void OnProgressChanged() { }
    }

    public class SeekBar : ProgressBar
    {
        public SeekBar(Context context) : base(context) { }

        /// <summary>Raised whenever Progress changes, also when code sets it, as on Android.</summary>
        public event EventHandler<ProgressChangedEventArgs>? ProgressChanged;
        internal override string? State => $"{Progress} (0-{Max})";

        private protected override void OnProgressChanged() => ProgressChanged?.Invoke(this, new ProgressChangedEventArgs());

        public class ProgressChangedEventArgs : EventArgs { }
    }

    public class DatePicker : View
    {
        public DatePicker(Context context) : base(context) { }

        /// <summary>The earliest date, in milliseconds since 1970-01-01 UTC.</summary>
        public long MinDate { get; set; }
        internal DateTime Date { get; set; }
        internal DateTime Earliest => DateTimeOffset.FromUnixTimeMilliseconds(MinDate).LocalDateTime.Date;
    }

    public enum ToastLength
    {
        Short
    }

    public class Toast : Java.Lang.Object
    {
        readonly string _text;

        Toast(string text) { _text = text; }

        /// <summary>
        /// The context and the length are ignored in this stub, while Android uses them to place
        /// and time the popup.
        /// </summary>
        public static Toast MakeText(Context? context, string? text, ToastLength duration) => new(text ?? "");

        public void Show() => Device.ShowToast(_text);
    }
}
