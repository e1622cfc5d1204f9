/*
 * Calls a SOAP web service's two operations, EchoInput and HelloWorld, each in a blocking form and
 * as a Begin/End asynchronous pair. Each method passes the operation name, its arguments as named
 * ServiceParameter entries and the expected string return type to the base protocol. It then reads
 * the reply from the first slot of the returned object array. An End method takes the IAsyncResult
 * returned by the matching Begin call.
 */
namespace LineChartControl.SalesService {
    public class Service1 : System.Windows.Browser.Net.SoapHttpClientProtocol {
        public Service1() {
            // Every call goes to this endpoint unless Url is reassigned after construction.
            base.Url = "http://localhost:51174/Service1.asmx";
        }
        public string EchoInput(string input) {
            object[] results;
            System.Windows.Browser.Net.SoapHttpClientProtocol.ServiceParameter[] parameters = new System.Windows.Browser.Net.SoapHttpClientProtocol.ServiceParameter[1];
            // The name "input" is sent as the argument's name in the request.
            parameters[0] = new System.Windows.Browser.Net.SoapHttpClientProtocol.ServiceParameter("input", input);
            results = base.Invoke("EchoInput", parameters, typeof(string));
            return (string)results[0];
        }
        public System.IAsyncResult BeginEchoInput(string input, System.AsyncCallback callback, object asyncState) {
            System.Windows.Browser.Net.SoapHttpClientProtocol.ServiceParameter[] parameters = new System.Windows.Browser.Net.SoapHttpClientProtocol.ServiceParameter[1];
            parameters[0] = new System.Windows.Browser.Net.SoapHttpClientProtocol.ServiceParameter("input", input);
            return base.BeginInvoke("EchoInput", parameters, typeof(string), callback, asyncState);
        }
        public string EndEchoInput(System.IAsyncResult asyncResult) {
            object[] results = base.EndInvoke(asyncResult);
            return (string)results[0];
        }
        public string HelloWorld() {
            // An empty parameter array sends the operation with no arguments.
            object[] results = base.Invoke("HelloWorld", new System.Windows.Browser.Net.SoapHttpClientProtocol.ServiceParameter[0], typeof(string));
            return (string)results[0];
        }
        public System.IAsyncResult BeginHelloWorld(System.AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("HelloWorld", new System.Windows.Browser.Net.SoapHttpClientProtocol.ServiceParameter[0], typeof(string), callback, asyncState);
        }
        public string EndHelloWorld(System.IAsyncResult asyncResult) {
            object[] results = base.EndInvoke(asyncResult);
            return (string)results[0];
        }
    }
}
