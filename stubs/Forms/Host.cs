// Stand-in device-side API for the Xamarin.Forms stand-in (not part of any real library). The program that plays
// the phone (stubs/Device, stubs/Android) uses only this class: it runs the UI thread, loads the Application,
// renders the screen as text and acts as the user (tap, type, select, back, answer, scan, network).
// Every call runs its effect on the UI thread.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Services;
using Sharpnado.Presentation.Forms.Effects;
using Xamarin.Essentials;
using ZXing;
using ZXing.Net.Mobile.Forms;

namespace Xamarin.Forms.StandIn
{
    public static class Host
    {
        sealed class Node
        {
            internal Element Element;
            internal Node Up;
            internal Row Row;
            internal IItemsHost List;
        }

        public static void Start()
        {
            Ui.Start();
        }

        public static void Stop()
        {
            Ui.Stop();
        }

        public static void Invoke(Action action)
        {
            Ui.Invoke(action);
        }

        public static T Invoke<T>(Func<T> func)
        {
            var result = default(T);
            Ui.Invoke(() => result = func());
            return result;
        }

        public static bool WaitForIdle(TimeSpan timeout)
        {
            return Ui.WaitIdle(timeout);
        }

        public static void LoadApplication(Application app)
        {
            Invoke(() =>
            {
                Application.Current = app;
                app.SendStart();
            });
        }

        public static string RenderScreen()
        {
            return Invoke(() =>
            {
                var lines = new List<string>();
                var page = Application.Current?.MainPage;
                if (page == null)
                {
                    lines.Add("(no page)");
                }
                else
                {
                    Render(page, "", lines);
                }
                var popup = PopupNavigation.Instance.Top;
                if (popup != null)
                {
                    lines.Add("== popup ==");
                    Render(popup, "  ", lines);
                }
                var alert = Dialogs.Top;
                if (alert != null)
                {
                    lines.Add($"== alert: {alert.Title} ==");
                    lines.Add("  " + alert.Message);
                    lines.Add("  " + string.Join(" ", new[] { alert.Accept, alert.Cancel }.Where(b => b != null).Select(b => $"[{b}]")));
                }
                return string.Join(Environment.NewLine, lines);
            });
        }

        public static void Tap(string textOrName)
        {
            Invoke(() => TapIn(Screen(), textOrName));
        }

        public static void Type(string nameOrPlaceholder, string text)
        {
            Invoke(() =>
            {
                var entry = Walk(Screen(), null).Select(n => n.Element).OfType<Entry>().FirstOrDefault(e => Same(e.StyleId, nameOrPlaceholder) || Same(e.Placeholder, nameOrPlaceholder))
                    ?? throw new InvalidOperationException($"No entry '{nameOrPlaceholder}' on the screen");
                // A disabled or read-only entry throws here. On a device, typing into it just
                // changes nothing.
                if (!entry.IsEnabled || entry.IsReadOnly)
                {
                    throw new InvalidOperationException($"Entry '{nameOrPlaceholder}' is read-only");
                }
                entry.Text = text;
                // Completed is raised after every type command, as if the user also pressed the
                // keyboard's done key. On a device, typing alone does not raise it.
                entry.SendCompleted();
            });
        }

        public static void Slide(string name, double lower, double upper)
        {
            Invoke(() =>
            {
                var slider = Walk(Screen(), null).Select(n => n.Element).OfType<RangeSlider.Forms.RangeSlider>().FirstOrDefault(r => Same(r.StyleId, name))
                    ?? throw new InvalidOperationException($"No range '{name}' on the screen");
                if (lower > upper || lower < slider.MinimumValue || upper > slider.MaximumValue)
                {
                    throw new InvalidOperationException($"Range '{name}' goes from {slider.MinimumValue} to {slider.MaximumValue}");
                }
                slider.LowerValue = lower;
                slider.UpperValue = upper;
            });
        }

        public static void Select(string listName, int n)
        {
            Invoke(() =>
            {
                var list = Walk(Screen(), null).Select(x => x.Element).FirstOrDefault(e => e is IItemsHost && Same(e.StyleId, listName)) as IItemsHost
                    ?? throw new InvalidOperationException($"No list '{listName}' on the screen");
                var rows = list.Realizer.Rows.Where(r => !r.IsHeader).ToList();
                if (n < 1 || n > rows.Count)
                {
                    throw new InvalidOperationException($"List '{listName}' has {rows.Count} items");
                }
                list.Select(rows[n - 1]);
            });
        }

