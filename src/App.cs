using System;
using System.Windows;
using System.Diagnostics;
using System.Diagnostics.Tracing;

namespace GameDownloadWpf
{
    public class App : Application
    {
        [System.STAThreadAttribute]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.1.0")]
        public static void Main()
        {
            App app = new App();
            app.InitializeComponent();
            app.Run();
        }

        public App()
        {
            PresentationTraceSources.Refresh();

            PresentationTraceSources.MarkupSource.Switch.Level = SourceLevels.All;
            PresentationTraceSources.DataBindingSource.Switch.Level = SourceLevels.All;

            this.DispatcherUnhandledException += (s, e) =>
            {
                System.IO.File.WriteAllText("exception.txt", "启动异常：" + e.Exception.ToString());
                e.Handled = true;
                Environment.Exit(0);
            };
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.1.0")]
        public void InitializeComponent()
        {
            this.StartupUri = new System.Uri("MainFrame1.xaml", System.UriKind.Relative);
        }
    }
}
