/*
 * Starts App through the stub plug-in as the browser would, types and clicks through the page, and
 * checks what ends up on its controls. Plugin.Draw returns only after queued dispatcher work has
 * run, so each assertion can read the page straight after a click.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Xunit;

namespace SilverlightApplication3.Tests
{
    // The tests start App as the plug-in does, and type and click through it.
    public class AppTests
    {
        [Fact]
        public void StartShowsThePage()
        {
            var page = Assert.IsType<MainPage>(Plugin.Start().RootVisual);
            Assert.Equal("Draw", page.button1.Content);
            Assert.Equal(new Thickness(0, 40, 12, 0), page.textBox1.Margin);
            Assert.Equal(ScrollBarVisibility.Auto, page.textBox1.VerticalScrollBarVisibility);
            Assert.Equal(14, page.LayoutRoot.Children.Count);
        }

        [Fact]
        public void DrawAddsACurveAndATurnedArrowPerClick()
        {
            App app = Plugin.Start();
            var page = (MainPage)app.RootVisual;
            Plugin.Draw(app, "0", "0", "50", "100", "100", "0");
            Plugin.Draw(app, "10", "10", "200", "10", "200", "200");
            Assert.Equal("Angle = 44.456Degrees :199.981,196.219\nAngle = 89.712Degrees :200,200\n", page.textBox1.Text);
            // The XAML alone gives 14 children and each click adds a Path and then an Image, so
            // two clicks give 18, with the second click's pair at 16 and 17.
            Assert.Equal(18, page.LayoutRoot.Children.Count);
            Assert.IsType<Path>(page.LayoutRoot.Children[14]);
            Assert.IsType<Image>(page.LayoutRoot.Children[15]);
            Assert.Equal(new Point(10, 10), Assert.IsType<Path>(page.LayoutRoot.Children[16]).Data.Figures[0].StartPoint);
            var arrow = Assert.IsType<Image>(page.LayoutRoot.Children[17]);
            Assert.Equal(new Thickness(200, 200, 0, 0), arrow.Margin);
            Assert.Equal("arrow.jpg", Assert.IsType<BitmapImage>(arrow.Source).UriSource.OriginalString);
            var turn = Assert.IsType<RotateTransform>(arrow.RenderTransform);
            Assert.Equal((18.0, 16.0, 89.712), (turn.CenterX, turn.CenterY, turn.Angle));
        }

        [Theory]
        [InlineData(0, 0, 0)]
        [InlineData(0, 1, 90)]
        [InlineData(0, -1, 270)]
        [InlineData(1, 0, 0)]
        [InlineData(-1, 0, 180)]
        [InlineData(1, 1, 45)]
        [InlineData(-1, 1, 135)]
        [InlineData(-1, -1, 225)]
        [InlineData(1, -1, 315)]
        public void AngleTurnsEachWay(double dx, double dy, double degrees)
        {
            // The second point is an offset from (2, 3), so the cases check the difference of the
            // points and not their absolute place; the cases cover each axis and each quadrant,
            // and a zero offset gives 0.
            Assert.Equal(degrees, new MainPage().Angle(2, 3, 2 + dx, 3 + dy), 9);
        }

        [Fact]
        public void ClickErrorReachesThePageScript()
        {
            App app = Plugin.Start();
            var page = (MainPage)app.RootVisual;
            var error = new System.IO.StringWriter();
            // The stub HtmlWindow.Eval writes its script to the error output, so redirecting it
            // here captures what the page sent to the browser.
            Console.SetError(error);
            // 5"0 is not a number, so the click fails and nothing is drawn; the expected script
            // has the double quote turned into an apostrophe, which keeps its quoted string
            // closed.
            Plugin.Draw(app, "0", "0", "5\"0", "100", "100", "0");
            Assert.Equal(14, page.LayoutRoot.Children.Count);
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application The input string '5'0' was not", error.ToString());
        }
    }
}