        public static bool Back()
        {
            return Invoke(() =>
            {
                var alert = Dialogs.Top;
                if (alert != null)
                {
                    Dialogs.Close(alert, false);
                    return true;
                }
                var popup = PopupNavigation.Instance.Top;
                if (popup != null)
                {
                    if (!popup.SendBackButtonPressed())
                    {
                        PopupNavigation.Instance.Remove(popup);
                    }
                    return true;
                }
                return Application.Current?.MainPage?.SendBackButtonPressed() == true;
            });
        }

        public static void Answer(string buttonText)
        {
            Invoke(() =>
            {
                var alert = Dialogs.Top;
                if (alert != null)
                {
                    if (!Same(alert.Accept, buttonText) && !Same(alert.Cancel, buttonText))
                    {
                        throw new InvalidOperationException($"The alert has no button '{buttonText}'");
                    }
                    Dialogs.Close(alert, Same(alert.Accept, buttonText));
                    return;
                }
                TapIn(PopupNavigation.Instance.Top ?? throw new InvalidOperationException("No alert or popup is open"), buttonText);
            });
        }

        public static void Scan(string text)
        {
            Invoke(() =>
            {
                var scanner = Walk(Screen(), null).Select(n => n.Element).OfType<ZXingScannerView>().FirstOrDefault()
                    ?? throw new InvalidOperationException("No scanner on the screen");
                if (!scanner.IsScanning || !scanner.IsAnalyzing)
                {
                    throw new InvalidOperationException("The scanner is not scanning");
                }
                scanner.SendResult(new Result(text, null, null, BarcodeFormat.QR_CODE));
            });
        }

        public static void SetNetwork(bool on)
        {
            Invoke(() => Connectivity.NetworkAccess = on ? NetworkAccess.Internet : NetworkAccess.None);
        }

        static Element Screen()
        {
            if (Dialogs.Top != null)
            {
                throw new InvalidOperationException("An alert is open: answer it first");
            }
            return (Element)PopupNavigation.Instance.Top ?? Application.Current?.MainPage ?? throw new InvalidOperationException("No page is shown");
        }

