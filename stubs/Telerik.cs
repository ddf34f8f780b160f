// Stand-in for Telerik's RadBreadcrumb and RadButton: a small working replacement written from the
// application's calls. It reads the items through the member names that it is given.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Breadcrumb;

namespace Telerik.Windows.Controls
{
    public class RadButton : ContentControl
    {
        public event RoutedEventHandler Click;

        internal override string Text => "[" + this.Content + "]";

        internal override Action ClickOn(string label) => Equals(this.Content, label) ? () => this.Click?.Invoke(this, new RoutedEventArgs()) : null;
    }

    public class RadBreadcrumb : Control
    {
        private RadBreadcrumbBar bar;

        public IEnumerable ItemsSource { get; set; }

        public string HeaderMemberPath { get; set; }

        public string HierarchicalItemsSource { get; set; }

        // The path, then the drop-down of the last item's children, or of the top items.
        internal override string Text => string.Concat(this.bar.Items.Select(i => "> " + this.Header(i) + " ")) + "[" + string.Join(" | ", this.DropDown().Select(this.Header)) + "]";

        public override void OnApplyTemplate()
        {
            this.bar = new RadBreadcrumbBar();
            this.Children.Add(this.bar);
        }

        internal override Action ClickOn(string label)
        {
            List<object> path = this.bar.Items;
            int back = path.FindIndex(i => this.Header(i) == label);
            object down = this.DropDown().FirstOrDefault(i => this.Header(i) == label);
            if (back >= 0)
            {
                return () => path.RemoveRange(back + 1, path.Count - back - 1);
            }

            return down == null ? null : () => path.Add(down);
        }

        private IEnumerable<object> DropDown()
        {
            IEnumerable items = this.bar.Items.Count == 0 ? this.ItemsSource : (IEnumerable)Member(this.bar.Items.Last(), this.HierarchicalItemsSource);
            return items.Cast<object>();
        }

        private string Header(object item) => Convert.ToString(Member(item, this.HeaderMemberPath));

        private static object Member(object item, string name) => item.GetType().GetProperty(name).GetValue(item);
    }

    public static class ChildrenOfTypeExtensions
    {
        /// <summary>
        /// Telerik's extension walks the visual tree; this stub walks the Children lists that XAML
        /// loading and OnApplyTemplate fill, so the bar is found only after ApplyTemplate.
        /// </summary>
        public static IEnumerable<T> ChildrenOfType<T>(this UIElement element) => element.Tree().Skip(1).OfType<T>();
    }
}

namespace Telerik.Windows.Controls.Breadcrumb
{
    public class RadBreadcrumbBar : ItemsControl
    {
    }
}
