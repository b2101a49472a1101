/*
 * Empty marker classes; each message is told apart only by its type.
 */
namespace CocktailApp.Messages
{
    public class NavigationMessage { }

    public class PanierMessage { }

    public class BackgroundTaskMessage { }

    public class SynchronisationMessage { }

    public class ChoixArticleDonneMessage { }
}
