// Written by hand in place of what Silverlight's markup compiler generates from App.xaml.
using System;

namespace SilverlightApplication3
{
    public partial class App
    {
        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new Uri("/SilverlightApplication3;component/App.xaml", UriKind.Relative));
        }
    }
}
