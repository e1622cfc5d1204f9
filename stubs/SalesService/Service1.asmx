<%@ WebService Language="C#" Class="SalesService.Service1" %>
// Stand-in for the sales web service that the Service1 client (LineChartControl.SalesService) calls; Mono's .asmx handler does the SOAP.
using System.Web.Services;

namespace SalesService
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class Service1 : WebService
    {
        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

        [WebMethod]
        public string EchoInput(string input)
        {
            return input;
        }
    }
}
