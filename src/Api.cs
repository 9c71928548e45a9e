using System;
using System.IO;
using System.Diagnostics;
using System.Text.Json;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace GameDownloadWpf
{
    public class GameData
    {
        // The price in cents.
        public int money { get; set; }
    }

    public static class Api
    {
        private static Task initTask;

        // Empty until the setup started by AsyncInit has loaded GameData.json.
        public static List<GameData> GameDataList { get; private set; } = new List<GameData>();

        public static void AsyncInit()
        {
            initTask = Task.Run(() =>
            {
                string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "GameData.json"));
                GameDataList = JsonSerializer.Deserialize<List<GameData>>(json);
            });
        }

        public static void WaitInit()
        {
            initTask.Wait();
        }

        // Opens the URL with the system's default handler; a failure throws to the caller.
        public static void OpenLink(string url)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}
