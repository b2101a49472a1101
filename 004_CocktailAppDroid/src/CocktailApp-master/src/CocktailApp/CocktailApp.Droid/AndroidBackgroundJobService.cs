using Android.App.Job;
using CocktailApp.Messages;
using CocktailApp.Model.Enums;
using CocktailApp.Services;
using Xamarin.Forms;

namespace CocktailApp.Droid
{
    // The job MainActivity schedules (id 110, every 15 minutes): a scheduled synchronisation, through the "RUN"
    // message that MainActivity handles. MainActivity turns background tasks off while it sets up; the first run
    // of the job, which Android fires once the app is up, turns them on again.
    public class AndroidBackgroundJobService : JobService
    {
        public override bool OnStartJob(JobParameters jobParams)
        {
            BackgroundTaskService.IsEnabled = true;
            MessagingCenter.Send(new BackgroundTaskMessage(), "RUN", BackgroundTaskActionEnum.None);
            return false;
        }
    }
}
