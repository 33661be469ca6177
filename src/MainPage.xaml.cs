/*
 * Draws a quadratic Bezier curve from three points typed into text boxes, then places an arrow
 * image at the curve's end, turned to follow its final direction. The click handler builds the
 * path and passes its three points to Beziercoordinates, which samples the curve near its end,
 * logs each sample with its heading, and uses the last one to place the image and call
 * rotateImage.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
namespace SilverlightApplication3
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
        }
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Clears only the log; curves and arrows from earlier clicks stay in LayoutRoot,
            // because each click adds new children.
            textBox1.Text = "";
            Path bezierPath = new Path();
            bezierPath.Stroke = new SolidColorBrush(Color.FromArgb(100, 255, 100, 255));
            bezierPath.StrokeThickness = 2;
            QuadraticBezierSegment bezierSegment = new QuadraticBezierSegment();
            bezierSegment.Point1 = new Point(Convert.ToDouble(p1x.Text), Convert.ToDouble(p1y.Text));
            bezierSegment.Point2 = new Point(Convert.ToDouble(p2x.Text), Convert.ToDouble(p2y.Text));
            PathFigure myPathFigure = new PathFigure();
            myPathFigure.StartPoint = new Point(Convert.ToDouble(p0x.Text), Convert.ToDouble(p0y.Text));
            myPathFigure.Segments.Add(bezierSegment);
            PathGeometry myPathGeometry = new PathGeometry();
            myPathGeometry.Figures.Add(myPathFigure);
            bezierPath.Data = myPathGeometry;
            LayoutRoot.Children.Add(bezierPath);
            Beziercoordinates(myPathFigure.StartPoint, bezierSegment.Point1, bezierSegment.Point2);
        }
        //Function used to get coordinates using Bezier curve Q(T)=(1-t)^2 * p0 +2t(1-t)*p1 +t^2 * p2 
        private void Beziercoordinates(Point p0, Point p1, Point p2)
        {
            double px = 0;
            double py = 0;
            double oldPX = 0;
            double oldPY = 0;
            double angle = 0;
            // t takes only about 0.99 and 1.0 before it passes 1.001. The first angle is therefore
            // measured from the origin, and only the last one, taken between the two samples,
            // gives the curve's end direction.
            for (double t = .99; t < 1.001; t = t + .01)
            {
                // For example, with p0=(0,0), p1=(100,0), p2=(100,100) and t=1, only the t*t term
                // remains, which gives (100,100), the end point p2.
                px = (1 - t) * (1 - t) * p0.X + 2 * t * (1 - t) * p1.X + t * t * p2.X;
                py = (1 - t) * (1 - t) * p0.Y + 2 * t * (1 - t) * p1.Y + t * t * p2.Y;
                px = Math.Round(px, 3);
                py = Math.Round(py, 3);
                angle = Math.Round(Angle(oldPX, oldPY, px, py), 3);
                textBox1.Text += "Angle = " + angle.ToString() +
                     "Degrees :" + px.ToString() + "," + py.ToString() + "\n";
                
                oldPX = px;
                oldPY = py;
            }
            // px and py hold the last sample, so the margin, together with top-left alignment,
            // puts the image's top-left corner at the curve's end.
            Image image1 = new Image();
            Uri imageUri = new Uri("arrow.jpg", UriKind.Relative);
            ImageSource imageSource = new System.Windows.Media.Imaging.BitmapImage(imageUri);
            image1.Margin = new Thickness(px, py, 0, 0);
            image1.SetValue(Image.SourceProperty, imageSource);
            image1.Width = 36;
            image1.Height = 32;
            image1.Stretch = Stretch.None;
            image1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            image1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            
            LayoutRoot.Children.Add(image1);            
            rotateImage(angle, image1);
        }
        /// <summary>
        /// Returns the heading from the first point to the second in degrees, in the range [0,
        /// 360). Screen y grows downward, so 90 means pointing down. Example: dx=-1 and dy=1 give
        /// atan(-1)+π = 3π/4, which is 135 degrees.
        /// </summary>
        public double Angle(double px1, double py1, double px2, double py2)
        {
            double dx = px2 - px1;
            double dy = py2 - py1;
            double theta = 0;

            // Avoid divide-by-zero:
            if (dx == 0)
            {
                if (dy == 0) theta = 0;
                else if (dy > 0) theta = Math.PI / 2;
                else theta = 3 * Math.PI / 2;
            }
            else if (dy == 0)
            {
                if (dx > 0) theta = 0;
                else theta = Math.PI;
            }
            else
            {
                // Atan only covers -90 to 90 degrees, so π is added for steps that point left and
                // 2π for steps with negative dy, which keeps the result non-negative.
                if (dx < 0) theta = Math.Atan(dy / dx) + Math.PI;
                else if (dy < 0) theta = Math.Atan(dy / dx) + (2 * Math.PI);
                else theta = Math.Atan(dy / dx);
            }
            theta = theta * 180 / Math.PI;
            return theta;
        }
        private void rotateImage(double angle, Image image1)

        {
            try
            {
                RotateTransform rt = new RotateTransform();
                // Rotates about the image's centre, which is (18, 16) for the 36 by 32 size the
                // caller sets.
                rt.CenterX = image1.Width * 0.5;
                rt.CenterY = image1.Height * 0.5;
                rt.Angle = angle;
                image1.RenderTransform = rt;
            }
            catch (Exception)
            { 
            }
        }
    }
}
