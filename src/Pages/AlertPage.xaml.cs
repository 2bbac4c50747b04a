/*
 * Shows a caption on a page hosted by the NUI_Window passed in at construction, and closes that
 * window from the page's button click handler.
 */
using System.Windows;
using System.Windows.Controls;
using NUI2LIB.Windowed;

namespace NUI2LIB.Pages
{
    /// <summary>
    /// Interaction logic for AlertPage.xaml
    /// </summary>
    public partial class AlertPage : Page
    {
        NUI_Window nui_window;
        public AlertPage(NUI_Window nw, string caption)
        {
            InitializeComponent();
            nui_window = nw;
            al_caption.Text = caption;
        }

        private void Button_Clicked(object sender, RoutedEventArgs e)
        {
            nui_window.Close();
        }
    }
}
