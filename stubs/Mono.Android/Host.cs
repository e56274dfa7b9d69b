// The host's part of the Android stand-in (what Android itself does for an app, not an API the app
// calls): the activity stack, open dialogs and toasts, the app's resources, and the main looper.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.Content;

namespace Android.App
{
    public static class Host
    {
        private static readonly List<Activity> stack = new List<Activity>();
        private static Assembly app;

        public static string FilesDir { get; set; }
        public static List<DialogFragment> Dialogs { get; } = new List<DialogFragment>();
        public static List<string> Toasts { get; } = new List<string>();

        public static bool IsRunning => stack.Count > 0;

        /// <summary>The activity whose views are on screen: the top one, or the activity it hosts.</summary>
        public static Activity Visible
        {
            get
            {
                Activity top = stack.LastOrDefault();
                return (top as ActivityGroup)?.LocalActivityManager.CurrentActivity ?? top;
            }
        }

        /// <summary>The dialogs open over the screen, the top one last.</summary>
        public static IEnumerable<DialogFragment> OpenDialogs =>
            Dialogs.Where(d => d.Activity == stack.LastOrDefault() || d.Activity.Parent == stack.LastOrDefault());

        /// <summary>Closes whatever runs, then starts the activity that <paramref name="appAssembly"/>
        /// marks MainLauncher, with FilesDir as its files folder.</summary>
        public static void Launch(Assembly appAssembly)
        {
            Run(() =>
            {
                while (stack.Count > 0)
                {
                    Finish(stack[^1]);
                }
            });
            Dialogs.Clear();
            Toasts.Clear();
            app = appAssembly;
            Directory.CreateDirectory(FilesDir);
            Type launcher = app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Run(() => Start(new Intent(Application.Context, launcher), null, -1));
        }

        /// <summary>Runs <paramref name="action"/> on the UI thread, then pumps it until idle.</summary>
        public static bool Run(Action action) => OS.Looper.MainLooper.RunUntilIdle(action);

        /// <summary>The back key: it cancels the top dialog, if it can be cancelled, else goes to the
        /// activity on screen.</summary>
        public static void Back()
        {
            DialogFragment dialog = OpenDialogs.LastOrDefault();
            if (dialog == null)
            {
                Visible?.OnBackPressed();
            }
            else if (dialog.Cancelable)
            {
                dialog.Dismiss();
            }
        }

        internal static void Start(Intent intent, Activity resultTo, int requestCode)
        {
            stack.LastOrDefault()?.PerformPause();
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activity.ResultTo = requestCode >= 0 ? resultTo : null;
            activity.RequestCode = requestCode;
            stack.Add(activity);
            activity.OnCreate(null);
            if (stack.LastOrDefault() == activity)
            {
                activity.PerformResume();
            }
        }

        internal static void Finish(Activity activity)
        {
            if (!stack.Remove(activity))
            {
                return;
            }
            activity.PerformPause();
            activity.OnDestroy();
            Dialogs.RemoveAll(d => d.Activity == activity || d.Activity.Parent == activity);
            activity.ResultTo?.OnActivityResult(activity.RequestCode, activity.ResultCode, null);
            stack.LastOrDefault()?.PerformResume();
        }

        internal static XDocument LayoutXml(int id)
        {
            string name = ResourceName("Layout", id);
            string resource = app.GetManifestResourceNames().Single(n => n.EndsWith(".Resources.layout." + name + ".xml"));
            using Stream stream = app.GetManifestResourceStream(resource);
            return XDocument.Load(stream);
        }

        /// <summary>The app's resource id of that kind and name; 0 when there is none.</summary>
        public static int ResourceId(string kind, string name) =>
            (int?)ResourceKind(kind).GetField(name)?.GetRawConstantValue() ?? 0;

        public static string ResourceName(string kind, int id) =>
            ResourceKind(kind).GetFields().FirstOrDefault(f => (int)f.GetRawConstantValue() == id)?.Name;

        private static Type ResourceKind(string kind) =>
            app.GetTypes().Single(t => t.Name == kind && t.DeclaringType?.Name == "Resource");
    }
}

namespace Android.OS
{
    /// <summary>The UI thread's message queue, as a SynchronizationContext: posts run in order on
    /// the thread that pumps it, and async void methods started on it are counted until they end.</summary>
    public sealed class Looper : SynchronizationContext
    {
        private readonly Queue<(SendOrPostCallback, object)> queue = new Queue<(SendOrPostCallback, object)>();
        private int running;

        public static Looper MainLooper { get; } = new Looper();

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (queue)
            {
                queue.Enqueue((d, state));
                Monitor.PulseAll(queue);
            }
        }

        public override void OperationStarted()
        {
            lock (queue)
            {
                running++;
            }
        }

        public override void OperationCompleted()
        {
            lock (queue)
            {
                running--;
                Monitor.PulseAll(queue);
            }
        }

        /// <summary>Runs <paramref name="action"/> on this thread as the UI thread, then everything
        /// posted, until nothing is queued and no async void method is still running. False when
        /// that takes longer than a minute.</summary>
        public bool RunUntilIdle(Action action)
        {
            SynchronizationContext previous = Current;
            SetSynchronizationContext(this);
            try
            {
                action();
                DateTime deadline = DateTime.UtcNow.AddMinutes(1);
                while (true)
                {
                    (SendOrPostCallback callback, object state) next;
                    lock (queue)
                    {
                        if (queue.Count == 0)
                        {
                            if (running <= 0)
                            {
                                return true;
                            }
                            TimeSpan left = deadline - DateTime.UtcNow;
                            if (left <= TimeSpan.Zero)
                            {
                                return false;
                            }
                            Monitor.Wait(queue, left);
                            continue;
                        }
                        next = queue.Dequeue();
                    }
                    next.callback(next.state);
                }
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }
    }
}
