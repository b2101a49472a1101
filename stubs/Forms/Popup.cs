// Stand-in for Rg.Plugins.Popup, not the real library: an app-wide popup stack shown above the current page.
// Pushes and pops happen on the UI thread; the host renders the top popup and answers it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.StandIn;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
    }
}

namespace Rg.Plugins.Popup.Services
{
    public sealed class PopupNavigation
    {
        readonly List<PopupPage> stack = new List<PopupPage>();

        public static PopupNavigation Instance { get; } = new PopupNavigation();

        public IReadOnlyList<PopupPage> PopupStack => Host.Invoke(() => stack.ToList());

        /// <summary>
        /// The animate argument is ignored here, as it is by PopAsync, so the stub only changes the
        /// stack, while the real library animates the popup in and out when animate is true.
        /// </summary>
        public Task PushAsync(PopupPage page, bool animate = true)
        {
            return Run(() =>
            {
                page.Parent = Application.Current;
                stack.Add(page);
            });
        }

        public Task PopAsync(bool animate = true)
        {
            return Run(() =>
            {
                if (stack.Count == 0)
                {
                    throw new IndexOutOfRangeException("No Page in PopupStack");
                }
                Remove(stack[stack.Count - 1]);
            });
        }

        internal PopupPage Top => stack.LastOrDefault();

        internal void Remove(PopupPage page)
        {
            stack.Remove(page);
            page.Parent = null;
        }

        static Task Run(Action action)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            void Act()
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            }
            if (Ui.IsUiThread)
            {
                Act();
            }
            else
            {
                Ui.Post(Act);
            }
            return done.Task;
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtensions
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true)
        {
            return PopupNavigation.Instance.PushAsync(page, animate);
        }

        public static Task PopPopupAsync(this INavigation sender, bool animate = true)
        {
            return PopupNavigation.Instance.PopAsync(animate);
        }
    }
}
