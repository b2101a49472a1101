// Stand-in for the Android system itself (not an Android API): what the phone keeps and does around the app. It
// starts the activity on the UI thread with its intent, delivers new intents and the back key, keeps the granted
// permissions and the scheduled jobs (run when the user asks), and holds what the app showed outside its page
// (toast, notifications, a file opened, the task moved to the back). Storage lives under DataDir.
using System;
using System.Collections.Concurrent;
using System.Linq;
using Android.App;
using Android.App.Job;
using Android.Content;
using Xamarin.Essentials;
using Xamarin.Forms.StandIn;

namespace Android.StandIn
{
    public static class Os
    {
        public static string DataDir { get; set; }
        public static string Toast { get; set; }
        public static string Opened { get; set; }
        public static bool Minimised { get; set; }
        public static ConcurrentDictionary<int, string> Notifications { get; } = new ConcurrentDictionary<int, string>();
        internal static readonly ConcurrentDictionary<string, bool> Granted = new ConcurrentDictionary<string, bool>();
        internal static readonly ConcurrentDictionary<int, JobInfo> Jobs = new ConcurrentDictionary<int, JobInfo>();

        public static void Start(Activity activity, string data)
        {
            Host.Start();
            Host.Invoke(() =>
            {
                activity.Intent = Make(data);
                activity.OnCreate(null);
            });
        }

        public static void NewIntent(Activity activity, string data)
        {
            Minimised = false;
            Host.Invoke(() => activity.OnNewIntent(Make(data)));
        }

        public static void BackPressed(Activity activity)
        {
            Host.Invoke(activity.OnBackPressed);
        }

        public static void Destroy(Activity activity)
        {
            Host.Invoke(activity.OnDestroy);
            Host.Stop();
        }

        // Fires every scheduled job whose network condition is met; returns the ids of the jobs run.
        public static int[] RunJobs()
        {
            var jobs = Jobs.Values.Where(j => j.Network == NetworkType.None || Connectivity.NetworkAccess == NetworkAccess.Internet).ToArray();
            foreach (var job in jobs)
            {
                Host.Invoke(() => ((JobService)Activator.CreateInstance(job.Service.Class.Type)).OnStartJob(new JobParameters()));
            }
            return jobs.Select(j => j.Id).ToArray();
        }

        static Intent Make(string data) => new Intent(Intent.ActionView, data == null ? null : Net.Uri.Parse(data));
    }
}
