// Stand-in for the Android API (Mono.Android), not the real one: the types and members that MainActivity and the
// Droid services call. What the phone does with them (permissions, jobs, toasts, notifications, storage, the task
// moved to the back) is kept by Android.StandIn.Os.
using System;
using System.IO;
using Android.App.Job;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.StandIn;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public string Name { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
        }

        public string DataScheme { get; set; }
        public string[] Categories { get; set; }
        public bool AutoVerify { get; set; }
    }

    // The app's own context, there without an activity.
    public sealed class Application : Context
    {
        public static Context Context { get; } = new Application();
    }

    public class Activity : Context
    {
        public Intent Intent { get; set; }

        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected internal virtual void OnNewIntent(Intent intent)
        {
        }

        protected internal virtual void OnDestroy()
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        // At the root, back leaves the app in the background (as Android 12+ does for a launcher activity).
        public virtual void OnBackPressed()
        {
            MoveTaskToBack(true);
        }

        public bool MoveTaskToBack(bool nonRoot)
        {
            Os.Minimised = true;
            return true;
        }

        // As Android 7+ does, no file:// link leaves the app (FileUriExposedException): another app gets content:// ones.
        public void StartActivity(Intent intent)
        {
            if (intent.Data?.ToString().StartsWith("file://") == true)
            {
                throw new InvalidOperationException("android.os.FileUriExposedException: " + intent.Data + " exposed beyond app through Intent.getData()");
            }
            Os.Opened = intent.Data?.ToString();
        }
    }

    public enum NotificationDefaults { Sound = 1, Vibrate = 2 }

    public class Notification
    {
        internal string Title, Text;
        internal NotificationDefaults Defaults;
        internal bool Ongoing;

        public class Builder
        {
            readonly Notification n = new Notification();

            public Builder(Context context)
            {
            }

            public Builder SetSmallIcon(int icon) => this;
            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            public Builder SetDefaults(NotificationDefaults defaults) { n.Defaults = defaults; return this; }
            public Builder SetOngoing(bool ongoing) { n.Ongoing = ongoing; return this; }
            public Notification Build() => n;
        }
    }

    public class NotificationManager
    {
        public void Notify(int id, Notification notification)
        {
            var n = notification;
            Os.Notifications[id] = $"{n.Title}: {n.Text}" + (n.Defaults.HasFlag(NotificationDefaults.Sound) ? " (sound)" : "")
                + (n.Defaults.HasFlag(NotificationDefaults.Vibrate) ? " (vibrate)" : "") + (n.Ongoing ? " (ongoing)" : "");
        }

        public void Cancel(int id)
        {
            Os.Notifications.TryRemove(id, out _);
        }
    }
}

namespace Android.App.Job
{
    public enum NetworkType { None, Any }

    public class JobScheduler
    {
        public int Schedule(JobInfo job)
        {
            Os.Jobs[job.Id] = job;
            // This always returns 1, the success result, and the job is only stored; Android's
            // JobScheduler returns 0 when it refuses a job.
            return 1;
        }
    }

    public class JobInfo
    {
        internal int Id;
        internal ComponentName Service;
        internal NetworkType Network;

        public class Builder
        {
            readonly JobInfo job = new JobInfo();

            public Builder(int jobId, ComponentName jobService)
            {
                job.Id = jobId;
                job.Service = jobService;
            }

            /// <summary>
            /// The interval and persistence are ignored here, unlike Android, which keeps them in
            /// the JobInfo and runs the job periodically on its own.
            /// </summary>
            public Builder SetPeriodic(long intervalMillis) => this;
            public Builder SetPersisted(bool persisted) => this;
            public Builder SetRequiredNetworkType(NetworkType networkType) { job.Network = networkType; return this; }
            public JobInfo Build() => job;
        }
    }

    public sealed class JobParameters
    {
        internal JobParameters()
        {
        }
    }

    public abstract class JobService : Context
    {
        public abstract bool OnStartJob(JobParameters jobParams);
    }
}

namespace Android.Content
{
    public abstract class Context
    {
        public const string JobSchedulerService = "jobscheduler";
        public const string NotificationService = "notification";

        public object GetSystemService(string name) => name switch
        {
            JobSchedulerService => new JobScheduler(),
            NotificationService => new Android.App.NotificationManager(),
            _ => null
        };

        public Java.IO.File FilesDir => Dir("files");

        public Java.IO.File GetExternalFilesDir(string type) => Dir(Path.Combine("external", type ?? ""));

        static Java.IO.File Dir(string name) => new Java.IO.File(Directory.CreateDirectory(Path.Combine(Os.DataDir, name)).FullName);
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

        /// <summary>
        /// The action is not kept here, unlike Android's Intent, which stores it.
        /// </summary>
        public Intent(string action, Android.Net.Uri uri)
        {
            Data = uri;
        }

        public Android.Net.Uri Data { get; }

        /// <summary>
        /// The flags are dropped, unlike Android, which adds them to the intent, so
        /// GrantReadUriPermission changes nothing in this stub.
        /// </summary>
        public Intent AddFlags(ActivityFlags flags) => this;
    }

    [Flags]
    public enum ActivityFlags { GrantReadUriPermission = 1 }

    public class ComponentName
    {
        public ComponentName(Context context, Java.Lang.Class cls)
        {
            Class = cls;
        }

        internal Java.Lang.Class Class { get; }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 128, ScreenSize = 1024 }

    public enum ScreenOrientation { Portrait = 1 }

    public enum LaunchMode { SingleTop = 1 }

    public enum Permission { Denied = -1, Granted = 0 }
}

namespace Android.OS
{
    public sealed class Bundle
    {
    }

    public static class Build
    {
        public const string Manufacturer = "CocktailApp stand-in", Model = "Phone";

        public static class VERSION
        {
            /// <summary>
            /// This is a fixed release; on a phone it is the device's own Android version.
            /// </summary>
            public const string Release = "12";
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.Net
{
    public sealed class Uri
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => text;
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission)
        {
            return Os.Granted.ContainsKey(permission) ? Permission.Granted : Permission.Denied;
        }
    }

    // The link under which another app reads a file of this one (the provider declared in the app's manifest).
    public class FileProvider
    {
        /// <summary>
        /// Here the link is the authority followed by the file's full path, with no check.
        /// Android's FileProvider instead maps the file to a path name declared in its XML and
        /// throws IllegalArgumentException for a file outside those roots.
        /// </summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => Android.Net.Uri.Parse("content://" + authority + file.AbsolutePath);
    }
}

namespace Android.Support.V4.App
{
    using Android.App;

    public static class ActivityCompat
    {
        // The phone's user grants every permission asked; the answer comes back later on the UI thread.
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            foreach (var p in permissions)
            {
                Os.Granted[p] = true;
            }
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                activity.OnRequestPermissionsResult(requestCode, permissions, Array.ConvertAll(permissions, _ => Permission.Granted)));
        }
    }
}

namespace Android.Widget
{
    public enum ToastLength { Short }

    public sealed class Toast
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show()
        {
            Os.Toast = text;
        }
    }
}

namespace Java.Lang
{
    public sealed class Class
    {
        internal Type Type;

        public static Class FromType(Type type) => new Class { Type = type };
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path)
        {
            AbsolutePath = path;
        }

        public string AbsolutePath { get; }
    }
}
