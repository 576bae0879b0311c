// Stand-in for the phone's IsolatedStorageSettings: the app's settings, kept in a file of the
// folder that PHONE_STORAGE names (in memory only where it is unset), loaded when the phone starts
// the app and saved when it closes. Values are written with DataContractSerializer.
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static IsolatedStorageSettings ApplicationSettings { get; private set; } = new IsolatedStorageSettings();

        private static string FilePath
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("PHONE_STORAGE");
                return string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, "ApplicationSettings.xml");
            }
        }

        public object this[string key]
        {
            get => values[key];
            set => values[key] = value;
        }

        public bool Contains(string key) => values.ContainsKey(key);

        public void Add(string key, object value) => values.Add(key, value);

        public bool Remove(string key) => values.Remove(key);

        public void Save()
        {
            var path = FilePath;
            if (path == null)
            {
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            new XElement("Settings", values.Select(pair =>
            {
                var value = new XDocument();
                using (var writer = value.CreateWriter())
                {
                    new DataContractSerializer(pair.Value.GetType()).WriteObject(writer, pair.Value);
                }
                return new XElement("Setting", new XAttribute("Key", pair.Key),
                    new XAttribute("Type", pair.Value.GetType().AssemblyQualifiedName), value.Root);
            })).Save(path);
        }

        /// <summary>The phone starting the app: the settings of its last run, or none.</summary>
        internal static void Load()
        {
            ApplicationSettings = new IsolatedStorageSettings();
            var path = FilePath;
            if (path == null || !File.Exists(path))
            {
                return;
            }
            foreach (var setting in XElement.Load(path).Elements())
            {
                var type = Type.GetType(setting.Attribute("Type").Value, true);
                using var reader = setting.Elements().First().CreateReader();
                ApplicationSettings.values[setting.Attribute("Key").Value] = new DataContractSerializer(type).ReadObject(reader);
            }
        }
    }
}
