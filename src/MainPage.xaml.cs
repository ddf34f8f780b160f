/*
 * Builds a four-level tree of MyItem nodes, three children per node, and binds it to the
 * breadcrumb control. Each node holds a header, a numeric Id and a child collection. A button
 * click reads the items currently in the breadcrumb bar and lists their Ids.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls.Breadcrumb;
using Telerik.Windows.Controls;

namespace SilverlightApplication2
{
    public class MyItem
    {
        #region Members
        /// <summary>
        /// Created once in the constructor and exposed without a setter, so callers add children to
        /// this instance rather than replace it.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<MyItem> items;

        private string m_header;
        private int m_id;
        #endregion Members

        #region Constructors
        public MyItem()
        {
            this.items = new System.Collections.ObjectModel.ObservableCollection<MyItem>();
        }
        #endregion Constructors

        #region Public Properties
        /// <summary>
        /// Gets or sets the Header for the current item.
        /// </summary>
        public string Header
        {
            get { return this.m_header; }
            set { this.m_header = value; }
        }

        /// <summary>
        /// Gets or sets the ID for the current item.
        /// </summary>
        public int Id
        {
            get { return this.m_id; }
            set { this.m_id = value; }
        }

        /// <summary>
        /// Gets or sets the items that are under the current item.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<MyItem> Items
        {
            get { return this.items; }
        }
        #endregion Public Properties
    }



    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();

            // Holds the three roots. Each root has 3 children, 9 grandchildren and 27 leaves, so
            // 120 nodes in all.
            System.Collections.Generic.List<MyItem> items = new System.Collections.Generic.List<MyItem>();

            for (int i = 1; i <= 3; ++i)
            {
                // One decimal digit of the Id holds each level's index: thousands for i, hundreds
                // for j, tens for k and units for l. This works because every index stays between
                // 1 and 3.
                var grp1 = new MyItem { Header = "Item " + i, Id = i * 1000 };

                for (int j = 1; j <= 3; j++)
                {
                    var grp2 = new MyItem
                    {
                        Header = "Item " + i + "." + j,
                        Id = i * 1000 + j * 100
                    };
                    for (int k = 1; k <= 3; k++)
                    {
                        var grp3 = new MyItem
                        {
                            Header = "Item " + i + "." + j + "." + k,
                            Id = i * 1000 + j * 100 + k * 10
                        };

                        for (int l = 1; l <= 3; l++)
                        {
                            var item = new MyItem
                            {
                                Header = "Item " + i + "." + j + "." + k + "." + l,
                                Id = i * 1000 + j * 100 + k * 10 + l
                            };

                            grp3.Items.Add(item);
                        }

                        grp2.Items.Add(grp3);
                    }

                    grp1.Items.Add(grp2);
                }

                items.Add(grp1);
            }

            // Assigned only after the whole tree is built.
            this.myBreadcrumb.ItemsSource = items;

        }


        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Cleared first so that repeated clicks replace the list instead of appending to it.
            this.listBox.Items.Clear();

            // The bar is searched for among myBreadcrumb's children. If none is found,
            // FirstOrDefault returns null and the list stays empty.
            RadBreadcrumbBar breadcrumb = this.myBreadcrumb.ChildrenOfType<RadBreadcrumbBar>().FirstOrDefault();
            if (breadcrumb != null)
            {
                foreach (var item in breadcrumb.Items)
                {
                    MyItem i = item as MyItem;
                    // Entries that are not MyItem are skipped.
                    if (i != null)
                    {
                        this.listBox.Items.Add(i.Id);
                    }
                }
            }
        }
    }
}