        static bool Same(string a, string b)
        {
            return a != null && string.Equals(a.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        static IEnumerable<Node> Walk(Element e, Node up)
        {
            if (e is VisualElement v && !v.IsVisible)
            {
                yield break;
            }
            var node = new Node { Element = e, Up = up, Row = up?.Row, List = up?.List };
            yield return node;
            if (e is IItemsHost host)
            {
                foreach (var row in host.Realizer.Rows.Where(host.IsShown).ToList())
                {
                    foreach (var x in Walk(row.Content, new Node { Element = e, Up = node, Row = row, List = host }))
                    {
                        yield return x;
                    }
                }
                yield break;
            }
            foreach (var c in e.LogicalChildren.ToList())
            {
                foreach (var x in Walk(c, node))
                {
                    yield return x;
                }
            }
        }

        static string Text(Element e)
        {
            switch (e)
            {
                case Label l:
                    return l.FormattedText != null ? string.Concat(l.FormattedText.Spans.Select(s => s.Text)) : l.Text ?? "";
                case Button b:
                    return $"[{b.Text}]" + (b.IsEnabled ? "" : " (disabled)");
                case Entry en:
                    return $"<{en.StyleId ?? en.Placeholder}: {(en.IsPassword ? new string('*', en.Text?.Length ?? 0) : en.Text)}>";
                case CachedImage img:
                    return img.Source == null ? "" : "{" + img.Source.Name + "}";
                case ActivityIndicator a:
                    return a.IsRunning ? "(loading)" : "";
                case Switch sw:
                    return $"({sw.StyleId}: {(sw.IsToggled ? "on" : "off")})";
                case RangeSlider.Forms.RangeSlider r:
                    return string.Create(CultureInfo.InvariantCulture, $"({r.StyleId}: {r.LowerValue} - {r.UpperValue} of {r.MinimumValue} - {r.MaximumValue})");
                case ProgressBar p:
                    return $"(progress {p.Progress:P0})";
                case ZXingScannerView _:
                    return "(scanner)";
                case BoxView _:
                    return "";
                default:
                    return null;
            }
        }

        static void Render(Element e, string indent, List<string> lines)
        {
            if (e is VisualElement v && !v.IsVisible)
            {
                return;
            }
            if (e is IItemsHost host)
            {
                var rows = host.Realizer.Rows;
                lines.Add($"{indent}{e.StyleId ?? e.GetType().Name} ({rows.Count(r => !r.IsHeader)} items):");
                foreach (var row in rows.Where(host.IsShown))
                {
                    var line = Line(row.Content);
                    lines.Add(indent + "  " + (row.IsHeader ? "-- " + line : $"{row.Number}. {line}"));
                }
                return;
            }
            var text = Text(e);
            if (text == null)
            {
                foreach (var c in e.LogicalChildren.ToList())
                {
                    Render(c, indent, lines);
                }
            }
            else if (text.Trim().Length > 0)
            {
                lines.Add(indent + text.Trim());
            }
        }

        static string Line(Element content)
        {
            var parts = new List<string>();
            Render(content, "", parts);
            return string.Join(" | ", parts.Select(p => p.Trim()));
        }

        static void TapIn(Element root, string target)
        {
            var nodes = Walk(root, null).ToList();
            var hit = new Func<Node, bool>[]
            {
                n => n.Element is Button b && (Same(b.Text, target) || Same(b.StyleId, target)),
                n => Same(n.Element.StyleId, target),
                n => Same(Plain(n.Element), target),
                n => Plain(n.Element)?.IndexOf(target, StringComparison.OrdinalIgnoreCase) >= 0,
                n => n.Row != null && n.Element == n.Row.Content && Line(n.Element).IndexOf(target, StringComparison.OrdinalIgnoreCase) >= 0
            }.Select(match => nodes.FirstOrDefault(match)).FirstOrDefault(n => n != null)
                ?? throw new InvalidOperationException($"Nothing to tap: '{target}'");
            if (hit.Element is Button button)
            {
                Click(button);
                return;
            }
            if (hit.Element is Switch sw)
            {
                sw.IsToggled = !sw.IsToggled;
                return;
            }
            for (var n = hit; n.Up != null; n = n.Up)
            {
                if (n.Up.Element is Layout<View> layout && (layout is Grid || layout is AbsoluteLayout) && n.Element is View child)
                {
                    var over = layout.Children.Skip(layout.Children.IndexOf(child) + 1).OfType<Button>().FirstOrDefault(b => b.IsVisible && (layout is AbsoluteLayout || Overlap(child, b)));
                    if (over != null)
                    {
                        Click(over);
                        return;
                    }
                }
            }
            for (var n = hit; n != null; n = n.Up)
            {
                if (n.Element.GetValue(TapCommandEffect.TapProperty) is ICommand command)
                {
                    var parameter = n.Element.GetValue(TapCommandEffect.TapParameterProperty);
                    if (command.CanExecute(parameter))
                    {
                        command.Execute(parameter);
                    }
                    return;
                }
            }
            if (hit.List == null || hit.Row.IsHeader)
            {
                throw new InvalidOperationException($"'{target}' cannot be tapped");
            }
            hit.List.Select(hit.Row);
        }

        static string Plain(Element e)
        {
            return e is Label l ? Text(l) : e is CachedImage img ? img.Source?.Name : null;
        }

        static bool Overlap(BindableObject a, BindableObject b)
        {
            static bool Spans(BindableObject x, BindableObject y, BindableProperty start, BindableProperty span)
            {
                int s1 = (int)x.GetValue(start), s2 = (int)y.GetValue(start);
                return s1 < s2 + (int)y.GetValue(span) && s2 < s1 + (int)x.GetValue(span);
            }
            return Spans(a, b, Grid.RowProperty, Grid.RowSpanProperty) && Spans(a, b, Grid.ColumnProperty, Grid.ColumnSpanProperty);
        }

        static void Click(Button b)
        {
            // A tap on a disabled button throws here. On a device the same tap does nothing.
            if (!b.IsEnabled || b.Command?.CanExecute(b.CommandParameter) == false)
            {
                throw new InvalidOperationException($"Button '{b.Text}' is disabled");
            }
            b.SendClicked();
        }
    }
}
