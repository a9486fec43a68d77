/*
 * Feeds a fixed list of strings into a spinner. It draws both the closed spinner and each
 * drop-down row with the same single-TextView layout, using a text gravity the caller chooses. The
 * list is copied when the adapter is constructed, so later changes to the source collection do not
 * appear.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace FunWithChatGpt.Adapters
{
    class SpinnerAdapter : BaseAdapter, ISpinnerAdapter
    {
        private Context? _context;
        private List<string>? _items;
        private GravityFlags _gravity = GravityFlags.Center;

        public SpinnerAdapter(Context context, IEnumerable<string> itemStrings, GravityFlags gravity)
        {
            _context = context;
            _gravity = gravity;
            _items = new List<string>(itemStrings);
        }

        public override int Count
        {
            get { return _items.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            // Row IDs are simply positions, so the third item has ID 2.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The closed spinner reuses the drop-down row view, so both look alike.
            return GetDropDownView(position, convertView, parent);
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            // Actually we are overriding GetDropDownView, but we will use the same view.
            View v = convertView ?? View.Inflate(_context, Resource.Layout.spinner_view, null);
            TextView label = (TextView)v;
            label.Text = _items[position];
            label.Gravity = _gravity;
            return v;
        }
    }
}
