/*
 * Shows a progress window whose Percent property is bound through DataContext = this and announced
 * through INotifyPropertyChanged. A background thread sets Percent from 0 to 99 through the UI
 * dispatcher, one step every 20 ms, then calls Api.WaitInit. It then opens MainFrame3 at this
 * window's position on the UI thread and closes this window. The close button shows the
 * MainFrame10 popup on the first click and closes the window on later ones. The popup can itself
 * close this window, and the isClosed flag records that so the thread does not open another
 * MainFrame3.
 */
using System;
using System.Net.Http;
using System.Windows;
using System.Threading;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Controls;
using System.Net.NetworkInformation;

namespace GameDownloadWpf
{
    public partial class MainFrame2 : Window, INotifyPropertyChanged
    {
        private int percent;

        public int Percent
        {
            get { return percent; }
            set
            {
                percent = value;
                OnPropertyChanged();
            }
        }

        public MainFrame2()
        {
            Percent = 0;
            InitializeComponent();
            this.DataContext = this;
            Closed += (s, e) => isClosed = true;

            // IsBackground lets the process exit even while this thread is sleeping or still
            // inside Api.WaitInit.
            Thread thread = new Thread(new ThreadStart(ThreadFunc))
            {
                Name = "MyNoParamThread",
                Priority = ThreadPriority.Highest,
                IsBackground = true
            };
            thread.Start();
        }


        private void StackPanel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }

        private void BtnMinimize_Click(object sender, RoutedEventArgs e)
        {
        }

        private void BtnMaximize_Click(object sender, RoutedEventArgs e)
        {
        }

        private bool isYouhuiShowed = false;
        private long timestamp = 0;
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            if (isYouhuiShowed)
            {
                this.Close();
                return;
            }
            if (timestamp == 0)
            {
                timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            }
            var page = new MainFrame10(7200 - (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - timestamp))
            {
                Owner = this,
            };
            page.ShowDialog();
            isYouhuiShowed = true;
        }


        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void BtnHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Api.OpenLink("http://support.example/chat/pc?noCanClose=1&token=YOUR_CHAT_TOKEN");
            }
            catch
            {
                MessageBox.Show("打开链接失败");
            }
        }

        private bool isClosed = false;
        private void ThreadFunc()
        {
            try
            {
                for (int i = 0; i < 100; i++)
                {
                    // Invoke is synchronous, so the lambda reads i before the loop increments it,
                    // and each step sets that step's value.
                    Application.Current.Dispatcher.Invoke(() => { Percent = i; });
                    Thread.Sleep(20);
                }
            }
            catch (ThreadAbortException exWarn)
            {
                Console.WriteLine("线程被终止：" + exWarn.Message);
            }
            catch (Exception ex)
            {
                Console.WriteLine("线程异常：" + ex.Message);
            }
            // This call runs on the background thread, so time spent here does not block the UI.
            // It is reached even if the loop threw.
            Api.WaitInit();
            // The window switch runs on the UI thread. MainFrame3 is shown at this position before
            // this window closes, unless the discount popup's click has already opened MainFrame3
            // and closed this window.
            Application.Current.Dispatcher.Invoke(() =>
            {
                // If the window was already closed, by the close button or by the popup, nothing
                // is opened.
                if (isClosed)
                {
                    return;
                }
                var p = new MainFrame3
                {
                    Left = this.Left,
                    Top = this.Top,
                };
                p.Show();
                this.Close();
            });
        }
    }
}
