// Stand-in for the Silverlight browser plug-in, its display and the user's mouse: it starts the
// application, prints the page as text and clicks what each input line labels.
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

public static class Host
{
    public static void Main(string[] args)
    {
        Assembly assembly = Assembly.LoadFrom(Path.GetFullPath(args[0]));
        Type type = assembly.GetTypes().First(t => t.IsSubclassOf(typeof(Application)));
        Host.Run((Application)Activator.CreateInstance(type), Console.In, Console.Out);
    }

    public static void Run(Application app, TextReader input, TextWriter output)
    {
        Host.Dispatch(app, app.OnStartup);
        UIElement root = app.RootVisual;
        if (root == null)
        {
            return;
        }

        // The first layout pass.
        Host.Dispatch(app, () => root.Tree().OfType<Control>().ToList().ForEach(c => c.ApplyTemplate()));
        Host.Print(root, output);
        string label;
        while ((label = input.ReadLine()) != null)
        {
            Action click = root.Tree().Select(e => e.ClickOn(label)).FirstOrDefault(c => c != null);
            if (click == null)
            {
                output.WriteLine("Nothing labelled '" + label + "' to click.");
                continue;
            }

            Host.Dispatch(app, click);
            Host.Print(root, output);
        }

        Host.Dispatch(app, app.OnExit);
    }

    // An exception that no handler marks handled ends the run; then the queued work runs.
    public static void Dispatch(Application app, Action work)
    {
        try
        {
            work();
        }
        catch (Exception ex) when (app.OnUnhandledException(ex))
        {
        }

        Deployment.Current.Dispatcher.RunQueued();
    }

    private static void Print(UIElement root, TextWriter output)
    {
        foreach (UIElement element in root.Tree().Where(e => e.Text != null))
        {
            output.WriteLine(element.Text);
        }
    }
}
