// Stand-in for Android.Content.Res (Resources, Configuration) and the framework's Android.Resource ids. The
// app's resources are read at run time from the designer assembly (_Microsoft.Android.Resource.Designer):
// ids map to type and name through ResourceConstant's nested classes, files are its embedded resources
// "Resources/<type>/<file>" (see /work/notes/CONTRACT.md).
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public Java.Util.Locale Locale => Java.Util.Locale.Default;
        /// <summary>
        /// Always 1 in this stub; on Android it follows the user's font size setting.
        /// </summary>
        public float FontScale => 1f;
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// These metrics are fixed in this stub; on Android they come from the device's screen.
        /// </summary>
        public float Density => 1f;
        public int WidthPixels => 1080;
        public int HeightPixels => 2340;
    }

    public class Resources : Java.Lang.Object
    {
        /// <summary>
        /// This shared instance reads the app's own resources in this stub; Android's system
        /// resources give only framework resources, never the app's.
        /// </summary>
        public static Resources System { get; } = new();

        public Configuration Configuration { get; } = new();
        public DisplayMetrics DisplayMetrics { get; } = new();

        /// <summary>
        /// String values come back as their XML text, without the escape and whitespace processing
        /// Android's resource compiler applies.
        /// </summary>
        public virtual string GetString(int id) => ResourceTable.Value("string", id) ?? throw new NotFoundException($"String resource 0x{id:x8}");

        public virtual int GetColor(int id, Theme theme) =>
            ResourceTable.ParseColor(ResourceTable.Value("color", id) ?? throw new NotFoundException($"Color resource 0x{id:x8}"));

        /// <summary>
        /// The package is ignored and the name must be the bare entry name; Android also accepts
        /// "type/name" or "package:type/name" in the name.
        /// </summary>
        public virtual int GetIdentifier(string name, string defType, string defPackage) => ResourceTable.Id(defType, name);

        public string GetResourceEntryName(int id) => ResourceTable.Name(id)?.name ?? throw new NotFoundException($"Resource 0x{id:x8}");

        public Stream OpenRawResource(int id) => ResourceTable.Open(id) ?? throw new NotFoundException($"Raw resource 0x{id:x8}");

        public class Theme : Java.Lang.Object
        {
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }

    /// <summary>The app's resources as the designer assembly holds them.</summary>
    internal static class ResourceTable
    {
        private static readonly Dictionary<string, string> TypeNames = new()
        {
            ["Animation"] = "anim", ["Attribute"] = "attr", ["Boolean"] = "bool", ["Dimension"] = "dimen",
        };

        private static readonly Lazy<Assembly> _designer = new(() =>
        {
            try { return Assembly.Load("_Microsoft.Android.Resource.Designer"); }
            catch (FileNotFoundException) { return null; }
        });

        private static readonly Lazy<(Dictionary<int, (string type, string name)> byId, Dictionary<(string, string), int> byName)> _ids = new(() =>
        {
            var byId = new Dictionary<int, (string, string)>();
            var byName = new Dictionary<(string, string), int>();
            var constants = _designer.Value?.GetType("_Microsoft.Android.Resource.Designer.ResourceConstant");
            foreach (var nested in constants?.GetNestedTypes() ?? [])
            {
                var type = TypeNames.GetValueOrDefault(nested.Name) ?? nested.Name.ToLowerInvariant();
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral && f.FieldType == typeof(int)))
                {
                    var id = (int)field.GetRawConstantValue()!;
                    byId.TryAdd(id, (type, field.Name));
                    byName[(type, field.Name)] = id;
                }
            }
            return (byId, byName);
        });

        private static readonly Lazy<Dictionary<(string type, string name), string>> _values = new(() =>
        {
            var values = new Dictionary<(string, string), string>();
            var assembly = _designer.Value;
            foreach (var resource in assembly?.GetManifestResourceNames().Where(n => n.StartsWith("Resources/values/") && n.EndsWith(".xml")) ?? [])
            {
                using var stream = assembly!.GetManifestResourceStream(resource)!;
                foreach (var element in XDocument.Load(stream).Root!.Elements())
                {
                    var name = (string)element.Attribute("name");
                    if (name == null) continue;
                    var type = element.Name.LocalName == "item" ? (string)element.Attribute("type") ?? "item" : element.Name.LocalName;
                    values[(type, name.Replace('.', '_'))] = element.Value;
                }
            }
            return values;
        });

        public static (string type, string name)? Name(int id) => _ids.Value.byId.TryGetValue(id, out var n) ? n : null;

        public static int Id(string type, string name) => _ids.Value.byName.GetValueOrDefault((type, name));

        /// <summary>"@type/name" or "@+type/name" to its id; 0 when unknown.</summary>
        public static int Reference(string reference)
        {
            var parts = reference.TrimStart('@', '+').Split('/');
            return parts.Length == 2 ? Id(parts[0], parts[1]) : 0;
        }

        /// <summary>A value from Resources/values, references followed.</summary>
        public static string Value(string type, int id) => Name(id) is { } n && n.type == type ? Resolve(_values.Value.GetValueOrDefault((type, n.name))) : null;

        /// <summary>A literal as is; "@string/x" and the like to the value they name.</summary>
        public static string Resolve(string text)
        {
            for (var i = 0; i < 10 && text != null && text.StartsWith('@'); i++)
            {
                var parts = text.TrimStart('@', '+').Split('/');
                if (parts.Length != 2) break;
                text = _values.Value.GetValueOrDefault((parts[0], parts[1]));
            }
            return text;
        }

        /// <summary>The file of a layout, drawable, raw ... resource.</summary>
        public static Stream Open(int id)
        {
            if (Name(id) is not { } n) return null;
            var assembly = _designer.Value!;
            var prefix = $"Resources/{n.type}/{n.name}.";
            var resource = assembly.GetManifestResourceNames().FirstOrDefault(r => r.StartsWith(prefix) && !r.Substring(prefix.Length).Contains('/'));
            return resource == null ? null : assembly.GetManifestResourceStream(resource);
        }

        /// <summary>#RGB, #ARGB, #RRGGBB or #AARRGGBB to an ARGB int.</summary>
        public static int ParseColor(string text)
        {
            var hex = text.Trim().TrimStart('#');
            if (hex.Length <= 4) hex = string.Concat(hex.Select(c => $"{c}{c}"));
            var value = uint.Parse(hex, NumberStyles.HexNumber);
            return (int)(hex.Length == 6 ? value | 0xFF000000 : value);
        }
    }
}

namespace Android
{
    /// <summary>The framework's own resource ids.</summary>
    public static class Resource
    {
        public static class Id
        {
            public const int Message = 0x0102000b;
            public const int Text1 = 0x01020014;
            public const int Text2 = 0x01020015;
            public const int Content = 0x01020002;
            public const int Home = 0x0102002c;
        }

        public static class Layout
        {
            public const int SimpleListItem1 = 0x01090003;
        }
    }
}
