using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Browser.Net;
using System.IO;

namespace Network
{
    /// <summary>
    /// Page root for the demo; the drawing area and button shape are looked up by name once the
    /// page has loaded.
    /// </summary>
    public class Page : Canvas
    {
        private Canvas host;
        private Rectangle button;

        public void Page_Loaded(object o, EventArgs e)
        {
            // Required to initialize variables
            InitializeComponent();
        }

        private void GetEllipse(object s, EventArgs e)
        {
            try
            {
                // read ellipse data from XML file
                Uri url = new Uri(System.Windows.Browser.HtmlPage.DocumentUri, "ellipsedata.xml");
                BrowserHttpWebRequest webRequest = new BrowserHttpWebRequest(url);
                // GetResponse blocks until the reply arrives, and the cast assumes the request
                // yields an HTTP response.
                // Both are closed after reading, so the connection is free for the next click.
                using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                using (StreamReader sReader = new StreamReader(webResponse.GetResponseStream()))
                {
                    String dataXml = sReader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                // Any failure in building the address, requesting or reading ends here and its
                // text is shown on the page.
                TextBlock error = new TextBlock();
                error.Text = ex.ToString();
                Children.Add(error);
            }
        }

        /// <summary>
        /// FindName with "as" leaves a field null when the named element is missing or of another
        /// type.
        /// </summary>
        private void InitializeComponent()
        {
            host = FindName("host") as Canvas;
            button = FindName("button") as Rectangle;
        }
    }
}
