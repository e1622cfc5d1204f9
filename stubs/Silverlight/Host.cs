// Stand-in for the Silverlight 1.1 browser plug-in: the host that loads a page and raises its events.
// Usage: Silverlight.exe PAGE.xaml [HOSTPAGE.html], then commands on standard input:
//   enter N, leave N, up N  raise MouseEnter, MouseLeave, MouseLeftButtonUp on element N of the tree
//   click ID               raises onclick on the host page's element ID
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace System.Windows
{
    public static class Host
    {
        private static void Main(string[] args)
        {
            Run(args[0], args.Length > 1 ? args[1] : null, Console.In, Console.Out);
        }

        // PAGE is a path or a URL; HOSTPAGE is read as XHTML, each element with an id becoming an HtmlElement.
        public static void Run(string page, string hostPage, TextReader input, TextWriter output)
        {
            HtmlPage.DocumentUri = new Uri(new Uri(Environment.CurrentDirectory + "/"), page);
            HtmlPage.Document = new HtmlDocument();
            foreach (XElement element in hostPage == null ? Enumerable.Empty<XElement>() : XDocument.Load(hostPage).Descendants())
                if (element.Attribute("id") != null)
                    HtmlPage.Document.Elements[(string)element.Attribute("id")] = new HtmlElement();
            FrameworkElement root;
            using (StreamReader reader = new StreamReader(WebRequest.Create(HtmlPage.DocumentUri).GetResponse().GetResponseStream()))
                root = Xaml.Load(reader.ReadToEnd());
            foreach (FrameworkElement element in root.Tree().ToList())
                element.Raise("loaded");
            Print(root, output);
            string line;
            while ((line = input.ReadLine()) != null)
            {
                string[] command = line.Split(' ');
                if (command[0] == "click")
                    HtmlPage.Document.GetElementByID(command[1]).Raise("onclick");
                else
                    root.Tree().ElementAt(int.Parse(command[1])).Raise(command[0]);
                Print(root, output);
            }
        }

        // One numbered line an element, as Tree() orders them, indented by depth; then an empty line.
        private static void Print(FrameworkElement root, TextWriter output)
        {
            int number = 0;
            Print(root, "", ref number, output);
            output.WriteLine();
        }

        private static void Print(FrameworkElement element, string indent, ref int number, TextWriter output)
        {
            output.WriteLine(number++ + " " + indent + element.GetType().Name + Part("name", element.Name)
                + Part("left", element.GetValue(Canvas.LeftProperty)) + Part("top", element.GetValue(Canvas.TopProperty))
                + " size " + element.Width + "x" + element.Height
                + Part("stroke", (element as Shape)?.Stroke) + Part("fill", (element as Shape)?.Fill ?? (element as Canvas)?.Background)
                + Part("text", (element as TextBlock)?.Text) + Part("tag", element.Tag) + " " + element.Visibility);
            foreach (FrameworkElement item in element.Items)
                Print(item, indent + "  ", ref number, output);
        }

        private static string Part(string label, object value)
        {
            return value == null ? "" : " " + label + (value is string ? " \"" + value + "\"" : " " + value);
        }
    }
}
