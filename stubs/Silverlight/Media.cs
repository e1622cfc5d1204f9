// Stand-in for the Silverlight 1.1 browser plug-in: brushes and colours.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace System.Windows.Media
{
    public struct Color
    {
        private readonly uint argb;

        internal Color(uint argb)
        {
            this.argb = argb;
        }

        // A colour of Colors by its name, in any case; an unknown name throws.
        internal static Color FromName(string name)
        {
            FieldInfo field = typeof(Colors).GetField(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            if (field == null)
                throw new ArgumentException("unknown colour " + name);
            return (Color)field.GetValue(null);
        }

        /// <summary>
        /// Gives the name of a matching Colors field, such as Red, or else eight hex digits with no
        /// '#'. Silverlight's Color prints "#AARRGGBB" for every colour.
        /// </summary>
        public override string ToString()
        {
            Color color = this;
            return typeof(Colors).GetFields().FirstOrDefault(field => color.Equals(field.GetValue(null)))?.Name ?? argb.ToString("X8");
        }
    }

    public static class Colors
    {
        public static readonly Color Blue = new Color(0xFF0000FF);
        public static readonly Color Brown = new Color(0xFFA52A2A);
        public static readonly Color Cyan = new Color(0xFF00FFFF);
        public static readonly Color Green = new Color(0xFF008000);
        public static readonly Color LightGray = new Color(0xFFD3D3D3);
        public static readonly Color Magenta = new Color(0xFFFF00FF);
        public static readonly Color Orange = new Color(0xFFFFA500);
        public static readonly Color Purple = new Color(0xFF800080);
        public static readonly Color Red = new Color(0xFFFF0000);
        public static readonly Color Yellow = new Color(0xFFFFFF00);
    }

    public class Brush : DependencyObject
    {
    }

    public class SolidColorBrush : Brush
    {
        public static readonly DependencyProperty ColorProperty = new DependencyProperty(typeof(Color));

        public Color Color
        {
            get { return (Color)(GetValue(ColorProperty) ?? default(Color)); }
            set { SetValue(ColorProperty, value); }
        }

        public override string ToString() => Color.ToString();
    }

    public class GradientStop
    {
        public double Offset { get; set; }
        public Color Color { get; set; }
    }

    public class RadialGradientBrush : Brush
    {
        public List<GradientStop> GradientStops { get; } = new List<GradientStop>();

        public override string ToString() => string.Join("/", GradientStops.Select(stop => stop.Color));
    }
}
