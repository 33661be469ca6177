// Stands in for the Silverlight runtime, which these machines can't have: only the types and
// members that src/ and its XAML use, each keeping the value it is given. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace System.Windows
{
    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        public UIElement RootVisual { get; set; }

        internal void OnStartup() => Startup?.Invoke(this, new StartupEventArgs());
        internal void OnExit() => Exit?.Invoke(this, EventArgs.Empty);

        // Runs one input as the UI thread does: what it throws is raised as UnhandledException and
        // thrown on when left unhandled; then the work queued meanwhile runs.
        internal void Run(Action input)
        {
            try
            {
                input();
            }
            catch (Exception ex)
            {
                var e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = ex };
                UnhandledException?.Invoke(this, e);
                if (!e.Handled) throw;
            }
            Deployment.Current.Dispatcher.RunQueued();
        }

        // Builds the XAML that the component's assembly holds under the named path onto the component.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string name = resourceLocator.OriginalString.Split(";component/")[1];
            Build(XElement.Load(component.GetType().Assembly.GetManifestResourceStream(name)), component, component);
        }

        static void Build(XElement element, object target, object component)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.LocalName != "Class"))
            {
                string name = attribute.Name.LocalName;
                EventInfo handler = target.GetType().GetEvent(name);
                PropertyInfo property = target.GetType().GetProperty(name);
                if (handler != null)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                else
                    property.SetValue(target, Parse(property.PropertyType, attribute.Value));
                if (name == "Name")
                    component.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, target);
            }
            foreach (XElement child in element.Elements().Where(e => !e.Name.LocalName.Contains('.')))
            {
                Type type = typeof(Application).Assembly.GetTypes().First(t => t.Name == child.Name.LocalName && t.Namespace.StartsWith("System.Windows"));
                var built = (UIElement)Activator.CreateInstance(type);
                Build(child, built, component);
                if (target is Grid grid) grid.Children.Add(built);
                else ((UserControl)target).Content = built;
            }
        }

        static object Parse(Type type, string text)
        {
            if (type.IsEnum) return Enum.Parse(type, text);
            // Only names that are properties of Colors parse here, and Colors holds only White;
            // Silverlight also reads hex forms such as #FFFFFFFF and knows many more named colors.
            if (type == typeof(Brush)) return new SolidColorBrush((Color)typeof(Colors).GetProperty(text).GetValue(null));
            if (type != typeof(Thickness)) return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            double[] n = Array.ConvertAll(text.Split(','), s => double.Parse(s, CultureInfo.InvariantCulture));
            // Exactly four numbers are needed here, and fewer throw; Silverlight's XAML also
            // accepts one uniform value or two.
            return new Thickness(n[0], n[1], n[2], n[3]);
        }
    }

    public class StartupEventArgs : EventArgs { }
    public class RoutedEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public struct Point
    {
        public Point(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public struct Thickness
    {
        public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }

    public enum HorizontalAlignment { Left, Right }
    public enum VerticalAlignment { Top }
    public enum TextWrapping { Wrap }

    public class DependencyProperty
    {
        internal string Name;
    }

    public class DependencyObject
    {
        /// <summary>
        /// Writes the CLR property of the same name through reflection; Silverlight keeps the value
        /// in its dependency property system.
        /// </summary>
        public void SetValue(DependencyProperty dp, object value) => GetType().GetProperty(dp.Name).SetValue(this, value);
    }

    public class UIElement : DependencyObject
    {
        public Transform RenderTransform { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public Thickness Margin { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        readonly Queue<Action> queued = new Queue<Action>();

        /// <summary>
        /// The work only queues until Application.Run drains it after the input; Silverlight's
        /// BeginInvoke returns a DispatcherOperation and runs the work later on the UI thread.
        /// </summary>
        public void BeginInvoke(Action a) => queued.Enqueue(a);

        internal void RunQueued()
        {
            while (queued.Count > 0) queued.Dequeue()();
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
    }

    public class Grid : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
        public Brush Background { get; set; }
    }

    public class Label : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; } = "";
        public bool AcceptsReturn { get; set; }
        public TextWrapping TextWrapping { get; set; }
        public ScrollBarVisibility VerticalScrollBarVisibility { get; set; }
    }

    public enum ScrollBarVisibility { Auto }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }
        public event EventHandler<RoutedEventArgs> Click;

        internal void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class Image : FrameworkElement
    {
        public static readonly DependencyProperty SourceProperty = new DependencyProperty { Name = "Source" };
        public ImageSource Source { get; set; }
        public Stretch Stretch { get; set; }
    }
}

namespace System.Windows.Ink { }
namespace System.Windows.Media.Animation { }

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };
    }

    public static class Colors
    {
        public static Color White { get; } = Color.FromArgb(255, 255, 255, 255);
    }

    public class Brush { }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class PathGeometry
    {
        public List<PathFigure> Figures { get; } = new List<PathFigure>();
    }

    public class PathFigure
    {
        public Point StartPoint { get; set; }
        public List<QuadraticBezierSegment> Segments { get; } = new List<QuadraticBezierSegment>();
    }

    public class QuadraticBezierSegment
    {
        public Point Point1 { get; set; }
        public Point Point2 { get; set; }
    }

    public class ImageSource { }
    public enum Stretch { None }
    public class Transform { }

    public class RotateTransform : Transform
    {
        public double CenterX { get; set; }
        public double CenterY { get; set; }
        public double Angle { get; set; }
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource) { UriSource = uriSource; }
        public Uri UriSource { get; set; }
    }
}

namespace System.Windows.Shapes
{
    /// <summary>
    /// Derives straight from UIElement in this stub, so it has no Name or Margin; Silverlight's
    /// Path derives from Shape, a FrameworkElement.
    /// </summary>
    public class Path : UIElement
    {
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; }
        public PathGeometry Data { get; set; }
    }
}
