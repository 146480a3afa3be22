using SeriesManager.API;
using SeriesManager.Enum;
using SeriesManager.GUI;
using SeriesManager.Model;
using SeriesManager.View;
using SeriesManager.ViewModel;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Windows.Storage;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Xunit;

namespace SeriesManager.Tests
{
    /// <summary>
    /// The app, started once by the host on a folder where Harbour Lights (80101) is subscribed
    /// with episode 801011 watched in the roaming settings but not cached, and Lighthouse Keepers
    /// (80102) only cached. Its standard input is <see cref="Send"/>.
    /// </summary>
    internal sealed class AppSession : TextReader
    {
        public static readonly AppSession Instance = new AppSession();

        private readonly BlockingCollection<string> input = new BlockingCollection<string>();
        private readonly ManualResetEventSlim launched = new ManualResetEventSlim();

        private AppSession()
        {
            Folder = Prepared(true);
            Data = ApplicationData.Current;
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(this);
            new Thread(() => Application.Start(p => new App())) { IsBackground = true }.Start();
            Assert.True(launched.Wait(10000));
            Console.SetOut(console);
            Printed = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            Cached = Directory.GetDirectories(Path.Combine(Folder, "Local")).Select(Path.GetFileName).ToList();
            Loaded = AppX.Instance.Series.ToList();
            Listed = ((SubscriptionViewModel)Page).Series.Select(S => S.ID).ToList();
            Marked = Loaded.SelectMany(S => S.Watched).Select(E => E.ID).ToList();
        }

        public string Folder { get; private set; }

        public ApplicationData Data { get; private set; }

        /// <summary>
        /// What the start printed, what it left cached and loaded, what the start page listed and
        /// the watched marks.
        /// </summary>
        public string[] Printed { get; private set; }

        public List<string> Cached { get; private set; }

        public List<SeriesModel> Loaded { get; private set; }

        public List<int> Listed { get; private set; }

        public List<int> Marked { get; private set; }

        public FrameViewModel Bar
        {
            get { return (FrameViewModel)((FrameView)Window.Current.Content).DataContext; }
        }

        /// <summary>
        /// The view model of the page on show.
        /// </summary>
        public object Page
        {
            get { return ((Page)((FrameView)Window.Current.Content).Navi.Content).DataContext; }
        }

        /// <summary>
        /// The host reads its input once the launch has ended.
        /// </summary>
        public override string ReadLine()
        {
            launched.Set();
            string line;
            return input.TryTake(out line, -1) ? line : null;
        }

        public void Send(string line)
        {
            input.Add(line);
        }

        /// <summary>
        /// A new folder with 80101 subscribed in the roaming settings but not cached, and with 80102
        /// cached when <paramref name="both"/>; the app's language is English.
        /// </summary>
        public static string Prepared(bool both)
        {
            TvdbService.Start();
            string folder = AppDataFolder.Fresh();
            if (both)
                new TVDB().Update(new SeriesModel(80102)).Wait();
            ApplicationData.Current.RoamingSettings.CreateContainer("80101", ApplicationDataCreateDisposition.Always).Values["801011"] = true;
            ApplicationData.Current.RoamingSettings.Values["Language"] = "English";
            return folder;
        }

        /// <summary>
        /// The series that the next start on the session's folder loads.
        /// </summary>
        public SeriesModel Restarted(int id)
        {
            ApplicationData.Current = new ApplicationData(Folder);
            try
            {
                return new TVDB().Load(Languages.English).Result.Single(S => S.ID == id);
            }
            finally
            {
                ApplicationData.Current = Data;
            }
        }

        /// <summary>
        /// Runs the program as the README starts it on <paramref name="folder"/>, with standard
        /// input <paramref name="lines"/>; gives what it printed.
        /// </summary>
        public static string Run(string folder, string argument, string lines)
        {
            var start = new ProcessStartInfo("dotnet", "SeriesManager.dll " + argument)
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            start.Environment["WINRT_APPDATA"] = folder;
            using (Process program = Process.Start(start))
            {
                program.StandardInput.Write(lines);
                program.StandardInput.Close();
                string output = program.StandardOutput.ReadToEnd();
                program.WaitForExit();
                Assert.Equal(0, program.ExitCode);
                return output;
            }
        }

        public static void Until(Func<bool> condition)
        {
            for (int i = 0; i < 500 && !condition(); i++)
                Thread.Sleep(20);
            Assert.True(condition());
        }
    }
}
