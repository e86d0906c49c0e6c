// Stand-in for the customer-information web service (operation getCustomerID, namespace
// http://services/, SOAP 1.1 document/literal) that the CustomerInfo client in Rallato/ calls. It listens on
// this machine only and answers from its own data (customers.txt beside it): the customer id of a
// known serial number, or not-found. Usage: CustomerInfoService.exe [prefix], by default
// http://127.0.0.1:18080/PMReg/CustomerInfo/ .
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace CustomerInfoService
{
    public static class Program
    {
        private const string ServiceNamespace = "http://services/";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:18080/PMReg/CustomerInfo/";
            Dictionary<string, string> customers = LoadCustomers(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "customers.txt"));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Customer information service listening on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context, customers);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("[E]" + ex.Message);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private static Dictionary<string, string> LoadCustomers(string file)
        {
            Dictionary<string, string> customers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Length == 0 || line[0] == '#') continue;
                string[] parts = line.Split('\t');
                if (parts.Length == 2) customers[parts[0].Trim()] = parts[1].Trim();
            }
            return customers;
        }

        /// <summary>Answers a getCustomerID request: its first argument is the serial number.</summary>
        private static void Answer(HttpListenerContext context, Dictionary<string, string> customers)
        {
            XmlDocument request = new XmlDocument();
            using (Stream body = context.Request.InputStream)
                request.Load(body);
            XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("soap", SoapNamespace);
            ns.AddNamespace("svc", ServiceNamespace);
            XmlNode call = request.SelectSingleNode("/soap:Envelope/soap:Body/svc:getCustomerID", ns);
            string response;
            if (call == null)
            {
                context.Response.StatusCode = 500;
                response = Fault("Only getCustomerID is served here.");
            }
            else
            {
                XmlElement argument = call.FirstChild as XmlElement;
                string serial = argument != null ? argument.InnerText.Trim() : string.Empty;
                string customerId;
                bool found = customers.TryGetValue(serial, out customerId);
                response = "<soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>" +
                    "<ns2:getCustomerIDResponse xmlns:ns2=\"" + ServiceNamespace + "\"><return>" +
                    "<data>" + SecurityElement.Escape(found ? customerId : string.Empty) + "</data>" +
                    "<succeeded>" + (found ? "true" : "false") + "</succeeded>" +
                    "</return></ns2:getCustomerIDResponse></soap:Body></soap:Envelope>";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(response);
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        private static string Fault(string message)
        {
            return "<soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body><soap:Fault>" +
                "<faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape(message) +
                "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
        }
    }
}
