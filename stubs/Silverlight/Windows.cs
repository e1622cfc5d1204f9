// Stand-in for the Silverlight 1.1 browser plug-in: the element types that the pages use.
// It keeps the element tree and draws nothing; Host prints the tree.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows
{
    public class DependencyProperty
    {
        internal readonly Type Type;

        internal DependencyProperty(Type type)
        {
            Type = type;
        }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        // The value is converted to the property's type, as a XAML attribute is.
        public void SetValue(DependencyProperty property, object value)
        {
            values[property] = Xaml.Convert(value, property.Type);
        }

        /// <summary>
        /// An unset property gives null here, so Host prints no left or top for it. Silverlight's
        /// public GetValue gives the property's default value instead, such as 0 for Canvas.Left.
        /// </summary>
        internal object GetValue(DependencyProperty property)
        {
            values.TryGetValue(property, out object value);
            return value;
        }
    }

    public enum Visibility { Visible, Collapsed }

    public struct Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }
    }

    public class FrameworkElement : DependencyObject
    {
        public string Name { get; internal set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public string Tag { get; set; }
        public Visibility Visibility { get; set; }

        public event EventHandler Loaded;
        public event MouseEventHandler MouseEnter;
        public event EventHandler MouseLeave;
        public event MouseEventHandler MouseLeftButtonUp;

        internal virtual IEnumerable<FrameworkElement> Items => Enumerable.Empty<FrameworkElement>();

        // This element and all below it, parents before children.
        internal IEnumerable<FrameworkElement> Tree()
        {
            return new[] { this }.Concat(Items.SelectMany(item => item.Tree()));
        }

        public object FindName(string name)
        {
            return Tree().FirstOrDefault(element => element.Name == name);
        }

        internal void Raise(string command)
        {
            switch (command)
            {
                case "loaded": Loaded?.Invoke(this, EventArgs.Empty); break;
                case "enter": MouseEnter?.Invoke(this, new MouseEventArgs()); break;
                case "leave": MouseLeave?.Invoke(this, EventArgs.Empty); break;
                case "up": MouseLeftButtonUp?.Invoke(this, new MouseEventArgs()); break;
                default: throw new ArgumentException("unknown command " + command);
            }
        }
    }
}

namespace System.Windows.Controls
{
    public class Canvas : FrameworkElement
    {
        public static readonly DependencyProperty LeftProperty = new DependencyProperty(typeof(double));
        public static readonly DependencyProperty TopProperty = new DependencyProperty(typeof(double));

        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
        public Brush Background { get; set; }

        internal override IEnumerable<FrameworkElement> Items => Children;
    }

    public class Control : FrameworkElement
    {
        private FrameworkElement content;

        // FindName on the control searches the tree loaded here.
        protected FrameworkElement InitializeFromXaml(string xaml)
        {
            return content = Xaml.Load(xaml);
        }

        internal override IEnumerable<FrameworkElement> Items => content == null ? base.Items : new[] { content };
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
        public double FontSize { get; set; }
    }
}

namespace System.Windows.Shapes
{
    public class Shape : FrameworkElement
    {
        public Brush Fill { get; set; }
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; }
    }

    public class Line : Shape
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
    }

    public class Ellipse : Shape
    {
    }

    public class Rectangle : Shape
    {
    }
}

namespace System.Windows.Input
{
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public class MouseEventArgs : EventArgs
    {
    }
}

// Named only in the pages' using directives.
namespace System.Windows.Ink
{
    internal class Placeholder
    {
    }
}

namespace System.Windows.Media.Animation
{
    internal class Placeholder
    {
    }
}
