// Stand-in for Silverlight's XAML parser (System.Windows.Markup.XamlReader, and what
// Application.LoadComponent does with a page's XAML): elements are created by reflection and
// attributes set as properties; what the stand-in does not model is skipped.
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    public static class XamlReader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        public static object Load(string xaml) => Load(XElement.Parse(xaml), null);

        /// <summary>Applies the root element to the component (or to a new object when there is
        /// none) and gives the component the x:Names found under it.</summary>
        internal static object Load(XElement root, object component)
        {
            var names = new Dictionary<string, object>();
            var result = component ?? Create(root.Name);
            Fill(result, root, component, names);
            if (component is FrameworkElement element)
            {
                element.NameScope = names;
            }
            return result;
        }

        private static object Create(XName name)
        {
            IEnumerable<Type> candidates;
            if (name.Namespace == Presentation)
            {
                candidates = typeof(XamlReader).Assembly.GetExportedTypes()
                    .Where(t => t.Name == name.LocalName && t.Namespace.StartsWith("System.Windows"));
            }
            else
            {
                // clr-namespace:N;assembly=A finds N in any loaded assembly; A is not needed.
                var ns = name.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0];
                candidates = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(ns + "." + name.LocalName));
            }
            var type = candidates.FirstOrDefault(t => t != null)
                ?? throw new InvalidOperationException("Unknown XAML element " + name);
            return Activator.CreateInstance(type);
        }

        private static void Fill(object target, XElement element, object component, Dictionary<string, object> names)
        {
            var type = target.GetType();
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                var name = attribute.Name.LocalName;
                if (attribute.Name.Namespace == X)
                {
                    if (name == "Name")
                    {
                        names[attribute.Value] = target;
                        ((FrameworkElement)target).Name = attribute.Value;
                    }
                    continue;
                }
                if (name.Contains('.'))
                {
                    continue; // attached properties are not modelled
                }
                var handlerEvent = type.GetEvent(name);
                if (handlerEvent != null)
                {
                    var method = component?.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        ?? throw new InvalidOperationException("No handler " + attribute.Value + " for " + name);
                    handlerEvent.AddEventHandler(target, Delegate.CreateDelegate(handlerEvent.EventHandlerType, component, method));
                    continue;
                }
                var value = Value(attribute.Value);
                var property = type.GetProperty(name);
                // Attributes naming no writable property are skipped silently here, whereas
                // Silverlight's parser stops with a XamlParseException.
                if (property == null || !property.CanWrite)
                {
                    continue;
                }
                if (value is string text && property.PropertyType == typeof(double))
                {
                    value = double.Parse(text, CultureInfo.InvariantCulture);
                }
                else if (value is string member && property.PropertyType.IsEnum)
                {
                    value = Enum.Parse(property.PropertyType, member);
                }
                // Values other than plain strings for double or enum properties must already have
                // the property's type, else they are dropped. Silverlight converts other strings,
                // such as colours or thicknesses, with type converters.
                if (property.PropertyType.IsInstanceOfType(value))
                {
                    property.SetValue(target, value);
                }
            }

            foreach (var child in element.Elements())
            {
                var dot = child.Name.LocalName.IndexOf('.');
                if (dot < 0)
                {
                    AddChild(target, Child(child, component, names));
                    continue;
                }
                // A property element: <Type.Property>
                var property = type.GetProperty(child.Name.LocalName.Substring(dot + 1));
                if (property == null)
                {
                    continue;
                }
                foreach (var item in child.Elements())
                {
                    var value = Child(item, component, names);
                    var key = item.Attribute(X + "Key");
                    var current = property.GetValue(target);
                    if (key != null && current is IDictionary dictionary)
                    {
                        dictionary[key.Value] = value;
                    }
                    else if (current is IList list)
                    {
                        list.Add(value);
                    }
                    else
                    {
                        property.SetValue(target, value);
                    }
                }
            }
        }

        private static object Child(XElement element, object component, Dictionary<string, object> names)
        {
            var child = Create(element.Name);
            Fill(child, element, component, names);
            return child;
        }

        private static void AddChild(object parent, object child)
        {
            // Children are placed by trying these property names in turn and then Content;
            // Silverlight's parser uses the type's ContentProperty attribute instead.
            foreach (var collection in new[] { "Children", "Items", "KeyFrames" })
            {
                if (parent.GetType().GetProperty(collection)?.GetValue(parent) is IList list)
                {
                    list.Add(child);
                    return;
                }
            }
            var content = parent.GetType().GetProperty("Content")
                ?? throw new InvalidOperationException(parent.GetType().Name + " takes no child element");
            content.SetValue(parent, child);
        }

        /// <summary>A plain value, {StaticResource K}, or {Binding Path=A.B, Source={StaticResource K}} read once.</summary>
        private static object Value(string text)
        {
            if (!text.StartsWith('{'))
            {
                return text;
            }
            var resource = Regex.Match(text, @"^\{StaticResource\s+(\w+)\s*\}$");
            if (resource.Success)
            {
                return Application.Current.Resources[resource.Groups[1].Value];
            }
            var binding = Regex.Match(text, @"^\{Binding\s+(?:Path=)?([\w.]+)\s*,\s*Source=(\{.*\})\s*\}$");
            if (!binding.Success)
            {
                throw new InvalidOperationException("Markup not modelled: " + text);
            }
            // The source path is read here at load time and the result is stored, so later changes
            // to the source never reach the target, unlike a Silverlight Binding.
            var value = Value(binding.Groups[2].Value);
            foreach (var part in binding.Groups[1].Value.Split('.'))
            {
                value = value.GetType().GetProperty(part, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(value);
            }
            return value;
        }
    }
}
