using System.IO;
using Windows.Storage;
using Xunit;

// The app's data (ApplicationData.Current) is one per process: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SeriesManager.Tests
{
    internal static class AppDataFolder
    {
        /// <summary>
        /// Starts the app's data afresh in a new empty folder and returns that folder.
        /// </summary>
        public static string Fresh()
        {
            string folder = Directory.CreateTempSubdirectory("seriesmanager").FullName;
            ApplicationData.Current = new ApplicationData(folder);
            return folder;
        }
    }
}
