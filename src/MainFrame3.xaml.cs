using System.Windows;

namespace GameDownloadWpf
{
    // The window shown once installing is done: a bare window, as its callers need nothing more.
    public partial class MainFrame3 : Window
    {
        public MainFrame3()
        {
            InitializeComponent();
        }
    }
}
