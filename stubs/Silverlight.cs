// Stand-in for the Silverlight runtime: the types that the application calls. It draws nothing;
// the host prints the page as text.
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    public class StartupEventArgs : EventArgs
    {
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; internal set; }

        public bool Handled { get; set; }
    }

    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        /// <summary>
        /// Silverlight's Application has no such method; the generated partial class defines one
        /// that calls LoadComponent, whereas this stub builds the children itself from the embedded
        /// XAML.
        /// </summary>
        protected void InitializeComponent()
        {
            Xaml.Load(this);
        }

        internal void OnStartup()
        {
            this.Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void OnExit()
        {
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        internal bool OnUnhandledException(Exception exception)
        {
            var e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            this.UnhandledException?.Invoke(this, e);
            return e.Handled;
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();

        /// <summary>
        /// This stub only queues the work and returns nothing; the work runs when the host calls
        /// RunQueued after each step it dispatches. Silverlight returns a DispatcherOperation and
        /// runs the work on the UI thread's message loop.
        /// </summary>
        public void BeginInvoke(Action work)
        {
            this.queue.Enqueue(work);
        }

        internal void RunQueued()
        {
            while (this.queue.Count > 0)
            {
                this.queue.Dequeue()();
            }
        }
    }

    public class UIElement
    {
        internal readonly List<UIElement> Children = new List<UIElement>();

        // What the element shows as a line of the page; null shows nothing.
        internal virtual string Text => null;

        // The work of a click on the part of the element labelled so; null where nothing is.
        internal virtual Action ClickOn(string label) => null;

        // The element and its descendants, in tree order.
        internal IEnumerable<UIElement> Tree() => this.Children.SelectMany(c => c.Tree()).Prepend(this);
    }

    public class FrameworkElement : UIElement
    {
    }

    // Builds the children of a component from the XAML embedded under the component's class name.
    internal static class Xaml
    {
        internal static void Load(object component)
        {
            Type type = component.GetType();
            using Stream stream = type.Assembly.GetManifestResourceStream(type.Name + ".xaml");
            foreach (XElement child in XDocument.Load(stream).Root.Elements())
            {
                Xaml.Build(component, child, component as UIElement);
            }
        }

        private static void Build(object component, XElement node, UIElement parent)
        {
            // Property elements such as Grid.RowDefinitions hold layout only.
            if (node.Name.LocalName.Contains('.'))
            {
                return;
            }

            Type type = typeof(Xaml).Assembly.GetTypes().First(t => t.Name == node.Name.LocalName);
            var element = (UIElement)Activator.CreateInstance(type);
            parent.Children.Add(element);
            foreach (XAttribute attribute in node.Attributes())
            {
                string name = attribute.Name.LocalName;
                EventInfo e = type.GetEvent(name);
                PropertyInfo property = type.GetProperty(name);
                if (name == "Name")
                {
                    component.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(component, element);
                }
                else if (e != null)
                {
                    e.AddEventHandler(element, Delegate.CreateDelegate(e.EventHandlerType, component, attribute.Value));
                }
                else if (property != null && property.PropertyType.IsAssignableFrom(typeof(string)))
                {
                    property.SetValue(element, attribute.Value);
                }
            }

            foreach (XElement child in node.Elements())
            {
                Xaml.Build(component, child, element);
            }
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        /// <summary>
        /// This stub calls OnApplyTemplate and returns true on every call; Silverlight returns true
        /// only when it builds the visual tree from a template.
        /// </summary>
        public bool ApplyTemplate()
        {
            this.OnApplyTemplate();
            return true;
        }

        public virtual void OnApplyTemplate()
        {
        }
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class UserControl : Control
    {
        protected void InitializeComponent()
        {
            Xaml.Load(this);
        }
    }

    /// <summary>
    /// Grid derives from FrameworkElement in this stub, not from Panel as in Silverlight.
    /// </summary>
    public class Grid : FrameworkElement
    {
    }

    public class ItemsControl : Control
    {
        public List<object> Items { get; } = new List<object>();
    }

    public class ListBox : ItemsControl
    {
        internal override string Text => ("ListBox: " + string.Join(", ", this.Items)).TrimEnd();
    }
}

namespace System.Windows.Browser
{
    public class HtmlWindow
    {
        private readonly Jint.Engine engine = new Jint.Engine();

        public object Eval(string code)
        {
            try
            {
                return this.engine.Evaluate(code).ToObject();
            }
            catch (Jint.Runtime.JavaScriptException ex)
            {
                // As a browser's console shows an error that a script throws.
                Console.Error.WriteLine("Error: " + ex.Message);
                throw new InvalidOperationException(ex.Message, ex);
            }
        }
    }

    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }
}

// The application has only usings of these namespaces.
namespace System.Windows.Ink
{
    internal class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    internal class Storyboard
    {
    }
}

namespace System.Windows.Documents
{
    internal class Run
    {
    }
}
