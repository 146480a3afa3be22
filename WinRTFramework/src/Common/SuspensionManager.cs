using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.UI.Xaml.Controls;

namespace WinRTFramework.Common
{
    /// <summary>
    /// Keeps the session state and saves it, with the navigation state of the registered frames,
    /// to the local folder when the app is suspended.
    /// </summary>
    public static class SuspensionManager
    {
        private const string SessionStateFilename = "_sessionState.xml";

        private static readonly Dictionary<string, Frame> _frames = new Dictionary<string, Frame>();

        static SuspensionManager()
        {
            SessionState = new Dictionary<string, object>();
            KnownTypes = new List<Type>();
        }

        /// <summary>
        /// State of the current session; its values must be serializable with <see cref="KnownTypes"/>.
        /// </summary>
        public static Dictionary<string, object> SessionState { get; private set; }

        /// <summary>
        /// Types, beyond the primitive ones, that the session state holds.
        /// </summary>
        public static List<Type> KnownTypes { get; private set; }

        /// <summary>
        /// Saves the frame's navigation state with the session under <paramref name="key"/>;
        /// false when the key is taken.
        /// </summary>
        internal static bool RegisterFrame(Frame frame, string key)
        {
            return _frames.TryAdd(key, frame);
        }

        /// <summary>
        /// Writes the session state, with each registered frame's navigation state under
        /// "Frame-" and its key.
        /// </summary>
        public static async Task SaveAsync()
        {
            try
            {
                foreach (KeyValuePair<string, Frame> frame in _frames)
                    SessionState["Frame-" + frame.Key] = frame.Value.GetNavigationState();

                var stream = new MemoryStream();
                new DataContractSerializer(typeof(Dictionary<string, object>), KnownTypes).WriteObject(stream, SessionState);
                await File.WriteAllBytesAsync(Path.Combine(ApplicationData.Current.LocalFolder.Path, SessionStateFilename), stream.ToArray());
            }
            catch (Exception e)
            {
                throw new SuspensionManagerException(e);
            }
        }
    }

    public class SuspensionManagerException : Exception
    {
        public SuspensionManagerException(Exception e)
            : base("SuspensionManager failed", e)
        {
        }
    }
}
