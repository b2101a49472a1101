// Stands in for the Android phone (not a real device): it starts the app as Android does, through MainActivity with
// an intent (an optional deep link), shows the screen as text and acts as its user. The console (Program.cs) and the
// tests drive it the same way: Start, then Command(line), which waits until the UI queue is quiet and returns the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Android.StandIn;
using CocktailApp.Droid;
using CocktailApp.Messages;
using CocktailApp.Model.Enums;
using CocktailApp.Services;
using Xamarin.Forms;
using Xamarin.Forms.StandIn;

namespace CocktailApp.Stubs.Device
{
    public sealed class Phone : IDisposable
    {
        static readonly TimeSpan Limit = TimeSpan.FromSeconds(10);
        MainActivity activity;

        public Phone(string dataDir)
        {
            Os.DataDir = Directory.CreateDirectory(dataDir).FullName;
            Os.Toast = Os.Opened = null;
            Os.Minimised = false;
            Os.Notifications.Clear();
        }

        public bool Ended { get; private set; }

        public void Start(string deepLink = null)
        {
            activity = new MainActivity();
            Os.Start(activity, deepLink);
            Host.WaitForIdle(Limit);
        }

        public string Screen
        {
            get
            {
                var lines = new List<string> { Host.RenderScreen() };
                if (Os.Toast != null)
                {
                    lines.Add($"(toast: {Os.Toast})");
                }
                if (Os.Opened != null)
                {
                    lines.Add($"(opened: {Os.Opened})");
                }
                lines.AddRange(Os.Notifications.OrderBy(n => n.Key).Select(n => $"(notification: {n.Value})"));
                if (Os.Minimised)
                {
                    lines.Add("(app minimised)");
                }
                return string.Join(Environment.NewLine, lines);
            }
        }

        // Runs one phone command (README, "Run"); a command the screen does not allow throws InvalidOperationException.
        public string Command(string line)
        {
            var parts = (line ?? "quit").Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            var arg = parts.Length > 1 ? parts[1].Trim() : "";
            string note = null;
            // The toast is cleared before each command, so it shows only in the screen returned by
            // the command that raised it. On Android a toast stays up for a few seconds.
            Os.Toast = Os.Opened = null;
            switch (parts.FirstOrDefault()?.ToLowerInvariant() ?? "show")
            {
                case "show":
                    break;
                case "tap":
                    Front();
                    Host.Tap(arg);
                    break;
                case "type":
                    Front();
                    var (name, text) = Split(arg);
                    Host.Type(name, text);
                    break;
                case "select":
                    Front();
                    var i = arg.LastIndexOf(' ');
                    Host.Select(arg.Substring(0, Math.Max(i, 0)).Trim(), int.Parse(arg.Substring(i + 1)));
                    break;
                case "slide":
                    Front();
                    var values = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    Host.Slide(values[0], double.Parse(values[1], CultureInfo.InvariantCulture), double.Parse(values[2], CultureInfo.InvariantCulture));
                    break;
                case "back":
                    // An alert is a dialog over the activity: it takes the key. Home screen: nothing to go back from.
                    if (Host.RenderScreen().Contains("== alert: "))
                    {
                        Host.Back();
                    }
                    else if (!Os.Minimised)
                    {
                        Os.BackPressed(activity);
                    }
                    break;
                case "answer":
                    Front();
                    Host.Answer(arg);
                    break;
                case "scan":
                    Front();
                    Host.Scan(arg);
                    break;
                case "link":
                    Os.NewIntent(activity, arg);
                    break;
                case "network" when arg == "on" || arg == "off":
                    Host.SetNetwork(arg == "on");
                    break;
                case "job":
                    var jobs = Os.RunJobs();
                    note = jobs.Length == 0 ? "(no job ran)" : $"(job {string.Join(", ", jobs)} ran)";
                    Until(() => !BackgroundTaskService.IsExecuting, TimeSpan.FromMinutes(2));
                    break;
                case "quit":
                    Dispose();
                    return "(phone off)";
                default:
                    throw new InvalidOperationException("Commands: show, tap, type, select, slide, back, answer, scan, link, network on|off, job, quit");
            }
            Host.WaitForIdle(Limit);
            return note == null ? Screen : note + Environment.NewLine + Screen;
        }

        public bool WaitFor(string text, TimeSpan limit)
        {
            return Until(() => Screen.Contains(text), limit);
        }

        static bool Until(Func<bool> condition, TimeSpan limit)
        {
            var end = DateTime.UtcNow + limit;
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
                Thread.Sleep(100);
            }
            return true;
        }

        // The app's process ends: the activity is destroyed and its subscriptions go with it.
        public void Dispose()
        {
            if (!Ended && activity != null)
            {
                MessagingCenter.Unsubscribe<BackgroundTaskMessage, BackgroundTaskActionEnum>(activity, "RUN");
                Os.Destroy(activity);
            }
            Ended = true;
        }

        // The user opens the app again (from the launcher) to act on its screen.
        static void Front()
        {
            Os.Minimised = false;
        }

        // "name text" or "\"name with spaces\" text"
        static (string, string) Split(string arg)
        {
            var quoted = arg.StartsWith("\"") ? arg.IndexOf('"', 1) : -1;
            var end = quoted > 0 ? quoted + 1 : arg.IndexOf(' ') is var s && s >= 0 ? s : arg.Length;
            return (arg.Substring(0, end).Trim('"'), arg.Substring(end).TrimStart());
        }
    }
}
