using System.Windows;

namespace GameDownloadWpf
{
    // The agreement dialog: a bare window, as its caller needs nothing more.
    public partial class MainFrame8 : Window
    {
        public MainFrame8()
        {
            InitializeComponent();
        }
    }
}
