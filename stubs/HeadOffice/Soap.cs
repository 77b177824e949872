using System.Security;
using System.Xml.Linq;

namespace HeadOffice
{
    /// <summary>SOAP 1.1 document/literal wrapped envelopes of POSWebService.asmx (namespace http://tempuri.org/).</summary>
    public static class Soap
    {
        const string Tempuri = "http://tempuri.org/";

        public static (int, string) Handle(string body)
        {
            string method = "";
            try
            {
                XDocument doc = XDocument.Parse(body);
                // The call is picked by the first element inside Body; the SOAPAction header plays
                // no part, unlike ASMX, which routes on it by default.
                XElement call = doc.Root.Elements().First(e => e.Name.LocalName == "Body").Elements().First();
                method = call.Name.LocalName;
                var args = call.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
                object result = PosWebService.Invoke(method, args);
                return (200, Envelope("<" + method + "Response xmlns=\"" + Tempuri + "\">" + ResultXml(method, result) + "</" + method + "Response>"));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(method + ": " + ex);
                return (500, Envelope("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(ex.Message) +
                    "</faultstring><detail /></soap:Fault>"));
            }
        }

        static string ResultXml(string method, object result)
        {
            string name = method + "Result";
            switch (result)
            {
                case null: return "";
                case byte[] bytes: return "<" + name + ">" + Convert.ToBase64String(bytes) + "</" + name + ">";
                case string text: return "<" + name + ">" + SecurityElement.Escape(text) + "</" + name + ">";
                default: return "<" + name + ">" + Convert.ToString(result, System.Globalization.CultureInfo.InvariantCulture) + "</" + name + ">";
            }
        }

        static string Envelope(string inner)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" " +
                "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>" +
                inner + "</soap:Body></soap:Envelope>";
        }
    }
}
