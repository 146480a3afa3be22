// Stand-in for the Windows Runtime (Windows.Storage.ApplicationData): the app's data on plain .NET.
// All of it lies below one folder, named by the environment variable WINRT_APPDATA
// ("AppData" in the working folder when unset): Local/ is the local folder, roaming.json holds
// the roaming settings.
using System;
using System.IO;

namespace Windows.Storage
{
    /// <summary>
    /// The app's local folder and roaming settings.
    /// </summary>
    public sealed class ApplicationData
    {
        private static ApplicationData current;

        /// <summary>
        /// Opens the app's data below <paramref name="folder"/>, as the host does when the app starts.
        /// </summary>
        public ApplicationData(string folder)
        {
            LocalFolder = new StorageFolder(Directory.CreateDirectory(Path.Combine(folder, "Local")).FullName);
            RoamingSettings = ApplicationDataContainer.Open(Path.Combine(folder, "roaming.json"));
        }

        /// <summary>
        /// The running app's data; the host may open it anew, as on a restart.
        /// </summary>
        public static ApplicationData Current
        {
            get { return current ?? (current = new ApplicationData(Environment.GetEnvironmentVariable("WINRT_APPDATA") ?? "AppData")); }
            set { current = value; }
        }

        public StorageFolder LocalFolder { get; private set; }

        public ApplicationDataContainer RoamingSettings { get; private set; }
    }

    public enum ApplicationDataCreateDisposition
    {
        Always
    }
}
