/*
 * Draws a fixed line chart onto the canvas named "main": two red axis lines, then four series of
 * four points, each drawn as gradient-filled circles joined by coloured lines. Page_Loaded must
 * run first, because it finds that canvas and creates the single DataTip canvas that the hover
 * handlers reuse. Each circle stores a text built from its region and position in its Tag.
 * Entering a circle shows that text in the shared DataTip, and leaving the circle hides the tip
 * and removes it again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace Chart
{
    /// <summary>
    /// The page itself only receives an error TextBlock when layout fails; all chart shapes go into
    /// the child canvas held in main.
    /// </summary>
    public class Page : Canvas
    {

        #region Private Data Members

        /// <summary>
        /// Null until InitializeComponent looks it up by name, so nothing may be drawn before
        /// Page_Loaded has run.
        /// </summary>
        Canvas main;
        /// <summary>
        /// One tip canvas shared by every node; its content is rebuilt on each hover instead of one
        /// tip being made per node.
        /// </summary>
        Canvas DataTip;

        const string COLOR_RED = "Red";
        const double STROKE_THICKNESS = 3;
        const double METRICSLINE_THICKNESS = 2;
        /// <summary>
        /// Half the width is used as the offset that moves line ends from a circle's top-left
        /// corner to its centre.
        /// </summary>
        const double NODE_SHAPE_WIDTH = 20;
        const double NODE_SHAPE_HEIGHT = 20;

        /// <summary>
        /// The Y axis runs from (10,50) down to (10,400) and the X axis from (10,400) to (400,400),
        /// so they meet at the bottom-left corner; canvas Y grows downward.
        /// </summary>
        const double Y_AXIS_X1 = 10;
        const double Y_AXIS_Y1 = 50;
        const double Y_AXIS_X2 = 10;
        const double Y_AXIS_Y2 = 400;

        const double X_AXIS_X1 = 10;
        const double X_AXIS_Y1 = 400;
        const double X_AXIS_X2 = 400;
        const double X_AXIS_Y2 = 400;

        #endregion

        #region Event Handling

        /// <summary>
        /// Intialize Main Canvas,Create Chart Layout
        /// and Create The Data Tip Canvas
        /// </summary>

        private void InitializeComponent()
        {

            main = (Canvas)FindName("main");
        }

        /// <summary>
        /// Order matters: main must be resolved before CreateChartLayout adds shapes to it.
        /// </summary>
        public void Page_Loaded(object o, EventArgs e)
        {
            // Required to initialize variables
     
          
            InitializeComponent();

            //Draw Chart Layout
            CreateChartLayout();

            // ShowDataTip and HideDataTip use this instance, so it must exist before the first
            // mouse event on a node.
            DataTip = new Canvas();

        }


        #endregion End Of EventHandling

        #region Create Chart Layout

        /// <summary>
        /// Create Chart Layout it includes Base Axis
        /// And Series With 4 Data Points
        /// </summary>

        private void CreateChartLayout()
        {
           
            // Any failure while drawing is caught here, so a bad colour name or short point
            // array leaves the chart partly drawn with the error's text shown on the page.
            try
            {
             

                //Create Lines For Base Axis
                Line YAxis = CreateLine(COLOR_RED, Y_AXIS_X1, Y_AXIS_Y1, Y_AXIS_X2, Y_AXIS_Y2, STROKE_THICKNESS);
                main.Children.Add(YAxis);
                Line XAxis = CreateLine(COLOR_RED, X_AXIS_X1, X_AXIS_Y1, X_AXIS_X2, X_AXIS_Y2, STROKE_THICKNESS);
                main.Children.Add(XAxis);

                //Series X1,Y1,X2,Y2
                const string REGION_NAME_1 = "North";
                const string COLOR_1 = "Blue";
                Color CENTRE_COLOR_1 = Colors.Cyan;
                Color RIM_COLOR_1 = Colors.Blue;


                // Each point is the top-left corner of a circle in canvas pixels, and a smaller Y
                // sits higher; (50,250) gives a circle covering x 50 to 70 and y 250 to 270.
                Point[] ptsArr1  = 
                                        {
                                            new Point(50,250), 
                                            new Point(150,275), 
                                            new Point(250,325),
                                            new Point(350,265)
                                        };
                // CreateSeries reads indexes 0 to 3 only, so each array needs at least four points
                // and any extra points are ignored.
                CreateSeries(REGION_NAME_1, COLOR_1, CENTRE_COLOR_1, RIM_COLOR_1, ptsArr1);


                //Series X3,Y3,X4,Y4
                const string REGION_NAME_2 = "South";
                const string COLOR_2 = "Green";
                Color CENTRE_COLOR_2 = Colors.Yellow;
                Color RIM_COLOR_2 = Colors.Green;
                Point[] ptsArr2 = 
                                        { 
                                           new Point(50,180), 
                                           new Point(150,175), 
                                           new Point(250,225),
                                           new Point(350,195)
                                        };

                CreateSeries(REGION_NAME_2, COLOR_2, CENTRE_COLOR_2, RIM_COLOR_2, ptsArr2);


                //Series X5,Y5,X6,Y6 

                const string REGION_NAME_3 = "East";
                const string COLOR_3 = "Magenta";
                Color CENTRE_COLOR_3 = Colors.Red;
                Color RIM_COLOR_3 = Colors.Purple;
                Point[] ptsArr3 =  
                                     {
                                        new Point(50,275), 
                                        new Point(150,350),
                                        new Point(250,290),
                                        new Point(350,240)
                                     };

                CreateSeries(REGION_NAME_3, COLOR_3, CENTRE_COLOR_3, RIM_COLOR_3, ptsArr3);



                //Series X7,Y7,X8,Y8
                const string REGION_NAME_4 = "West";
                const string COLOR_4 = "YelloW";
                Color CENTRE_COLOR_4 = Colors.Orange;
                Color RIM_COLOR_4 = Colors.Brown;

                Point[] ptsArr4 = 
                                    { 
                                       new Point(50,235), 
                                       new Point(150,235), 
                                       new Point(250,310),
                                       new Point(350,275)
                                    };
                CreateSeries(REGION_NAME_4, COLOR_4, CENTRE_COLOR_4, RIM_COLOR_4, ptsArr4);


            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type and stack trace, not just the message.
                TextBlock error = new TextBlock();
                error.Text = ex.ToString();
                Children.Add(error);
            }

        }

        /// <summary>
        /// Handles MouseEnter on a node, with the hovered Ellipse as the sender; clearing first
        /// keeps a single TextBlock in the tip.
        /// </summary>
        private void ShowDataTip(object s, EventArgs e)
        {
            DataTip.Children.Clear();
            SolidColorBrush LightGrayBrush = new SolidColorBrush();
            LightGrayBrush.Color = Colors.LightGray;

            Ellipse node = s as Ellipse;
            // The Tag holds the text CreateEllipse built, for example " Region : North X : 50 Y
            // 250".
            string DataTipText = node.Tag;
           
            DataTip.Background = LightGrayBrush;

            TextBlock tb = new TextBlock();
            tb.Text = DataTipText;
            tb.FontSize = 12;
            DataTip.Children.Add(tb);
           

            // The size and the position (100,100) are fixed, so the tip appears in the same place
            // whichever node is hovered.
            DataTip.Width = 200;
            DataTip.Height = 20;
            DataTip.SetValue(Canvas.LeftProperty, 100);
            DataTip.SetValue(Canvas.TopProperty, 100);
            DataTip.Visibility = Visibility.Visible;

            
            // Added on every show; HideDataTip removes it, so each enter and leave pair leaves
            // main as it was before.
            main.Children.Add(DataTip);
            

        }

        /// <summary>
        /// Handles MouseLeave on a node and undoes ShowDataTip; the tip's content is left in place
        /// until the next show clears it.
        /// </summary>
        private void HideDataTip(object s, EventArgs e)
        {
            DataTip.Visibility = Visibility.Collapsed;
            main.Children.Remove(DataTip);
            
        }



        #endregion End Of CreateChart Layout

        #region Create Series

        /// <summary>
        /// Create Series By Joining Nodes
        /// </summary>

        private void CreateSeries(string name, string color,
                                            Color c1, Color c2, Point[] ps)
        {
            // With a width of 20 this is 10, so a node at (50,250) has its line endpoint at
            // (60,260), the circle's centre.
            double centreOffset = NODE_SHAPE_WIDTH / 2;
            Ellipse node;
            Line line;
            //Node1
            node = CreateEllipse(name, c1, c2, ps[0].X, ps[0].Y);
            // Children draw in the order they are added, so each connecting line is added after
            // both of its end nodes and paints over their circles.
            main.Children.Add(node);

            //Node2
            node = CreateEllipse(name, c1, c2, ps[1].X, ps[1].Y);
            main.Children.Add(node);

            //SeriesLine1
            line = CreateLine(color, ps[0].X + centreOffset, ps[0].Y + centreOffset,
                                      ps[1].X + centreOffset, ps[1].Y + centreOffset, METRICSLINE_THICKNESS);
            main.Children.Add(line);

            //Node3
            node = CreateEllipse(name, c1, c2, ps[2].X, ps[2].Y);
            main.Children.Add(node);

            //SeriesLine2
            line = CreateLine(color, ps[1].X + centreOffset, ps[1].Y + centreOffset,
                                      ps[2].X + centreOffset, ps[2].Y + centreOffset, METRICSLINE_THICKNESS);
            main.Children.Add(line);

            //Node4
            node = CreateEllipse(name, c1, c2, ps[3].X, ps[3].Y);
            main.Children.Add(node);

            //SeriesLine3
            line = CreateLine(color, ps[2].X + centreOffset, ps[2].Y + centreOffset,
                                      ps[3].X + centreOffset, ps[3].Y + centreOffset, METRICSLINE_THICKNESS);
            main.Children.Add(line);
        }

        /// <summary>
        /// Builds the hover text from the top-left coordinates passed in, not from the circle's
        /// centre; North at (50,250) gives " Region : North X : 50 Y 250".
        /// </summary>
        private string CreateToolTip(string name, double x, double y)
        {
            string strToolTip = " Region : " + name;
            strToolTip += " X : " + x;
            strToolTip += " Y " + y;
            return strToolTip;
        }



        /// <summary>
        /// Create RadialGradientBrush From Color1,Color2
        /// </summary>
        private RadialGradientBrush CreateRadialGradientBrush(Color c1, Color c2)
        {
            // Offset 0 is the centre of the circle and offset 1 its rim, so c1 fades outward into
            // c2, for example Cyan into Blue for the first series.
            RadialGradientBrush gBrush = new RadialGradientBrush();
            GradientStop stop1 = new GradientStop();
            stop1.Offset = 0.0;
            stop1.Color = c1;
            GradientStop stop2 = new GradientStop();
            stop2.Color = c2;
            stop2.Offset = 1.0;
            gBrush.GradientStops.Add(stop1);
            gBrush.GradientStops.Add(stop2);
            return gBrush;
        }

        /// <summary>
        /// Create Ellipse With Dark & Light Colors(Color1,Color2)
        /// And Adds Mouseover Event Handler
        /// </summary>

        private Ellipse CreateEllipse(string Region, Color c1, Color c2,
                                         double X1, double Y1)
        {

            RadialGradientBrush gBrush = CreateRadialGradientBrush(c1, c2);
            Ellipse ellipse = new Ellipse();
            ellipse.Fill = gBrush;
            ellipse.Width = NODE_SHAPE_WIDTH;
            ellipse.Height = NODE_SHAPE_HEIGHT;
            // These attached properties place the ellipse's top-left corner at (X1,Y1) within
            // main.
            ellipse.SetValue(Canvas.LeftProperty, X1);
            ellipse.SetValue(Canvas.TopProperty, Y1);
            // ShowDataTip reads this text back from the sender, so the tip needs no lookup table.
            ellipse.Tag = CreateToolTip(Region, X1, Y1);
            // Each node gets its own pair of handlers, and all of them share the one DataTip
            // canvas.
            ellipse.MouseEnter += new MouseEventHandler(ShowDataTip);
            ellipse.MouseLeave += new EventHandler(HideDataTip);

            return ellipse;
        }

        /// <summary>
        /// Create Line Object With Custom Color
        /// </summary>
        private Line CreateLine(string color, double X1, double Y1, double X2, double Y2, double thickness)
        {
            Brush lineColor = new SolidColorBrush();
            // The colour is given as a name string on the colour property, so the axes use "Red"
            // and the series pass names such as "Blue" and "Green", unlike the Color values used
            // for node fills.
            lineColor.SetValue(SolidColorBrush.ColorProperty, color);
            Line line = new Line();
            line.X1 = X1;
            line.Y1 = Y1;
            line.X2 = X2;
            line.Y2 = Y2;
            line.Stroke = lineColor;
            line.StrokeThickness = thickness;
            return line;
        }



        #endregion End Of CreateSeries

    }
}
