// Written by hand in place of what Silverlight's markup compiler generates from MainPage.xaml.
using System;
using System.Windows.Controls;

namespace SilverlightApplication3
{
    public partial class MainPage
    {
        internal Grid LayoutRoot;
        internal Label label1, label2, label3, label4, label5, label6;
        internal TextBox p0x, p0y, p1x, p1y, p2x, p2y, textBox1;
        internal Button button1;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new Uri("/SilverlightApplication3;component/MainPage.xaml", UriKind.Relative));
        }
    }
}
