// Example: calls the sales web service through Service1.
// Usage: SalesServiceExample.exe URL WORD
using System;
using LineChartControl.SalesService;

namespace SalesServiceExample
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Service1 service = new Service1();
            service.Url = args[0];
            Console.WriteLine(service.HelloWorld());
            Console.WriteLine(service.EchoInput(args[1]));
            Console.WriteLine(service.EndEchoInput(service.BeginEchoInput(args[1], null, null)));
        }
    }
}
