// The fields that the Silverlight build generates for the named elements of MainPage.xaml.
namespace SilverlightApplication2
{
    public partial class MainPage
    {
        internal Telerik.Windows.Controls.RadBreadcrumb myBreadcrumb;
        internal System.Windows.Controls.ListBox listBox;
    }
}
