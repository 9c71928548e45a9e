/*
 * Shows a modal popup with a price offer and a countdown, refreshed on the UI thread by a
 * one-second DispatcherTimer. The price text comes from the first entry of Api.GameDataList and
 * keeps its markup text when that list is empty. Clicking the image opens MainFrame3 at the
 * owner's position and closes both this popup and its owner.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media.Animation;

namespace GameDownloadWpf
{
    public partial class MainFrame10 : Window
    {
        private DispatcherTimer timer;
        private long remainSeconds = 7200;

        public MainFrame10(long seconds = 7200)
        {
            InitializeComponent();
            if (Api.GameDataList.Count > 0)
            {
                var item = Api.GameDataList[0];
                // money is divided by 100, and (int)(x*10)/10.0 truncates to one decimal. For
                // money 1234, the offer 12.34 becomes 12.3, and the shown full price 92.34 becomes
                // 92.3.
                txtBlock.Text = "恭喜您已经获得新人限时优惠，价格¥" + ((int)((item.money / 100.0 + 80) * 10) / 10.0) + "，现立减80元，仅需¥" + ((int)(item.money / 100.0 * 10) / 10.0);
            }

            remainSeconds = seconds;

            // 初始化定时器（每秒执行一次）
            timer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(1)
            };
            timer.Tick += Timer_Tick;
            timer.Start();
            // Stopped once the popup has closed, however it closes.
            Closed += (s, e) => timer.Stop();
        }

        // 定时器执行逻辑
        private void Timer_Tick(object sender, EventArgs e)
        {
            remainSeconds--;

            // 计算时：分：秒
            long hours = remainSeconds / 3600;
            // For 7199 seconds, hours is 1, minutes is (7199-3600)/60 = 59 and seconds is 59,
            // shown as 01:59:59.
            long minutes = (remainSeconds - hours * 3600) / 60;
            long seconds = remainSeconds % 60;

            // 更新UI
            timerHour.Text = hours.ToString("D2");
            timerMinute.Text = minutes.ToString("D2");
            timerSecond.Text = seconds.ToString("D2");
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var page = new MainFrame3();
            if (this.Owner != null)
            {
                page.Left = this.Owner.Left;
                page.Top = this.Owner.Top;
            }
            page.Show();
            this.Close();
            if (this.Owner != null)
            {
                this.Owner.Close();
            }
        }
    }
}
