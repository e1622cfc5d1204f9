// Stand-in for the Silverlight 1.1 browser plug-in: its XAML reader.
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class Xaml
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        // Builds the element tree; an event attribute hooks the method of that name on the root object.
        internal static FrameworkElement Load(string xaml)
        {
            XElement element = XElement.Parse(xaml);
            FrameworkElement root = Create(element);
            Fill(element, root, root);
            return root;
        }

        internal static object Convert(object value, Type type)
        {
            if (type.IsInstanceOfType(value))
                return value;
            // Only the names of the ten Colors fields become colours here, and any other text
            // throws. Silverlight's XAML also reads hex colours such as "#FF0000".
            if (type == typeof(Color))
                return Color.FromName((string)value);
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static FrameworkElement Create(XElement element)
        {
            // x:Class="Namespace.Class;assembly=Name.dll", xmlns "clr-namespace:Namespace;assembly=Name.dll"
            string name = (string)element.Attribute(X + "Class") ?? element.Name.NamespaceName.Replace("clr-namespace:", "").Replace(";", "." + element.Name.LocalName + ";");
            string[] parts = name.Split(';');
            if (parts.Length == 1)
                return (FrameworkElement)Activator.CreateInstance(StandInType(element.Name.LocalName));
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, parts[1].Substring("assembly=".Length));
            return (FrameworkElement)Assembly.LoadFrom(file).CreateInstance(parts[0]);
        }

        private static Type StandInType(string name)
        {
            return typeof(Xaml).Assembly.GetTypes().Single(type => type.IsPublic && type.Name == name);
        }

        private static void Fill(XElement element, FrameworkElement target, FrameworkElement root)
        {
            foreach (XAttribute attribute in element.Attributes().Where(attribute => !attribute.IsNamespaceDeclaration))
            {
                string name = attribute.Name.LocalName;
                EventInfo handled = target.GetType().GetEvent(name);
                if (attribute.Name == X + "Name")
                    target.Name = attribute.Value;
                else if (attribute.Name.Namespace == X)
                    continue;
                else if (name.Contains('.'))
                {
                    string[] owned = name.Split('.');
                    target.SetValue((DependencyProperty)StandInType(owned[0]).GetField(owned[1] + "Property").GetValue(null), attribute.Value);
                }
                else if (handled != null)
                {
                    MethodInfo method = root.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    handled.AddEventHandler(target, Delegate.CreateDelegate(handled.EventHandlerType, root, method));
                }
                else
                {
                    PropertyInfo property = target.GetType().GetProperty(name);
                    property.SetValue(target, Convert(attribute.Value, property.PropertyType));
                }
            }
            // Every child element is made an element and added to a Canvas. A property element
            // such as <Canvas.Background> therefore finds no type here and throws, while
            // Silverlight's XAML sets it as a property.
            foreach (XElement child in element.Elements())
            {
                FrameworkElement item = Create(child);
                Fill(child, item, root);
                ((Canvas)target).Children.Add(item);
            }
        }
    }
}
