/*
 * Each test runs a page through Host.Run and checks the element trees that Host prints. Run joins
 * the commands into the host's input, then cuts the printed output into one tree per step: the
 * tree after loading first, then one after each command. The chart tests find an element by its
 * tag, hover over it by number and leave it. The Page2 tests click the host page's buttons, or
 * load a host page that lacks one.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using Xunit;

// The host keeps the loaded page in static state, as the plug-in does: one page at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class PageTests
    {
        /// <summary>
        /// Pages are found from the folder above the test binaries' folder.
        /// </summary>
        internal static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));

        // Loads the page as the host does and gives the printed tree after loading and after each command.
        internal static string[][] Run(string page, string hostPage, params string[] commands)
        {
            StringWriter output = new StringWriter();
            Host.Run(page, hostPage, new StringReader(string.Join("\n", commands)), output);
            // Host writes an empty line after each tree, so a blank line separates the trees;
            // trees[0] is the loaded page and trees[i] the page after command i, one line for each
            // element.
            return output.ToString().Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries).Select(tree => tree.Split('\n')).ToArray();
        }

        private static void AssertChartWithTips(string page)
        {
            string[] tree = Run(page, null)[0];
            string north = tree.First(line => line.Contains("tag \" Region : North X : 50 Y 250\""));
            // The first word of a printed line is the element's number. Host finds an element for
            // a command by that same number in Tree() order, so a line "12 ... Ellipse ..." gives
            // the command "enter 12".
            string number = north.Split(' ')[0];
            string[][] trees = Run(page, null, "enter " + number, "leave " + number);

            // The 14 lines counted below include these 2 red ones.
            Assert.Equal(2, tree.Count(line => line.Contains(" Line ") && line.Contains("stroke Red")));
            Assert.Equal(16, tree.Count(line => line.Contains(" Ellipse ")));
            Assert.Equal(14, tree.Count(line => line.Contains(" Line ")));
            // After MouseEnter, the tip is a 200x20 LightGray canvas at 100,100 whose visible text
            // repeats the point's tag.
            Assert.Contains(trees[1], line => line.Contains("Canvas left 100 top 100 size 200x20 fill LightGray"));
            Assert.Contains(trees[1], line => line.EndsWith("TextBlock size 0x0 text \" Region : North X : 50 Y 250\" Visible"));
            // After MouseLeave the printout is identical to the loaded one, so the tip leaves no
            // printed trace.
            Assert.Equal(tree, trees[2]);
        }

        [Fact]
        public void ChartPageDrawsFourSeriesAndShowsDataTips()
        {
            AssertChartWithTips(Path.Combine(Root, "Chart/src/Page.xaml"));
        }

        [Fact]
        public void LineChartControlDrawsTheChartFromItsEmbeddedLayout()
        {
            AssertChartWithTips(Path.Combine(Root, "LineChartControl/Example.xaml"));
        }

        [Fact]
        public void Page2ButtonsWriteStatusAndResult()
        {
            // trees[1] follows the async click and trees[2] the sync click.
            string[][] trees = Run(Path.Combine(Root, "LineChartControl/src/Page2.xaml"), Path.Combine(Root, "LineChartControl/src/TestPage.html"), "click asyncButton", "click syncButton");

            Assert.Contains(trees[0], line => line.Contains("name \"Status\" size 0x0 text \"event added\""));
            Assert.Contains(trees[1], line => line.Contains("text \"Async Clicked\""));
            Assert.Contains(trees[1], line => line.Contains("text \"ASync Result\""));
            Assert.Contains(trees[2], line => line.Contains("text \"Sync Clicked\""));
            Assert.Contains(trees[2], line => line.Contains("text \"Sync Result\""));
        }

        [Fact]
        public void Page2ShowsTheExceptionWhenAButtonIsMissing()
        {
            // This host page has asyncButton but no syncButton, so the page's GetElementByID gives
            // null for the missing button.
            string hostPage = Path.GetTempFileName();
            File.WriteAllText(hostPage, "<html><body><input id=\"asyncButton\" /></body></html>");

            // [0][1] is element 1 of the loaded tree, the status text, which here holds the
            // exception's text.
            string status = Run(Path.Combine(Root, "LineChartControl/src/Page2.xaml"), hostPage)[0][1];

            Assert.Contains("text \"System.NullReferenceException", status);
            File.Delete(hostPage);
        }
    }
}
