/*
 * Holds one process-wide SimpleInjector container, created when the class is first used.
 */
using SimpleInjector;

namespace CocktailApp.Commons
{
    public static class DependencyEnvironment
    {
        public static Container Container { get; } = new Container();
    }
}
