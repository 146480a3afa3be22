// Stand-in for the Windows Runtime (Windows.ApplicationModel.Resources): the app's strings, read
// from the Strings/<language>/Resources.resw files it ships beside its program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Windows.ApplicationModel.Resources
{
    public sealed class ResourceLoader
    {
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public ResourceLoader()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Strings");
            if (!Directory.Exists(folder))
                return;
            foreach (string file in Directory.GetFiles(folder, "Resources.resw", SearchOption.AllDirectories))
            {
                foreach (XElement data in XDocument.Load(file).Root.Elements("data"))
                    strings.TryAdd((string)data.Attribute("name"), (string)data.Element("value"));
            }
        }

        /// <summary>
        /// The string of that name; empty for a name the app has none of.
        /// </summary>
        public string GetString(string resource)
        {
            string value;
            return strings.TryGetValue(resource, out value) ? value : "";
        }
    }
}
