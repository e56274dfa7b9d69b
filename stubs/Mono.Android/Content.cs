// Stand-in for Android.Content, Android.Content.PM, Android.Content.Res, Android.OS and Android.Util:
// only the members the app calls.
using System;
using System.Collections.Generic;

namespace Android.Content
{
    /// <summary>
    /// The context, intent, screen, build and bundle types the app reads, backed by plain fields
    /// and fixed values.
    /// </summary>
    public class Context : Java.Lang.Object
    {
        /// <summary>The app's files folder; the device (or a test) sets it when it launches the app.</summary>
        public Java.IO.File FilesDir => new Java.IO.File(Android.App.Host.FilesDir);

        public Res.Resources Resources { get; } = new Res.Resources();
    }

    public class Intent : Java.Lang.Object
    {
        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        /// <summary>The activity type this intent starts.</summary>
        public Type Component { get; }

        public void PutExtra(string name, string value) => extras[name] = value;
        public void PutExtra(string name, int value) => extras[name] = value;
        public void PutExtra(string name, bool value) => extras[name] = value;
        public void PutExtra(string name, double value) => extras[name] = value;

        public string GetStringExtra(string name) => extras.TryGetValue(name, out object value) ? value as string : null;
        public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out object value) && value is int i ? i : defaultValue;
        public bool GetBooleanExtra(string name, bool defaultValue) => extras.TryGetValue(name, out object value) && value is bool b ? b : defaultValue;
        public double GetDoubleExtra(string name, double defaultValue) => extras.TryGetValue(name, out object value) && value is double d ? d : defaultValue;
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Portrait = 1
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}

namespace Android.Util
{
    /// <summary>The device stand-in's screen: 1080 × 1920 pixels at density 3.</summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density => 3f;
        public int WidthPixels => 1080;
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    public enum BuildVersionCodes
    {
        M = 23,
        P = 28
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// This always reports API 28, whatever runs the app, so code that checks for M or P
            /// always takes the newer branch.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }
}
