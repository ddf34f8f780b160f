/*
 * Runs App through Host with scripted clicks and checks the printed pages: the breadcrumb path and
 * drop-down, the button, and the list box of ids along the path. A second test checks that an
 * unhandled exception reaches the standard error stream as a script error.
 */
using SilverlightApplication2;
using Xunit;

public class AppTests
{
    [Fact]
    public void NavigatesTheTreeAndShowsTheIdsOnThePath()
    {
        var output = new StringWriter();
        Host.Run(new App(), new StringReader("Show Ids\nItem 3\nItem 3.2\nItem 3.2.1\nItem 3.2.1.3\nShow Ids\nItem 3.2\nShow Ids\n"), output);
        string start = "[Item 1 | Item 2 | Item 3]\n[Show Ids]\nListBox:\n";
        Assert.StartsWith(start + start, output.ToString());
        Assert.Contains("> Item 3.2.1.3 []\n[Show Ids]\nListBox: 3000, 3200, 3210, 3213\n", output.ToString());
        Assert.EndsWith("> Item 3 > Item 3.2 [Item 3.2.1 | Item 3.2.2 | Item 3.2.3]\n[Show Ids]\nListBox: 3000, 3200\n", output.ToString());
    }

    [Fact]
    public void ReportsAnUnhandledExceptionToThePageScript()
    {
        var error = new StringWriter();
        Console.SetError(error);
        Host.Dispatch(new App(), () => throw new InvalidOperationException("a \"b\" c\\d\r\ne"));
        // The C# literal puts \\ in the pattern, which matches one backslash; the expected text
        // has the double quotes turned to apostrophes and the CR LF turned to a lone newline
        // before the stack trace.
        Assert.Matches("^Error: Unhandled Error in Silverlight Application a 'b' c\\\\d\ne   at ", error.ToString());
    }
}
