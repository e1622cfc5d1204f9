/*
 * Wires two buttons in the hosting HTML page to handlers that write fixed text into two TextBlocks
 * on this Silverlight canvas. Page_Loaded must run first, because it looks up the Status and
 * Result TextBlocks that every handler writes to.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;

namespace LineChartControl
{
    public class Page2 : Canvas
    {
        private HtmlDocument _document;
        private HtmlElement _asyncButton;
        private HtmlElement _syncButton;
        private TextBlock Status;
        private TextBlock Result;
        
        
        public void Page_Loaded(Object o, EventArgs e)
        {
            // Required to initialize variables
            InitializeComponent();
            
            // Any exception raised while finding or attaching the buttons is caught and its full
            // text is shown in Status.
            try
            {
                _document = System.Windows.Browser.HtmlPage.Document;
                _asyncButton = _document.GetElementByID("asyncButton");
                _syncButton = _document.GetElementByID("syncButton");
		_asyncButton.AttachEvent("onclick",new EventHandler(asyncButton_Clicked));
                _syncButton.AttachEvent("onclick", new EventHandler(syncButton_Clicked));
                Status.Text = "event added";
            }
            catch (Exception ex)
            {
                Status.Text = ex.ToString();
            }
        }

        void asyncButton_Clicked (object sender, EventArgs e)
        {
            Status.Text = "Async Clicked";
            Result.Text = "ASync Result";
        }

        /// <summary>
        /// Shaped as an asynchronous callback. It ignores its IAsyncResult argument and sets the
        /// same Result text as asyncButton_Clicked.
        /// </summary>
        public void OnResponseDownload(IAsyncResult iar)
        {
            Result.Text = "ASync Result";
        }

        void syncButton_Clicked(object sender, EventArgs e)
        {
            Status.Text = "Sync Clicked";
            Result.Text = "Sync Result";
        }

        /// <summary>
        /// The "as" cast leaves a field null if no element by that name is found or it isn't a
        /// TextBlock.
        /// </summary>
        private void InitializeComponent()
        {
            Status = FindName("Status") as TextBlock;
            Result = FindName("Result") as TextBlock;
        }
    }
}
