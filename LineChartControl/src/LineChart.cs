/*
 * Draws a fixed line chart of four named series on a canvas whose layout comes from an embedded
 * XAML resource. The constructor loads that layout, finds the canvas named "main" and hooks
 * Loaded. The Loaded handler draws the axes and series, then creates the data-tip canvas. Each
 * point marker stores a text tag, and hovering over a marker shows that tag in a gray tip; leaving
 * the marker removes it. The hover handlers use DataTip, which exists only after Loaded has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace LineChartControl
{
    public class LineChart : Control
    {
        private FrameworkElement implementationRoot;
        private Canvas main;
        Canvas DataTip;
        public LineChart()
        {            
            // Load the control's layout from its embedded XAML resource
            Stream s = this.GetType().Assembly.GetManifestResourceStream("LineChartControl.LineChart.xaml");
            // The XAML text is turned into an element tree. The resource must contain a Canvas
            // named "main", because the "as" cast yields null otherwise and every later member
            // that touches main would then throw.
            implementationRoot = this.InitializeFromXaml(new StreamReader(s).ReadToEnd());
            main = implementationRoot.FindName("main") as Canvas;
            this.Loaded += new EventHandler(LineChart_Loaded);

            // Set Width and Height of User Control.
            base.Width = implementationRoot.Width;
            // The control takes its size from the size declared on the XAML root.
            base.Height = implementationRoot.Height;
        }

        public void LineChart_Loaded(Object o, EventArgs e)
        {

            // The axes and series are drawn before DataTip exists, which works because the tip is
            // only needed once the mouse reaches a marker.
            CreateChartLayout();

            DataTip = new Canvas(); // initialize DataTip
            UpdateLayout(); // To get updated View for currrent resource
        }

        private string _DataFile;

        //Width and Height property of User Control which maps to Canvas' Width and Height.
        public virtual double Width
        {
            // Width and Height read and write the XAML root, and each setter also re-runs
            // UpdateLayout to reposition main.
            get
            {
                return implementationRoot.Width;
            }
            set
            {
                implementationRoot.Width = value;
                UpdateLayout();
            }

        }

        public virtual double Height
        {
            get
            {
                return implementationRoot.Height;
            }
            set
            {
                implementationRoot.Height = value;
                UpdateLayout();
            }
        }

        public virtual SolidColorBrush Background
        {
            get
            {
                // This cast throws if main's background was set to anything other than a
                // SolidColorBrush.
                return (SolidColorBrush)main.Background;
            }
            set
            {
                main.Background = value;
            }
        }

        public virtual String DataFile
        {
            get
            {
                return _DataFile;
            }
            set
            {
                // The value is only stored; nothing in this class reads it.
                _DataFile = value;
            }
        }

        // Position the chart canvas inside the control.
        protected void UpdateLayout()
        {
            // Offsets the chart canvas 20 units from the top-left of its parent.
            main.SetValue(Canvas.LeftProperty, 20);
            main.SetValue(Canvas.TopProperty, 20);
        }

        private void CreateChartLayout()
        {
            // Any exception from drawing is caught and its text kept in err, so a failure stops
            // the drawing but does not escape Loaded.
            string err="";
            try
            {
                // create Y-Axis
                Line l1= CreateLine("Red", 10, 50, 10, 400, 3);
                main.Children.Add(l1);

                // create X-Axis

                 Line l2= CreateLine("Red", 10, 400, 400, 400, 3);
                main.Children.Add(l2);

                string name;
                string lineColor;
                Color c1, c2;
                Point[] ps;

                // Each series sets a name, a line colour name, inner and outer marker colours, and
                // four points, then draws them.
                name = "North"; lineColor = "Blue";
                c1 = Colors.Cyan; c2 = Colors.Blue; 
                ps = new Point[4] { new Point(50, 250), new Point(150, 275), new Point(250, 325), new Point(350, 265) };
                CreateSeries(name, lineColor, c1, c2, ps);

                name = "South"; lineColor = "Green";
                c1 = Colors.Yellow; c2 = Colors.Green;
                ps = new Point[4] { new Point(50, 180), new Point(150, 175), new Point(250, 225), new Point(350, 195) };
                CreateSeries(name, lineColor, c1, c2, ps);

                name = "East"; lineColor = "Magenta";
                c1 = Colors.Red; c2 = Colors.Purple;
                ps = new Point[4] { new Point(50, 275), new Point(150, 350), new Point(250, 290), new Point(350, 240) };
                CreateSeries(name, lineColor, c1, c2, ps);

                name = "West"; lineColor = "YelloW";
                c1 = Colors.Orange; c2 = Colors.Brown;
                ps = new Point[4] { new Point(50, 235), new Point(150, 235), new Point(250, 310), new Point(350, 275) };
                CreateSeries(name, lineColor, c1, c2, ps);    


            }
            catch (Exception ex){
                err = ex.ToString();
            }
            

        }

        private void ShowDataTip(object s, EventArgs e)
        {
            // Clearing the children first keeps only the current marker's text in the tip.
            DataTip.Children.Clear();

            SolidColorBrush brush = new SolidColorBrush();
            brush.Color = Colors.LightGray;

            // The sender is expected to be one of the Ellipse markers built by CreateEllipse,
            // whose Tag holds the tooltip text.
            Ellipse ellipse = s as Ellipse;
            string tag = ellipse.Tag;
           
            DataTip.Background = brush;

            TextBlock tb = new TextBlock();
            tb.Text = tag;
            tb.FontSize = 12;
            DataTip.Children.Add(tb);
            DataTip.Width = 200;
            DataTip.Height = 20;
            // The tip always appears at (100,100), whatever marker is under the mouse.
            DataTip.SetValue(Canvas.LeftProperty, 100);
            DataTip.SetValue(Canvas.TopProperty, 100);
            DataTip.Visibility = Visibility.Visible;
            main.Children.Add(DataTip);

        }

        private void HideDataTip(object s, EventArgs e)
        {
            DataTip.Visibility = Visibility.Collapsed;
            // The tip is removed from main here so the next ShowDataTip can add it again.
            main.Children.Remove(DataTip);    
        }

        /// <summary>
        /// ps must hold at least four points, and only the first four are used. Each line is
        /// shifted by centreOffset, which is half of the 20-unit marker size, so segments join
        /// marker centres. For example, the point (50,250) gives a marker spanning 50–70 across and
        /// 250–270 down, and its line starts at (60,260).
        /// </summary>
        private void CreateSeries(string name, string color, Color c1, Color c2, Point[] ps)
        {
            double centreOffset = 10;

            Ellipse point1 = CreateEllipse(name, c1, c2, ps[0].X, ps[0].Y);
            main.Children.Add(point1);
             Ellipse point2 = CreateEllipse(name, c1, c2, ps[1].X, ps[1].Y);
            main.Children.Add(point2);
             Line l12 = CreateLine(color, ps[0].X + centreOffset, ps[0].Y + centreOffset, ps[1].X + centreOffset, ps[1].Y + centreOffset, 2);
            main.Children.Add(l12);

             Ellipse point3 = CreateEllipse(name, c1, c2, ps[2].X, ps[2].Y);
            main.Children.Add(point3);
             Line l23 = CreateLine(color, ps[1].X + centreOffset, ps[1].Y + centreOffset, ps[2].X + centreOffset, ps[2].Y + centreOffset, 2);
            main.Children.Add(l23);


             Ellipse point4 = CreateEllipse(name, c1, c2, ps[3].X, ps[3].Y);
            main.Children.Add(point4);
             Line l34 = CreateLine(color, ps[2].X + centreOffset, ps[2].Y + centreOffset, ps[3].X + centreOffset, ps[3].Y + centreOffset, 2);
            main.Children.Add(l34);
        }

        private string CreateToolTip(string name, double x, double y)
        {
            // For "North" at (50,250), this produces " Region : North X : 50 Y 250".
            string toolTip = " Region : " + name;
            toolTip += " X : " + x;
            toolTip += " Y " + y;
            return toolTip;
        }

        private RadialGradientBrush CreateRadialGradientBrush(Color c1, Color c2)
        {
            // The brush runs from c1 at the centre (offset 0) to c2 at the edge (offset 1).
            RadialGradientBrush brush = new RadialGradientBrush();

            GradientStop g1 = new GradientStop();
            g1.Offset = 0.0;
            g1.Color = c1;

            GradientStop g2 = new GradientStop();
            g2.Color = c2;
            g2.Offset = 1.0;
            brush.GradientStops.Add(g1);
            brush.GradientStops.Add(g2);
            return brush;
        }

        private Ellipse CreateEllipse(string Region, Color c1, Color c2, double X1, double Y1)
        {
            RadialGradientBrush brush = CreateRadialGradientBrush(c1, c2);

            // The marker is a 20×20 circle whose top-left corner, not its centre, sits at (X1,Y1).
            Ellipse ellipse = new Ellipse();
            ellipse.Fill = brush;
            ellipse.Width = 20;
            ellipse.Height = 20;
            ellipse.SetValue(Canvas.LeftProperty, X1);
            ellipse.SetValue(Canvas.TopProperty, Y1);
            ellipse.Tag = CreateToolTip(Region, X1, Y1);
            ellipse.MouseEnter += new MouseEventHandler(ShowDataTip);
            ellipse.MouseLeave += new EventHandler(HideDataTip);
            return ellipse;
        }

        private Line CreateLine(string color, double X1, double Y1, double X2, double Y2, double thickness)
        {
            Brush br = new SolidColorBrush();
            // The colour arrives as a name string and is set through ColorProperty rather than as
            // a Color value.
            br.SetValue(SolidColorBrush.ColorProperty, color);

            Line line = new Line();
            line.X1 = X1;
            line.Y1 = Y1;
            line.X2 = X2;
            line.Y2 = Y2;
            line.Stroke = br;
            line.StrokeThickness = thickness;          
            return line;
        }        
    }
}
