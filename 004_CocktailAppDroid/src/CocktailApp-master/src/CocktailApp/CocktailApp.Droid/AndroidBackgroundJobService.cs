using Android.App.Job;
using CocktailApp.Services;
using System.Threading;

namespace CocktailApp.Droid
{
    // The job MainActivity schedules (id 110, every 15 minutes): the background synchronisation, BackgroundTaskService.Run
    // as the background task (background: true). A sync the user asks for goes through "RUN", which MainActivity runs with
    // background: false. MainActivity turns background tasks off while it sets up; the first run of the job, which Android
    // fires once the app is up, turns them on again.
    public class AndroidBackgroundJobService : JobService
    {
        public override bool OnStartJob(JobParameters jobParams)
        {
            BackgroundTaskService.IsEnabled = true;
            BackgroundTaskService.Run(new CancellationTokenSource());
            return false;
        }
    }
}
