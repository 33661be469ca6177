// Does the Silverlight plug-in's part: it creates the App, raises Startup, types each six numbers
// of the command line into the page, clicks Draw, prints the Output box, and at the end prints
// the curves and arrows that the page holds and raises Exit.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SilverlightApplication3
{
    static class Plugin
    {
        static void Main(string[] args)
        {
            App app = Start();
            var page = (MainPage)app.RootVisual;
            for (int i = 0; i < args.Length; i += 6)
            {
                Draw(app, args.Skip(i).Take(6).ToArray());
                Console.Write(page.textBox1.Text);
            }
            foreach (UIElement element in page.LayoutRoot.Children)
            {
                if (element is Path curve)
                {
                    PathFigure figure = curve.Data.Figures[0];
                    Point p1 = figure.Segments[0].Point1, p2 = figure.Segments[0].Point2;
                    Console.WriteLine($"curve from {figure.StartPoint.X},{figure.StartPoint.Y} through {p1.X},{p1.Y} to {p2.X},{p2.Y}");
                }
                if (element is Image arrow)
                {
                    var turn = (RotateTransform)arrow.RenderTransform;
                    Console.WriteLine($"arrow at {arrow.Margin.Left},{arrow.Margin.Top} turned {turn.Angle} degrees");
                }
            }
            app.OnExit();
        }

        internal static App Start()
        {
            var app = new App();
            app.OnStartup();
            return app;
        }

        // Types the fields into P0, P1 and P2 (a missing one leaves its box empty) and clicks Draw.
        internal static void Draw(App app, params string[] fields)
        {
            var page = (MainPage)app.RootVisual;
            TextBox[] boxes = { page.p0x, page.p0y, page.p1x, page.p1y, page.p2x, page.p2y };
            for (int i = 0; i < boxes.Length; i++) boxes[i].Text = i < fields.Length ? fields[i] : "";
            app.Run(page.button1.OnClick);
        }
    }
}
