// Stand-in for the Windows Runtime (Windows.Storage.ApplicationDataContainer): settings kept in
// a JSON file, written on every change. Values keep their type (bool, int or string).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Windows.Storage
{
    /// <summary>
    /// A settings container: values and named child containers.
    /// </summary>
    public sealed class ApplicationDataContainer
    {
        private readonly Dictionary<string, ApplicationDataContainer> containers = new Dictionary<string, ApplicationDataContainer>();
        private readonly Action save;

        private ApplicationDataContainer(Action save)
        {
            this.save = save;
            Values = new ApplicationDataContainerSettings(save);
        }

        public ApplicationDataContainerSettings Values { get; private set; }

        public IReadOnlyDictionary<string, ApplicationDataContainer> Containers
        {
            get { return containers; }
        }

        public ApplicationDataContainer CreateContainer(string name, ApplicationDataCreateDisposition disposition)
        {
            ApplicationDataContainer container;
            if (!containers.TryGetValue(name, out container))
            {
                containers[name] = container = new ApplicationDataContainer(save);
                save();
            }
            return container;
        }

        public void DeleteContainer(string name)
        {
            if (containers.Remove(name))
            {
                save();
            }
        }

        /// <summary>
        /// Reads the settings stored in <paramref name="file"/>; every later change rewrites it.
        /// </summary>
        internal static ApplicationDataContainer Open(string file)
        {
            ApplicationDataContainer root = null;
            root = new ApplicationDataContainer(() => File.WriteAllText(file, JsonSerializer.Serialize(root.ToData())));
            if (File.Exists(file))
            {
                root.Read(JsonDocument.Parse(File.ReadAllText(file)).RootElement);
            }
            return root;
        }

        private Dictionary<string, object> ToData()
        {
            return new Dictionary<string, object>
            {
                { "Values", Values },
                { "Containers", containers.ToDictionary(C => C.Key, C => C.Value.ToData()) }
            };
        }

        private void Read(JsonElement data)
        {
            foreach (JsonProperty value in data.GetProperty("Values").EnumerateObject())
            {
                JsonElement element = value.Value;
                // Values are read back only as string, int or bool, so any other number or kind of
                // value in the file throws here, while Windows settings also hold other value
                // types.
                Values.Load(value.Name, element.ValueKind == JsonValueKind.String ? element.GetString()
                    : element.ValueKind == JsonValueKind.Number ? (object)element.GetInt32() : element.GetBoolean());
            }
            foreach (JsonProperty container in data.GetProperty("Containers").EnumerateObject())
            {
                containers[container.Name] = new ApplicationDataContainer(save);
                containers[container.Name].Read(container.Value);
            }
        }
    }

    /// <summary>
    /// A container's values; setting one writes the settings.
    /// </summary>
    public sealed class ApplicationDataContainerSettings : Dictionary<string, object>
    {
        private readonly Action save;

        internal ApplicationDataContainerSettings(Action save)
        {
            this.save = save;
        }

        public new object this[string key]
        {
            // A missing key throws KeyNotFoundException here, while Windows settings give null for
            // a name never set.
            get { return base[key]; }
            // Only this setter writes the settings file; Add, Remove and Clear inherited from
            // Dictionary change the values without saving, unlike Windows, which keeps every
            // change to a container's values.
            set
            {
                base[key] = value;
                save();
            }
        }

        internal void Load(string key, object value)
        {
            base[key] = value;
        }
    }
}
