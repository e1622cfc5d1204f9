// Stand-in for the Silverlight 1.1 browser plug-in: the HTML page around it, and its HTTP and SOAP calls.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlDocument Document { get; internal set; }

        // The address the page was loaded from.
        public static Uri DocumentUri { get; internal set; }
    }

    public class HtmlDocument
    {
        internal readonly Dictionary<string, HtmlElement> Elements = new Dictionary<string, HtmlElement>();

        public HtmlElement GetElementByID(string id)
        {
            Elements.TryGetValue(id, out HtmlElement element);
            return element;
        }
    }

    public class HtmlElement
    {
        private readonly Dictionary<string, EventHandler> handlers = new Dictionary<string, EventHandler>();

        public void AttachEvent(string eventName, EventHandler handler)
        {
            handlers.TryGetValue(eventName, out EventHandler attached);
            handlers[eventName] = attached + handler;
        }

        internal void Raise(string eventName)
        {
            handlers.TryGetValue(eventName, out EventHandler attached);
            attached?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace System.Windows.Browser.Net
{
    public class BrowserHttpWebRequest
    {
        private readonly Uri uri;

        public BrowserHttpWebRequest(Uri uri)
        {
            this.uri = uri;
        }

        public WebResponse GetResponse()
        {
            return WebRequest.Create(uri).GetResponse();
        }
    }

    // A SOAP 1.1 call by HTTP POST to Url, in the web service default namespace.
    public class SoapHttpClientProtocol
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Service = "http://tempuri.org/";

        public string Url { get; set; }

        public class ServiceParameter
        {
            internal readonly string Name;
            internal readonly object Value;

            public ServiceParameter(string name, object value)
            {
                Name = name;
                Value = value;
            }
        }

        protected object[] Invoke(string methodName, ServiceParameter[] parameters, Type returnType)
        {
            XElement call = new XElement(Service + methodName, parameters.Select(parameter => new XElement(Service + parameter.Name, parameter.Value)));
            XElement envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", call));
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                client.Headers["SOAPAction"] = "\"" + Service + methodName + "\"";
                string reply = client.UploadString(Url, envelope.ToString());
                string result = XDocument.Parse(reply).Descendants(Service + (methodName + "Result")).First().Value;
                return new object[] { Convert.ChangeType(result, returnType, CultureInfo.InvariantCulture) };
            }
        }

        protected IAsyncResult BeginInvoke(string methodName, ServiceParameter[] parameters, Type returnType, AsyncCallback callback, object asyncState)
        {
            Task<object[]> call = Task.Factory.StartNew(state => Invoke(methodName, parameters, returnType), asyncState);
            if (callback != null)
                call.ContinueWith(done => callback(done));
            return call;
        }

        protected object[] EndInvoke(IAsyncResult asyncResult)
        {
            return ((Task<object[]>)asyncResult).GetAwaiter().GetResult();
        }
    }
}
