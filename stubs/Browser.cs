// Stands in for the browser's window that hosts the plug-in: Eval does not run the script, it
// writes it to the error output, where the browser would show the script error.
using System;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}
