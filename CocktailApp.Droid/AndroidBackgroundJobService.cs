using Android.App.Job;
using CocktailApp.Services;
using System.Threading;

namespace CocktailApp.Droid
{
    // The job MainActivity schedules (id 110, every 15 minutes): the background synchronisation, BackgroundTaskService.Run
    // as the background task (background: true). A sync the user asks for goes through "RUN", which MainActivity runs with
    // background: false. Background tasks are off while MainActivity sets up, on once a profile is opened (ProfilViewModel).
    public class AndroidBackgroundJobService : JobService
    {
        public override bool OnStartJob(JobParameters jobParams)
        {
            BackgroundTaskService.Run(new CancellationTokenSource());
            // Returning false tells the job scheduler no work is left, so it does not wait for the
            // task Run starts before the job ends.
            return false;
        }
    }
}
