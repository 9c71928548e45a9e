using System;
using System.IO;
using System.Threading;
using System.Runtime.Versioning;
using GameDownloadWpf;
using Xunit;

public class ApiTests
{
    [Fact]
    public void SetupLoadsTheGameDataFileForTheDiscountPrice()
    {
        Api.AsyncInit();
        Api.WaitInit();

        Assert.Equal(1990, Assert.Single(Api.GameDataList).money);
    }

    // xdg-open is how .NET opens a URL on Linux, so this test is for Linux.
    [Fact]
    [SupportedOSPlatform("linux")]
    public void OpenLinkHandsTheWholeUrlToTheSystemOpener()
    {
        // .NET takes the first xdg-open on PATH; this one writes down the URL it gets.
        string dir = Directory.CreateTempSubdirectory().FullName;
        string opener = Path.Combine(dir, "xdg-open");
        string received = Path.Combine(dir, "received.txt");
        File.WriteAllText(opener, "#!/bin/sh\nprintf '%s' \"$1\" > \"$0.tmp\" && mv \"$0.tmp\" '" + received + "'\n");
        File.SetUnixFileMode(opener, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        string path = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("PATH", dir + Path.PathSeparator + path);
        string url = "http://support.example/chat/pc?noCanClose=1&token=YOUR_CHAT_TOKEN";
        try
        {
            Api.OpenLink(url);
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
        }

        for (int i = 0; i < 100 && !File.Exists(received); i++)
        {
            Thread.Sleep(100);
        }
        Assert.Equal(url, File.ReadAllText(received));
    }
}
