// The device program: reads the page on top (what "show" prints) and finds and works its elements by x:Name or shown text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PriroVik.Device
{
    sealed class ScreenReader
    {
        /// <summary>The top popup, else the top modal page, else the main page opened down to the page the user sees.</summary>
        public static Page TopPage()
        {
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            return popup ?? Screen.CurrentPage;
        }

        public static string PageName(Page page)
        {
            var type = page.GetType().Name;
            if (page is PopupPage) return "popup " + type;
            return string.IsNullOrWhiteSpace(page.Title) ? type : page.Title.Trim() + " (" + type + ")";
        }

        #region show

        /// <summary>The screen shows a busy sign: a loading or progress dialog, or a running busy indicator on the page on top.</summary>
        public static bool IsBusy()
        {
            if (DialogRequests.Current != null) return false; // the user has to answer first
            var loading = (Acr.UserDialogs.UserDialogs.Instance as Acr.UserDialogs.UserDialogsImplementation)?.Current;
            if (loading != null && loading.IsShowing) return true;
            var page = TopPage();
            return page != null && Visible(page).Any(e =>
                (e is Syncfusion.SfBusyIndicator.XForms.SfBusyIndicator b && b.IsBusy) || (e is ActivityIndicator a && a.IsRunning));
        }

        public string Show()
        {
            var page = TopPage();
            if (page == null) return "(no page on screen)";
            var lines = new List<string> { "== " + PageName(page) + " ==" };

            if (page.Parent is TabbedPage || page.Parent is CarouselPage)
            {
                var tabs = ((IEnumerable)page.Parent.GetType().GetProperty("Children").GetValue(page.Parent)).Cast<Page>();
                lines.Add("tabs: " + string.Join(" ", tabs.Select(t => ReferenceEquals(t, page) ? "(" + TabTitle(t) + ")" : "[" + TabTitle(t) + "]")));
            }
            var toolbar = ToolbarItems(page).Select(t => "[" + ToolbarName(t) + "]" + (t.IsEnabled ? "" : " (disabled)")).ToList();
            var drawer = Drawer(page);
            if (drawer != null && !drawer.IsPresented) toolbar.Insert(0, "[" + MenuButton + "]");
            if (toolbar.Count > 0) lines.Add("toolbar: " + string.Join(" ", toolbar));

            foreach (var child in Children(page)) Walk(child, lines, page);

            var loading = (Acr.UserDialogs.UserDialogs.Instance as Acr.UserDialogs.UserDialogsImplementation)?.Current;
            if (loading != null && loading.IsShowing)
                lines.Add("(" + (loading.IsLoading ? "loading" : "progress " + loading.PercentComplete + "%") + (string.IsNullOrEmpty(loading.Title) ? "" : ": " + loading.Title) + ")");
            foreach (var dialog in DialogRequests.Pending)
                lines.Add("open " + dialog.Kind.ToString().ToLowerInvariant() + ": " + string.Join(" | ", new[] { dialog.Title, dialog.Message }.Where(s => !string.IsNullOrEmpty(s)))
                          + "  [" + string.Join("] [", dialog.Choices) + "]");
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>The navigation bar's button that opens the side menu (the Master of a MasterDetailPage).</summary>
        const string MenuButton = "menu";

        /// <summary>The MasterDetailPage the page sits in (its Detail or Master), or null.</summary>
        static MasterDetailPage Drawer(Page page)
        {
            for (Element e = page?.Parent; e != null; e = e.Parent)
                if (e is MasterDetailPage md) return md;
            return null;
        }

        static string ToolbarName(MenuItem item) => NonEmpty(item.Text) ?? Name(item) ?? SourceName(item.IconImageSource) ?? "tool";

        static string TabTitle(Page p) => string.IsNullOrWhiteSpace(p.Title) ? p.GetType().Name : p.Title;

        static IEnumerable<ToolbarItem> ToolbarItems(Page page)
        {
            var items = new List<ToolbarItem>();
            for (Element e = page; e != null; e = e.Parent)
                if (e is Page p) items.AddRange(p.ToolbarItems);
            return items;
        }

        static IEnumerable<Element> Children(Element e)
        {
            var children = e.LogicalChildren;
            if (children.Count > 0) return children.ToList();
            View content = null;
            if (e is ContentPage cp) content = cp.Content;
            else if (e is ContentView cv) content = cv.Content;
            else if (e is ScrollView sv) content = sv.Content;
            return content != null ? new Element[] { content } : new Element[0];
        }

        void Walk(Element e, List<string> lines, Page page)
        {
            if (e is VisualElement ve && !ve.IsVisible) return;
            if (e is MenuItem || e is Page || e is GestureRecognizer) return;
            var line = Describe(e, page, out bool descend);
            if (line != null) lines.Add(line);
            if (!descend) return;
            foreach (var child in Children(e)) Walk(child, lines, page);
        }

        /// <summary>The line an element shows as (null for none) and whether its children are shown too.</summary>
        string Describe(Element e, Page page, out bool descend)
        {
            descend = false;
            var name = Name(e);
            switch (e)
            {
                case ListView list:
                    {
                        var rows = list.TemplatedItems;
                        var text = (name ?? "list") + ": " + rows.Count + (rows.Count == 1 ? " row" : " rows");
                        for (int i = 0; i < rows.Count; i++) text += Environment.NewLine + "  " + (i + 1) + ". " + RowText(rows[i], page);
                        return text;
                    }
                case Label label:
                    {
                        var text = LabelText(label);
                        if (string.IsNullOrWhiteSpace(text)) return null;
                        return IsTappable(label, page) ? "[" + text + "]" : text;
                    }
                case Button button:
                    return "[" + (NonEmpty(button.Text) ?? name ?? "button") + "]" + Disabled(button);
                case ImageButton imageButton:
                    return "[" + (name ?? SourceName(imageButton.Source) ?? "image button") + "]" + Disabled(imageButton);
                case InputView input:
                    {
                        var value = input.Text ?? "";
                        if (input is Entry entry && entry.IsPassword) value = new string('*', value.Length);
                        return (name ?? NonEmpty(input.Placeholder) ?? "entry") + "=[" + value + "]" + (input.IsReadOnly ? " (read-only)" : "") + Disabled(input);
                    }
                case Switch sw:
                    return (name ?? "switch") + ": " + (sw.IsToggled ? "on" : "off") + Disabled(sw);
                case Picker picker:
                    {
                        var chosen = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "-";
                        return (name ?? NonEmpty(picker.Title) ?? "picker") + ": " + chosen + "  <" + string.Join(" | ", picker.Items) + ">" + Disabled(picker);
                    }
                case DatePicker datePicker:
                    return (name ?? "date") + ": " + datePicker.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + Disabled(datePicker);
                case SfSegmentedControl segments:
                    {
                        var texts = segments.SegmentTexts;
                        var chosen = segments.SelectedIndex >= 0 && segments.SelectedIndex < texts.Count ? texts[segments.SelectedIndex] : "-";
                        return (name ?? "segments") + ": " + chosen + "  <" + string.Join(" | ", texts) + ">" + Disabled(segments);
                    }
                case SfCheckBox check:
                    return "[" + (check.IsChecked == true ? "x" : " ") + "] " + (NonEmpty(check.Text) ?? name ?? "check box") + Disabled(check);
                case Syncfusion.SfBusyIndicator.XForms.SfBusyIndicator busy:
                    return busy.IsBusy ? "(busy" + (string.IsNullOrEmpty(busy.Title) ? "" : ": " + busy.Title) + ")" : null;
                case ActivityIndicator indicator:
                    return indicator.IsRunning ? "(busy)" : null;
                case Image image:
                    // an image shows only when it is tapped itself (inside a tapped area, the area's text says it)
                    return HasTap(image) ? "[" + (name ?? SourceName(image.Source) ?? "image") + "]" : null;
                case Xamarin.Forms.Maps.Map map:
                    {
                        // the map: the region it shows and its pins
                        var text = (name ?? "map") + ": " + map.Pins.Count + (map.Pins.Count == 1 ? " pin" : " pins")
                                   + (map.VisibleRegion != null ? " around " + map.VisibleRegion.Center : "");
                        for (int i = 0; i < map.Pins.Count; i++) text += Environment.NewLine + "  " + (i + 1) + ". " + map.Pins[i].Label + " (" + map.Pins[i].Position + ")";
                        return text;
                    }
                case Syncfusion.SfChart.XForms.SfChart chart:
                    {
                        // the chart: its title and its columns (each point's X and Y, by the series' binding paths)
                        var text = (name ?? "chart") + ": " + chart.Title?.Text;
                        foreach (var series in chart.Series.OfType<Syncfusion.SfChart.XForms.XyDataSeries>())
                            foreach (var point in series.ItemsSource?.Cast<object>() ?? new object[0])
                                text += Environment.NewLine + "  " + point.GetType().GetProperty(series.XBindingPath)?.GetValue(point)
                                        + " : " + string.Format("{0:N2}", point.GetType().GetProperty(series.YBindingPath)?.GetValue(point));
                        return text;
                    }
                case StandIn.ICodeScanner _:
                    return "(camera scanner" + (name != null ? " " + name : "") + ")";
                case Cell cell:
                    descend = true;
                    if (cell is TextCell textCell) return string.Join(" | ", new[] { textCell.Text, textCell.Detail }.Where(s => !string.IsNullOrEmpty(s)));
                    return null;
                default:
                    if (e is View tappable && HasTap(tappable))
                    {
                        // a tappable area shows its contents; one that shows nothing shows its name
                        var inner = new List<string>();
                        foreach (var child in Children(e)) Walk(child, inner, page);
                        if (inner.Count == 0) return "[" + (name ?? e.GetType().Name) + "]";
                        return string.Join(Environment.NewLine, inner);
                    }
                    descend = true;
                    return null;
            }
        }

        string RowText(Cell cell, Page page)
        {
            var parts = new List<string>();
            if (cell is TextCell textCell)
            {
                if (!string.IsNullOrEmpty(textCell.Text)) parts.Add(textCell.Text);
                if (!string.IsNullOrEmpty(textCell.Detail)) parts.Add(textCell.Detail);
            }
            foreach (var child in Children(cell)) Walk(child, parts, page);
            return string.Join(" | ", parts.Select(p => p.Replace(Environment.NewLine, " / ")));
        }

        static string LabelText(Label label)
        {
            var text = label.Text;
            if (string.IsNullOrEmpty(text))
            {
                var formatted = label.GetType().GetProperty("FormattedText")?.GetValue(label);
                text = formatted?.ToString();
                if (text == formatted?.GetType().FullName) text = null;
            }
            return text?.Replace("\r\n", " ").Replace('\n', ' ').Trim();
        }

        static string Disabled(VisualElement v) => IsEnabled(v) ? "" : " (disabled)";

        static bool IsEnabled(Element e)
        {
            for (; e != null; e = e.Parent)
                if (e is VisualElement v && !v.IsEnabled) return false;
            return true;
        }

        static string NonEmpty(string s) => string.IsNullOrWhiteSpace(s) ? null : s.Trim();

        /// <summary>The element's x:Name (StyleId), else its AutomationId or ClassId.</summary>
        static string Name(Element e) => NonEmpty(e.StyleId) ?? NonEmpty(e.AutomationId) ?? NonEmpty(e.ClassId);

        static string SourceName(ImageSource source)
        {
            if (source is FileImageSource file && !string.IsNullOrEmpty(file.File))
            {
                var f = file.File;
                int dot = f.LastIndexOf('.');
                return dot > 0 ? f.Substring(0, dot) : f;
            }
            return null;
        }

        static bool HasTap(View v) => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

        static bool IsTappable(Element e, Page page)
        {
            for (; e != null && !(e is Page) && !(e is Cell); e = e.Parent)
                if (e is View v && HasTap(v)) return true;
            return false;
        }

        #endregion

        /// <summary>The element tree of the page on top with types, names and visibility (for finding out why something is not shown).</summary>
        public string Tree()
        {
            var page = TopPage();
            if (page == null) return "(no page on screen)";
            var lines = new List<string>();
            void Add(Element e, int depth)
            {
                var v = e as VisualElement;
                var text = Names(e).Skip(3).FirstOrDefault(n => !string.IsNullOrWhiteSpace(n));
                lines.Add(new string(' ', depth * 2) + e.GetType().Name
                          + (Name(e) != null ? " #" + Name(e) : "")
                          + (text != null ? " \"" + text + "\"" : "")
                          + (v != null && !v.IsVisible ? " (hidden)" : "")
                          + (v != null && !v.IsEnabled ? " (disabled)" : "")
                          + (e is View view && HasTap(view) ? " (tap)" : ""));
                foreach (var child in Children(e))
                    if (!(child is GestureRecognizer)) Add(child, depth + 1);
            }
            Add(page, 0);
            return string.Join(Environment.NewLine, lines);
        }

        #region finding

        /// <summary>Every visible element of the page on top (and its tabs and tool-bar items), in screen order.</summary>
        static List<Element> Visible(Page page)
        {
            var list = new List<Element>();
            if (page.Parent is TabbedPage || page.Parent is CarouselPage)
                list.AddRange(((IEnumerable)page.Parent.GetType().GetProperty("Children").GetValue(page.Parent)).Cast<Page>());
            list.AddRange(ToolbarItems(page));
            void Add(Element e)
            {
                if (e is VisualElement ve && !ve.IsVisible) return;
                if (e is MenuItem || e is Page || e is GestureRecognizer) return;
                list.Add(e);
                foreach (var child in Children(e)) Add(child);
            }
            foreach (var child in Children(page)) Add(child);
            return list;
        }

        /// <summary>The names an element answers to: x:Name etc. first, then its shown text.</summary>
        static IEnumerable<string> Names(Element e)
        {
            yield return e.StyleId;
            yield return e.AutomationId;
            yield return e.ClassId;
            switch (e)
            {
                case Page p: yield return TabTitle(p); break;
                case MenuItem m: yield return m.Text; yield return SourceName(m.IconImageSource); break;
                case Button b: yield return b.Text; break;
                case Label l: yield return LabelText(l); break;
                case InputView i: yield return i.Placeholder; break;
                case Picker p: yield return p.Title; break;
                case SfCheckBox c: yield return c.Text; break;
                case Image img: yield return SourceName(img.Source); break;
                case ImageButton ib: yield return SourceName(ib.Source); break;
                case TextCell tc: yield return tc.Text; break;
            }
        }

        static Element Find(string name, Func<Element, bool> kind, out string problem)
        {
            problem = null;
            var page = TopPage();
            if (page == null)
            {
                problem = "(no page on screen)";
                return null;
            }
            name = Commands.Unquote(name);
            if (string.IsNullOrWhiteSpace(name))
            {
                problem = "(which one? give a name)";
                return null;
            }
            var candidates = Visible(page).Where(kind).ToList();
            bool Same(string a) => a != null && string.Equals(a.Trim(), name.Trim(), StringComparison.OrdinalIgnoreCase);
            var found = candidates.FirstOrDefault(e => Same(e.StyleId))
                        ?? candidates.FirstOrDefault(e => Names(e).Any(Same));
            if (found != null) return found;
            var partial = candidates.Where(e => Names(e).Any(n => n != null && n.IndexOf(name.Trim(), StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            if (partial.Count == 1) return partial[0];
            problem = partial.Count > 1
                ? "('" + name + "' fits " + partial.Count + " elements: " + string.Join(", ", partial.Take(6).Select(e => Names(e).First(n => !string.IsNullOrWhiteSpace(n)))) + ")"
                : "(nothing called '" + name + "' on " + PageName(page) + ")";
            return null;
        }

        #endregion

        #region acting

        public string Tap(string rest)
        {
            var drawer = Drawer(TopPage());
            if (drawer != null && !drawer.IsPresented && string.Equals(Commands.Unquote(rest), MenuButton, StringComparison.OrdinalIgnoreCase)
                && Find(rest, x => true, out _) == null)
            {
                drawer.IsPresented = true;
                return null;
            }
            // a view with no name of its own: the NUMBERth view with a tap gesture in the named layout (a thumbnail)
            var layoutName = Commands.First(rest, out var number);
            if (int.TryParse(number, out var nth) && Find(layoutName, x => x is Layout<View>, out _) is Layout<View> layout)
            {
                var tappable = layout.Children.Where(c => c.IsVisible && HasTap(c)).ToList();
                if (nth < 1 || nth > tappable.Count) return "(no view " + number + " to tap in " + layoutName + "; it has " + tappable.Count + ")";
                foreach (var tap in tappable[nth - 1].GestureRecognizers.OfType<TapGestureRecognizer>().ToList()) tap.SendTapped(tappable[nth - 1]);
                return null;
            }
            var e = Find(rest, x => true, out var problem);
            if (e == null) return problem;
            if (!(e is Page) && !IsEnabled(e)) return "(" + Commands.Unquote(rest) + " is disabled)";
            switch (e)
            {
                case Button b: b.SendClicked(); return null;
                case ImageButton ib: ib.SendClicked(); return null;
                case MenuItem m: m.Activate(); return null;
                case Page p:
                    if (p.Parent is TabbedPage tp) tp.CurrentPage = p;
                    else if (p.Parent is CarouselPage cp && p is ContentPage content) cp.CurrentPage = content;
                    return null;
                case Switch sw: sw.IsToggled = !sw.IsToggled; return null;
                case SfCheckBox check: check.Toggle(); return null;
            }
            // the nearest view with a tap gesture, else the list row it sits in
            for (Element x = e; x != null && !(x is Page); x = x.Parent)
            {
                if (x is View v && HasTap(v))
                {
                    foreach (var tap in v.GestureRecognizers.OfType<TapGestureRecognizer>().ToList()) tap.SendTapped(v);
                    return null;
                }
                if (x is Cell cell && cell.Parent is ListView list)
                {
                    int index = list.TemplatedItems.ToList().IndexOf(cell);
                    if (index >= 0)
                    {
                        list.NotifyRowTapped(index, cell);
                        return null;
                    }
                }
            }
            if (e is InputView input)
            {
                input.Focus();
                return null;
            }
            return "(nothing happens: " + Commands.Unquote(rest) + " cannot be tapped)";
        }

        public string Type(string rest)
        {
            var name = Commands.First(rest, out var text);
            var e = Find(name, x => x is InputView, out var problem) as InputView;
            if (e == null) return problem;
            if (!IsEnabled(e) || e.IsReadOnly) return "(" + name + " does not take typing)";
            e.Focus();
            e.Text = text;
            e.Unfocus();
            return null;
        }

        public string Enter(string rest)
        {
            var e = Find(rest, x => x is InputView, out var problem);
            if (e == null) return problem;
            switch (e)
            {
                case Entry entry: entry.SendCompleted(); break;
                case Editor editor: editor.SendCompleted(); break;
                case SearchBar search: search.OnSearchButtonPressed(); break;
            }
            return null;
        }

        public string Toggle(string rest)
        {
            var e = Find(rest, x => x is Switch || x is SfCheckBox, out var problem);
            if (e == null) return problem;
            if (!IsEnabled(e)) return "(" + Commands.Unquote(rest) + " is disabled)";
            if (e is Switch sw) sw.IsToggled = !sw.IsToggled;
            else ((SfCheckBox)e).Toggle();
            return null;
        }

        public string Pick(string rest)
        {
            var name = Commands.First(rest, out var choice);
            choice = Commands.Unquote(choice);
            var e = Find(name, x => x is Picker || x is SfSegmentedControl, out var problem);
            if (e == null) return problem;
            if (!IsEnabled(e)) return "(" + name + " is disabled)";
            IList<string> items = e is Picker picker ? picker.Items.ToList() : ((SfSegmentedControl)e).SegmentTexts;
            int index = IndexOfChoice(items, choice);
            if (index < 0) return "(no choice '" + choice + "' in " + name + ": <" + string.Join(" | ", items) + ">)";
            if (e is Picker p) p.SelectedIndex = index;
            else ((SfSegmentedControl)e).SelectedIndex = index;
            return null;
        }

        static int IndexOfChoice(IList<string> items, string choice)
        {
            for (int i = 0; i < items.Count; i++)
                if (string.Equals(items[i]?.Trim(), choice.Trim(), StringComparison.OrdinalIgnoreCase)) return i;
            if (int.TryParse(choice.Trim(), out var number) && number >= 1 && number <= items.Count) return number - 1;
            var partial = Enumerable.Range(0, items.Count).Where(i => items[i] != null && items[i].IndexOf(choice.Trim(), StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            return partial.Count == 1 ? partial[0] : -1;
        }

        public string Date(string rest)
        {
            var name = Commands.First(rest, out var text);
            var e = Find(name, x => x is DatePicker, out var problem) as DatePicker;
            if (e == null) return problem;
            if (!DateTime.TryParseExact(text.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                return "(date NAME yyyy-MM-dd)";
            if (!IsEnabled(e)) return "(" + name + " is disabled)";
            e.Date = date;
            return null;
        }

        public string Item(string rest)
        {
            var first = Commands.First(rest, out var second);
            string name = first, number = second;
            if (string.IsNullOrEmpty(second))
            {
                name = null;
                number = first;
            }
            ListView list;
            if (name == null)
            {
                var page = TopPage();
                var lists = page == null ? new List<ListView>() : Visible(page).OfType<ListView>().ToList();
                if (lists.Count != 1) return lists.Count == 0 ? "(no list on screen)" : "(" + lists.Count + " lists on screen: item NAME NUMBER)";
                list = lists[0];
            }
            else
            {
                list = Find(name, x => x is ListView, out var problem) as ListView;
                if (list == null) return problem;
            }
            if (!int.TryParse(number.Trim(), out var index) || index < 1 || index > list.TemplatedItems.Count)
                return "(no row " + number + "; the list has " + list.TemplatedItems.Count + ")";
            if (!IsEnabled(list)) return "(the list is disabled)";
            list.NotifyRowTapped(index - 1);
            return null;
        }

        public string Back()
        {
            var dialog = DialogRequests.Current;
            if (dialog != null)
            {
                dialog.Dismiss();
                return null;
            }
            var drawer = Drawer(TopPage());
            if (drawer != null && drawer.IsPresented && ReferenceEquals(Screen.CurrentPage, drawer.Master) && PopupNavigation.Instance.PopupStack.Count == 0)
            {
                // an open side menu closes first, before any page hears of the back key
                drawer.IsPresented = false;
                return null;
            }
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                var popups = (PopupNavigationImplementation)PopupNavigation.Instance;
                var task = popups.SendBackButtonPressed();
                UiLoop.RunUntil(task, TimeSpan.FromSeconds(5));
                return null;
            }
            if (!Screen.SendBackButtonPressed()) return "(back: nothing to go back to; the app stays on " + PageName(TopPage()) + ")";
            return null;
        }

        public string Scan(string code)
        {
            code = Commands.Unquote(code);
            if (string.IsNullOrEmpty(code)) return "(scan CODE)";
            var page = TopPage();
            if (page == null) return "(no page on screen)";
            var scanners = Visible(page).OfType<StandIn.ICodeScanner>().ToList();
            if (scanners.Count == 0) return "(no camera scanner on screen)";
            foreach (var scanner in scanners)
                if (scanner.Scan(code)) return null;
            return "(the scanner is not reading now)";
        }

        #endregion
    }
}
