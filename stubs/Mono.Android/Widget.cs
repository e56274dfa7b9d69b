// Stand-in for Android.Widget: the widgets the app's layouts and code use, with only the members
// the app calls (and the touches the device makes). Nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Widgets keep their state in fields, and the list view builds a row for every adapter
    /// position and rebuilds all rows on each data change.
    /// </summary>
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; } = string.Empty;
        public Typeface Typeface { get; set; }
        public float TextSize { get; set; } = 14f;

        public void SetText(string text) => Text = text;
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public Drawable Drawable { get; private set; }

        public void SetImageDrawable(Drawable drawable) => Drawable = drawable;

        // Nothing is drawn, so a tint changes nothing on the device.
        public void SetColorFilter(Color color)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        internal event Action Changed;

        public abstract int Count { get; }

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

        public bool PerformItemClick(int position)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(position));
            return ItemClick != null;
        }

        /// <summary>The long press on row <paramref name="position"/> that the device makes.</summary>
        public bool PerformItemLongClick(int position)
        {
            ItemLongClick?.Invoke(this, new ItemLongClickEventArgs(position));
            return ItemLongClick != null;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }

        public class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }

    /// <summary>Builds one row view a position through its adapter; every row counts as on screen.</summary>
    public class ListView : AdapterView
    {
        private BaseAdapter adapter;

        public ListView(Context context) : base(context)
        {
        }

        public BaseAdapter Adapter
        {
            get { return adapter; }
            set
            {
                if (adapter != null)
                {
                    adapter.Changed -= Build;
                }
                adapter = value;
                RemoveAllViews();
                if (adapter != null)
                {
                    adapter.Changed += Build;
                    Build();
                }
            }
        }

        public int FirstVisiblePosition => 0;

        // Every row is on screen, so there is nothing to scroll.
        public void SetSelectionFromTop(int position, int y)
        {
        }

        private void Build()
        {
            var old = new List<View>();
            for (int i = 0; i < ChildCount; i++)
            {
                old.Add(GetChildAt(i));
            }
            RemoveAllViews();
            for (int i = 0; i < adapter.Count; i++)
            {
                // Android creates only the rows on screen and recycles views by type; here each
                // position gets back the old view at the same index.
                AddView(adapter.GetView(i, i < old.Count ? old[i] : null, this));
            }
        }
    }

    public class DatePicker : View
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1);
        private DateTime dateTime = DateTime.Today;
        private DateTime minDate = new DateTime(1900, 1, 1);
        private DateTime maxDate = new DateTime(2100, 12, 31);

        public DatePicker(Context context) : base(context)
        {
        }

        /// <summary>The picked date, kept inside MinDate and MaxDate as Android's picker keeps it.</summary>
        public DateTime DateTime
        {
            get { return dateTime; }
            set { dateTime = value < minDate ? minDate : value > maxDate ? maxDate : value; }
        }

        /// <summary>Milliseconds since 1970-01-01.</summary>
        public long MinDate
        {
            get { return (long)(minDate - Epoch).TotalMilliseconds; }
            set { minDate = Epoch.AddMilliseconds(value); DateTime = dateTime; }
        }

        public long MaxDate
        {
            get { return (long)(maxDate - Epoch).TotalMilliseconds; }
            set { maxDate = Epoch.AddMilliseconds(value); DateTime = dateTime; }
        }
    }

    public class TimePicker : View
    {
        /// <summary>
        /// Hour and minute start at 0, unlike Android's picker, which opens at the current time.
        /// </summary>
        private int hour;
        private int minute;
        private IOnTimeChangedListener listener;

        public TimePicker(Context context) : base(context)
        {
        }

        // The device shows every time as HH:mm.
        public void SetIs24HourView(Java.Lang.Boolean is24HourView)
        {
        }

        public Java.Lang.Integer CurrentHour
        {
            get { return Java.Lang.Integer.ValueOf(hour); }
            set { SetTime((int)value, minute); }
        }

        public Java.Lang.Integer CurrentMinute
        {
            get { return Java.Lang.Integer.ValueOf(minute); }
            set { SetTime(hour, (int)value); }
        }

        public void SetOnTimeChangedListener(IOnTimeChangedListener onTimeChangedListener) => listener = onTimeChangedListener;

        private void SetTime(int newHour, int newMinute)
        {
            if (newHour == hour && newMinute == minute)
            {
                return;
            }
            hour = newHour;
            minute = newMinute;
            listener?.OnTimeChanged(this, hour, minute);
        }

        public interface IOnTimeChangedListener
        {
            void OnTimeChanged(TimePicker view, int hourOfDay, int minute);
        }
    }

    public class Toast : Java.Lang.Object
    {
        private readonly string text;

        private Toast(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// The duration is ignored and nothing is shown on screen.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => App.Host.Toasts.Add(text);
    }
}
