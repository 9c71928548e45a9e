/*
 * Runs the first window. The agree button opens MainFrame8 as a modal child, the install button
 * replaces this window with MainFrame2 at the same screen position, and the help button opens a
 * support link through Api. The first close click shows the MainFrame10 countdown popup as a modal
 * dialog instead of closing, and only a later click closes the window. Construction calls
 * Api.AsyncInit, and MainFrame2 calls Api.WaitInit before it moves on.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace GameDownloadWpf
{
    public partial class MainFrame1 : Window
    {
        public MainFrame1()
        {
            this.InitializeComponent();
            Api.AsyncInit();
            this.AllowDrop = false;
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
            // On the first click timestamp has just been set, so the difference is 0 and the popup
            // counts down from 7200 seconds (02:00:00).
            var page = new MainFrame10(7200 - (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - timestamp))
            {
                Owner = this,
            };
            // ShowDialog blocks until the popup closes. The popup's image click may already have
            // closed this window as its owner.
            page.ShowDialog();
            isYouhuiShowed = true;
        }

        private void BtnAgree_Click(object sender, RoutedEventArgs e)
        {
            var page = new MainFrame8
            {
                Owner = this,
            };
            page.ShowDialog();
        }

        private void BtnInstall_Click(object sender, RoutedEventArgs e)
        {
            // The new window is placed at this window's position before this window closes.
            var page = new MainFrame2
            {
                Left = this.Left,
                Top = this.Top,
            };
            page.Show();
            this.Close();
        }

        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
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

        private void StackPanel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }
    }
}
