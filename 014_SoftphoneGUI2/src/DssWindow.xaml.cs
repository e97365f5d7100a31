using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SoftphoneGUI2
{
    /// <summary>
    /// The DSS sheet: 48 flexible keys (4 rows of 12), shown beside the main window by its layout
    /// key. Closing only hides it.
    /// </summary>
    public partial class DssWindow : Window
    {
        /// <summary>
        /// Set when the sheet was shown by the layout key; the engine's DSS-hide notice (kind 35)
        /// then hides the list once.
        /// </summary>
        public bool BefViewFlg;

        public DssWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The flexible key at row in_row, column in_col.
        /// </summary>
        public Button GetKey(int in_row, int in_col)
        {
            return (Button)DssList.Children[in_row * DssList.Columns + in_col];
        }

        public void ListViewVisible(bool in_visible)
        {
            DssList.Visibility = in_visible ? Visibility.Visible : Visibility.Collapsed;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }
    }
}
