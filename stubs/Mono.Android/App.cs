// Stand-in for Android.App: activities, the activity group that hosts a tab's activity, dialog
// fragments and their managers. The lifecycle runs as Android runs it, through Host.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    /// <summary>
    /// Activities, child activities of an activity group and dialog fragments run their callbacks
    /// in-process and in order, with no real window behind them.
    /// </summary>
    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    public enum DialogFragmentStyle
    {
        Normal = 0
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    public static class Application
    {
        public static Context Context { get; } = new Context();
    }

    public class ActivityOptions : Java.Lang.Object
    {
        // The device shows no animations: the options carry nothing.
        public static ActivityOptions MakeCustomAnimation(Context context, int enterResId, int exitResId) => new ActivityOptions();

        public Bundle ToBundle() => new Bundle();
    }

    public class Activity : Context
    {
        private Window window;
        private FragmentManager fragmentManager;

        internal bool IsResumed;
        internal Activity ResultTo;
        internal int RequestCode;
        internal Result ResultCode = Result.Canceled;

        public Intent Intent { get; set; }
        public Activity Parent { get; internal set; }
        public Window Window => window ??= new Window(this);
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public FragmentManager FragmentManager => fragmentManager ??= new FragmentManager(this);

        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected internal virtual void OnResume()
        {
        }

        protected internal virtual void OnPause()
        {
        }

        protected internal virtual void OnDestroy()
        {
        }

        protected internal virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnBackPressed() => Finish();

        public void SetContentView(int layoutResID)
        {
            Window.DecorView.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Window.DecorView, true);
        }

        public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);

        public void StartActivity(Intent intent, Bundle options) => Host.Start(intent, null, -1);

        public void StartActivityForResult(Intent intent, int requestCode, Bundle options) => Host.Start(intent, this, requestCode);

        public void SetResult(Result resultCode) => ResultCode = resultCode;

        public void Finish() => Host.Finish(this);

        /// <summary>
        /// This always queues the action on the main looper, unlike Android, which runs it at once
        /// when called from the UI thread.
        /// </summary>
        public void RunOnUiThread(Action action) => Looper.MainLooper.Post(_ => action(), null);

        internal void PerformResume()
        {
            if (!IsResumed)
            {
                IsResumed = true;
                OnResume();
            }
        }

        internal void PerformPause()
        {
            if (IsResumed)
            {
                IsResumed = false;
                OnPause();
            }
        }
    }

    /// <summary>An activity that runs other activities inside it, as a tab host does.</summary>
    public class ActivityGroup : Activity
    {
        public ActivityGroup()
        {
            LocalActivityManager = new LocalActivityManager(this);
        }

        public LocalActivityManager LocalActivityManager { get; }

        protected internal override void OnResume()
        {
            base.OnResume();
            LocalActivityManager.CurrentActivity?.PerformResume();
        }

        protected internal override void OnPause()
        {
            base.OnPause();
            LocalActivityManager.CurrentActivity?.PerformPause();
        }

        protected internal override void OnDestroy()
        {
            base.OnDestroy();
            LocalActivityManager.CurrentActivity?.OnDestroy();
        }
    }

    public class LocalActivityManager : Java.Lang.Object
    {
        private readonly Activity parent;

        internal LocalActivityManager(Activity parent)
        {
            this.parent = parent;
        }

        public Activity CurrentActivity { get; private set; }

        /// <summary>
        /// The id is ignored and every call creates a new activity with a null saved state, unlike
        /// Android's manager, which keys activities by id and can reuse the running one.
        /// </summary>
        public Window StartActivity(string id, Intent intent)
        {
            var child = (Activity)Activator.CreateInstance(intent.Component);
            child.Intent = intent;
            child.Parent = parent;
            CurrentActivity = child;
            child.OnCreate(null);
            if (parent.IsResumed)
            {
                child.PerformResume();
            }
            return child.Window;
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal FragmentManager(Activity activity)
        {
            Activity = activity;
        }

        internal Activity Activity { get; }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        internal FragmentTransaction(FragmentManager manager)
        {
            Manager = manager;
        }

        internal FragmentManager Manager { get; }
    }

    public class Dialog : Java.Lang.Object
    {
        internal Dialog(Context context)
        {
            Window = new Window(context);
        }

        public Window Window { get; }

        // The device has no touch outside a dialog: this changes nothing there.
        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }
    }

    public class DialogFragment : Java.Lang.Object
    {
        public Dialog Dialog { get; private set; }
        public bool Cancelable { get; set; } = true;
        public Activity Activity { get; private set; }

        // Themes are not drawn on the device.
        public void SetStyle(DialogFragmentStyle style, int theme)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        /// <summary>
        /// The creation callbacks run and the dialog is registered before this returns, unlike
        /// Android, where Show commits the transaction and the callbacks follow later; Cancelable
        /// is never read here.
        /// </summary>
        public void Show(FragmentTransaction transaction, string tag)
        {
            Activity = transaction.Manager.Activity;
            OnCreate(null);
            Dialog = new Dialog(Activity);
            View view = OnCreateView(Activity.LayoutInflater, null, null);
            if (view != null)
            {
                Dialog.Window.DecorView.AddView(view);
            }
            OnActivityCreated(null);
            OnStart();
            Host.Dialogs.Add(this);
        }

        public void Dismiss() => Host.Dialogs.Remove(this);
    }
}
