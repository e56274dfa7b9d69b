// The device stand-in's screen and touches: prints what the app shows and carries out the touch
// commands (tap ID, tap N ID, item N, hold N, type ID [TEXT], back) through the Android stand-in.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Device
{
    public static class Screen
    {
        /// <summary>The screen: the activity shown, its views, the open dialogs, then new toasts.</summary>
        public static string Render()
        {
            var text = new StringBuilder();
            Activity activity = Host.Visible;
            if (activity == null)
            {
                return "(the app has ended)\n";
            }
            text.AppendLine($"== {activity.GetType().Name} ==");
            Write(activity.Window.DecorView, "", text);
            foreach (DialogFragment dialog in Host.OpenDialogs)
            {
                text.AppendLine($"-- {dialog.GetType().Name} --");
                Write(dialog.Dialog.Window.DecorView, "", text);
            }
            foreach (string toast in Host.Toasts)
            {
                text.AppendLine($"(toast) {toast}");
            }
            Host.Toasts.Clear();
            return text.ToString();
        }

        /// <summary>Carries out one touch command; null when done, else why it was not.</summary>
        public static string Do(string command)
        {
            string[] words = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            string error = null;
            bool isRow = words.Length == 3 && int.TryParse(words[1], out _);
            Host.Run(() => error = words[0] switch
            {
                "tap" when words.Length == 2 => Click(Find(words[1])),
                "tap" when isRow => Click(Row(words[1])?.FindViewById<View>(Host.ResourceId("Id", words[2]))),
                "item" when Row(words.ElementAtOrDefault(1)) != null => List().PerformItemClick(int.Parse(words[1])) ? null : "nothing happens",
                "hold" when Row(words.ElementAtOrDefault(1)) != null => List().PerformItemLongClick(int.Parse(words[1])) ? null : "nothing happens",
                "item" or "hold" => "no such row in the list on screen",
                "type" when words.Length >= 2 => Type(Find(words[1]), words.ElementAtOrDefault(2) ?? ""),
                "back" when words.Length == 1 => Back(),
                _ => "commands: tap ID | tap N ID | item N | hold N | type ID [TEXT] | back"
            });
            return error;
        }

        private static void Write(View view, string indent, StringBuilder text)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return;
            }
            string id = Host.ResourceName("Id", view.Id) is string name ? name + ": " : "";
            string line = view switch
            {
                Button button when button.Text.Length > 0 => $"[{id}{button.Text}]",
                EditText editText => $"{id}{editText.Text}",
                TextView textView when textView.Text.Length > 0 => $"{id}{textView.Text}",
                DatePicker datePicker => $"{id}{datePicker.DateTime:yyyy-MM-dd}",
                TimePicker timePicker => $"{id}{(int)timePicker.CurrentHour:00}:{(int)timePicker.CurrentMinute:00}",
                ImageView imageView when imageView.Drawable != null => $"{id}(image {imageView.Drawable})",
                _ => null
            };
            if (line != null)
            {
                text.AppendLine(indent + line);
            }
            if (view is ViewGroup group)
            {
                for (int i = 0; i < group.ChildCount; i++)
                {
                    if (view is ListView)
                    {
                        text.AppendLine($"{indent}#{i}");
                    }
                    Write(group.GetChildAt(i), view is ListView ? indent + "  " : indent, text);
                }
            }
        }

        /// <summary>The view with that id name, visible, in the top dialog when one is open.</summary>
        private static View Find(string idName)
        {
            DialogFragment dialog = Host.OpenDialogs.LastOrDefault();
            ViewGroup root = dialog?.Dialog.Window.DecorView ?? Host.Visible.Window.DecorView;
            int id = Host.ResourceId("Id", idName);
            View view = id == 0 ? null : root.FindViewById<View>(id);
            return IsShown(view) ? view : null;
        }

        private static bool IsShown(View view) =>
            view != null && view.Visibility == ViewStates.Visible && (view.Parent == null || IsShown(view.Parent));

        private static ListView List()
        {
            if (Host.OpenDialogs.Any())
            {
                return null;
            }
            return Find(Host.Visible?.Window.DecorView);
        }

        private static ListView Find(ViewGroup group)
        {
            for (int i = 0; group != null && i < group.ChildCount; i++)
            {
                View child = group.GetChildAt(i);
                if (child.Visibility != ViewStates.Visible)
                {
                    continue;
                }
                ListView list = child as ListView ?? Find(child as ViewGroup);
                if (list != null)
                {
                    return list;
                }
            }
            return null;
        }

        private static View Row(string number) =>
            int.TryParse(number, out int n) ? List()?.GetChildAt(n) : null;

        private static string Click(View view) =>
            view == null ? "no such view on screen" : view.PerformClick() ? null : "nothing happens";

        private static string Type(View view, string text)
        {
            switch (view)
            {
                case EditText editText:
                    editText.Text = text;
                    return null;
                case DatePicker datePicker when DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date):
                    datePicker.DateTime = date;
                    return null;
                case TimePicker timePicker when DateTime.TryParseExact(text, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime time):
                    timePicker.CurrentHour = Java.Lang.Integer.ValueOf(time.Hour);
                    timePicker.CurrentMinute = Java.Lang.Integer.ValueOf(time.Minute);
                    return null;
                case null:
                    return "no such view on screen";
                default:
                    return "that view takes no text here (a DatePicker takes yyyy-MM-dd, a TimePicker HH:mm)";
            }
        }

        private static string Back()
        {
            Host.Back();
            return null;
        }
    }
}
