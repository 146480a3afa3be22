// Stand-in for the Windows Runtime (Windows.Storage files and folders): real files and folders
// on plain .NET; the asynchronous members complete at once.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IOPath = System.IO.Path;

namespace Windows.Storage
{
    public interface IStorageItem
    {
        Task DeleteAsync(StorageDeleteOption option);
    }

    public sealed class StorageFolder : IStorageItem
    {
        internal StorageFolder(string path)
        {
            Path = path;
        }

        public string Name
        {
            get { return IOPath.GetFileName(Path); }
        }

        public string Path { get; private set; }

        public Task DeleteAsync(StorageDeleteOption option)
        {
            Directory.Delete(Path, true);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The file or folder of that name, or null where there is none.
        /// </summary>
        public Task<IStorageItem> TryGetItemAsync(string name)
        {
            string path = IOPath.Combine(Path, name);
            IStorageItem item = null;
            if (Directory.Exists(path))
                item = new StorageFolder(path);
            else if (File.Exists(path))
                item = new StorageFile(path);
            return Task.FromResult(item);
        }

        /// <summary>
        /// The file of that name; throws <see cref="FileNotFoundException"/> where there is none.
        /// </summary>
        public Task<StorageFile> GetFileAsync(string name)
        {
            string path = IOPath.Combine(Path, name);
            if (!File.Exists(path))
                throw new FileNotFoundException(null, path);
            return Task.FromResult(new StorageFile(path));
        }

        public Task<StorageFolder> CreateFolderAsync(string name)
        {
            // An existing folder of that name is returned here, while Windows, whose default for
            // this overload is to fail if the item exists, throws.
            return Task.FromResult(new StorageFolder(Directory.CreateDirectory(IOPath.Combine(Path, name)).FullName));
        }

        public Task<StorageFile> CreateFileAsync(string name, CreationCollisionOption options)
        {
            string path = IOPath.Combine(Path, name);
            new FileStream(path, FileMode.CreateNew).Dispose();
            return Task.FromResult(new StorageFile(path));
        }

        public Task<IReadOnlyList<StorageFolder>> GetFoldersAsync()
        {
            IReadOnlyList<StorageFolder> folders = Directory.GetDirectories(Path).Select(P => new StorageFolder(P)).ToList();
            return Task.FromResult(folders);
        }
    }

    public sealed class StorageFile : IStorageItem
    {
        internal StorageFile(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public Task DeleteAsync(StorageDeleteOption option)
        {
            File.Delete(Path);
            return Task.CompletedTask;
        }
    }

    public static class FileIO
    {
        public static Task<string> ReadTextAsync(StorageFile file)
        {
            return File.ReadAllTextAsync(file.Path);
        }

        public static Task WriteTextAsync(StorageFile file, string contents)
        {
            return File.WriteAllTextAsync(file.Path, contents);
        }
    }

    public enum CreationCollisionOption
    {
        FailIfExists = 2
    }

    public enum StorageDeleteOption
    {
        PermanentDelete = 1
    }
}
