/*
 * Android launcher activity that starts the shared Forms app: it sets up the UI and plugin
 * libraries, registers platform services, schedules a periodic background job, and subscribes to
 * "RUN" messages that run the background task service on a worker thread. It then asks for storage
 * permissions and passes any launching URI to App. Because the activity is single-top, a later
 * link arrives through OnNewIntent and is sent on as a "uriAction" navigation message instead of
 * reloading the app. Back presses go to the popup library first.
 */
using Android.App;
using Android.App.Job;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Java.Lang;
using Rg.Plugins.Popup;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using ZXing.Net.Mobile.Android;
using ZXing.Net.Mobile.Forms.Android;
using CocktailApp.Droid.Services;
using CocktailApp.Messages;
using CocktailApp.Model.Enums;
using CocktailApp.Services;
using System;
using System.Threading;
using System.Threading.Tasks;
using FFImageLoading.Forms.Platform;
using FFImageLoading.Svg.Forms;
using Xamarin.RangeSlider.Forms;

namespace CocktailApp.Droid
{
    [Activity(Label = "CocktailApp",
        Icon = "@drawable/icon",
        Theme = "@style/MyTheme.Splash",
        MainLauncher = true,
        Name = "fr.oblelio.cocktailapp.Droid.MainActivity",
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize,
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTop)]
    [IntentFilter(new[] { Android.Content.Intent.ActionView },
        DataScheme = "cocktailapp",
        Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable },
        AutoVerify = true)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        // Set in OnCreate and returned by GetActivity, so code outside a page can reach the
        // current Activity.
        private static Activity _activity;
        protected override void OnCreate(Bundle bundle)
        {
            // These layouts must be assigned before base.OnCreate so FormsAppCompatActivity uses
            // them when it builds its tab bar and toolbar.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(bundle);
            _activity = this;

            Popup.Init(this, bundle);
            global::Xamarin.Forms.Forms.Init(this, bundle);
            global::ZXing.Net.Mobile.Forms.Android.Platform.Init();
            // Runs after Forms.Init and before LoadApplication constructs App.
            CocktailApp.Droid.Services.DependencyInjection.Set();

            CachedImageRenderer.Init(false);
			// Both results are unused; these lines only reference the SVG image and range slider
			// types.
			var ignore1 = typeof(SvgCachedImage);
			var ignore=typeof(RangeSliderRenderer);

            Sharpnado.Presentation.Forms.Droid.SharpnadoInitializer.Initialize(false);

            Xamarin.Essentials.Platform.Init(this, bundle);
            Xamarin.Essentials.VersionTracking.Track();

            #region Background Task Service

            BackgroundTaskService.IsEnabled = false;

            JobScheduler jobScheduler = (JobScheduler)GetSystemService(Context.JobSchedulerService);
            ComponentName jobName = new ComponentName(this, Class.FromType(typeof(AndroidBackgroundJobService)));

            // Job 110 runs every 15 minutes (1000 * 60 * 15 = 900000 ms), on any network type, and
            // is kept across reboots; scheduling the same id again on each OnCreate replaces the
            // earlier job rather than adding a second one.
            JobInfo.Builder t = new JobInfo.Builder(110, jobName).SetPeriodic(1000 * 60 * 15).SetRequiredNetworkType(NetworkType.Any).SetPersisted(true);
            JobInfo jobInfo = t.Build();

            int jobId = jobScheduler.Schedule(t.Build());

            // Each message carries the action enum for one run; a new token source is made per
            // message and shared by Task.Run and BackgroundTaskService.Run.
            MessagingCenter.Subscribe<BackgroundTaskMessage, BackgroundTaskActionEnum>(this, "RUN", (sender, arg) =>
            {
                CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

                try
                {
                    // The task is not awaited, so the outer catch blocks only see errors raised
                    // while queuing the work; errors from the run itself are handled inside the
                    // lambda.
                    Task.Run(() =>
                    {
                        try
                        {
                            // Wait holds this pool thread until the run finishes, so each message
                            // uses one worker thread for its whole duration.
                            BackgroundTaskService.Run(_cancellationTokenSource, arg, false).Wait();
                        }
                        catch (TaskCanceledException e)
                        {
                            BackgroundTaskService.IsExecuting = false;
                            System.Console.WriteLine("BACKGROUND SYNCHRO : " + e.Message);
                        }
                        catch (OperationCanceledException e)
                        {
                            BackgroundTaskService.IsExecuting = false;
                            System.Console.WriteLine("BACKGROUND SYNCHRO : " + e.Message);
                        }
                        catch (System.Exception e)
                        {
                            BackgroundTaskService.IsExecuting = false;
                            System.Console.WriteLine("BACKGROUND SYNCHRO : " + e.Message);
                            // There is no way to display in an alert box since we can't describe which type of error it is.
                        }
                        finally
                        {
                            // After a cancelled run, the executing flag is cleared even when no
                            // exception was thrown.
                            if (_cancellationTokenSource.IsCancellationRequested)
                            {
                                BackgroundTaskService.IsExecuting = false;
                            }
                        }
                    }, _cancellationTokenSource.Token);
                }
                catch (TaskCanceledException e)
                {
                    BackgroundTaskService.IsExecuting = false;
                    System.Console.WriteLine("BACKGROUND SYNCHO : " + e.Message);
                }
                catch (OperationCanceledException e)
                {
                    BackgroundTaskService.IsExecuting = false;
                    System.Console.WriteLine("BACKGROUND SYNCHO : " + e.Message);
                }
                catch (System.Exception e)
                {
                    BackgroundTaskService.IsExecuting = false;
                    System.Console.WriteLine("BACKGROUND SYNCHO : " + e.Message);
                }
            });
            #endregion
            // Each permission is requested on its own with request code 0; the answer comes back
            // through OnRequestPermissionsResult.
            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) != Permission.Granted)
            {
                ActivityCompat.RequestPermissions(this, new string[]{
                    Android.Manifest.Permission.WriteExternalStorage
                    }, 0);
            }
            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) != Permission.Granted)
            {
                ActivityCompat.RequestPermissions(this, new string[]{
                    Android.Manifest.Permission.ReadExternalStorage
                    }, 0);
            }
			// When the app is opened from a cocktailapp: link this is that URI; for a normal
			// launch Data is null and App receives null.
			var data = Intent.Data?.ToString();
            this.LoadApplication(new App(data));
        }

        protected override void OnNewIntent(Intent intent)
		{
			base.OnNewIntent(intent);
			// Intent is replaced so later reads of Intent.Data see the new link rather than the
			// one that first started the activity.
			Intent = intent;
            var data = Intent.Data?.ToString();

			// The running App is told about the link through this message instead of being
			// rebuilt.
			MessagingCenter.Send(new NavigationMessage(), "uriAction", data);

		}

		public static Activity GetActivity()
        {
            return _activity;
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // The same result is passed to both handlers, so a request made through either library
            // can complete.
            PermissionsHandler.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnDestroy()
        {
            // Always call the superclass  
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            // The default back action is passed as a callback; when SendBackPressed returns true,
            // the top popup is popped instead.
            if (Rg.Plugins.Popup.Popup.SendBackPressed(() => { base.OnBackPressed(); }))
            {
                Xamarin.Forms.Application.Current.MainPage.Navigation.PopPopupAsync();
            }
        }
    }
}
