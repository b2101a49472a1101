/*
 * Names the background synchronisation actions, using power-of-two values above None.
 */
namespace CocktailApp.Model.Enums
{
    public enum BackgroundTaskActionEnum
    {
        None = 0,
        RunSynchroLongue = 1,
        RunSynchroCourte = 2,
        RunSynchroImage = 4
    }
}
