/*
 * Asks a SOAP gateway for a port. getPort builds an envelope from the host, the strategy name, the
 * client name in MainUIClass and one signalName element per alfList entry. It posts the envelope
 * through CreateWebRequest and returns the text of the first return element in the reply.
 */
using System;
using System.Linq;
using System.Net;
using System.Xml;
using System.IO;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;

namespace SmartExecutorUI
{
    class EsbConnection1 //This Class is used for connecting to ESB
    {
        #region EsbConnection Attributes
                
        StrategyInstanceInfo _strategyInstanceInfo = null;

        IStrategyInstanceCollection _strategyInstanceCollection = null;

        #endregion

        #region EsbConnection Methods
        public string getPort(string esbhost, string esbport)
        {
            string port = "";
            string name = "";
            
            for (int i = 0; i < MainUIClass.alfList.Count; i++)
            {
                // Each alfList entry becomes its own signalName element, so two entries give two
                // consecutive elements placed just before strategyName.
                name = name + "<signalName xmlns:ns1='http://www.symphonyfintech.com/gateway'>" + MainUIClass.alfList[i] + "</signalName>";
            }

            HttpWebRequest request = CreateWebRequest(esbhost, esbport); //Creating web request

            XmlDocument soapEnvelopeXml = new XmlDocument();

            // The envelope's port element always carries 1; the esbport argument is used only in
            // the request address.
            string strport = "1";

            soapEnvelopeXml.LoadXml(@"<?xml version=""1.0"" encoding=""utf-8""?>
            
  
            <s11:Envelope xmlns:s11='http://schemas.xmlsoap.org/soap/envelope/'>
  <s11:Body>
    <ns1:sendRequest xmlns:ns1='http://www.symphonyfintech.com/gateway'>
      <parameters xmlns:ns1='http://www.symphonyfintech.com/gateway'>
        <host xmlns:ns1='http://www.symphonyfintech.com/gateway'>" + esbhost + @"</host>
        <instanceId xmlns:ns1='http://www.symphonyfintech.com/gateway'>" + MainUIClass._strategyName + @"</instanceId>
        <port xmlns:ns1='http://www.symphonyfintech.com/gateway'>" + strport + @"</port>
        " + name + @"<strategyName xmlns:ns1='http://www.symphonyfintech.com/gateway'>" + MainUIClass._strategyName + @"</strategyName>
        <userName xmlns:ns1='http://www.symphonyfintech.com/gateway'>" + MainUIClass._esbClient + @"</userName>
      </parameters>
    </ns1:sendRequest>
  </s11:Body>
</s11:Envelope>");

            // The body must be written and the stream closed before GetResponse, which sends the
            // request and waits for the reply.
            using (Stream stream = request.GetRequestStream())//Accessing Web request's Stream
            {
                soapEnvelopeXml.Save(stream);//saving the Xml in Stream
            }

            using (WebResponse response = request.GetResponse()) //Trying to get Response Context from Server 
            {
                using (StreamReader rd = new StreamReader(response.GetResponseStream()))
                {
                    string soapResult = rd.ReadToEnd();
                    Console.WriteLine(soapResult);
                    XmlDocument xmlResult = new XmlDocument();
                    // A null resolver stops the parser from fetching external resources named in
                    // the reply.
                    xmlResult.XmlResolver = null;
                    xmlResult.LoadXml(soapResult);//loading response stream in result variable

                    //parsing the response with help of Xpath
                    XmlNodeList nodeList = xmlResult.SelectNodes("//return");
                    // Only the first return node is used. If the reply has none, node is null and
                    // reading InnerText throws.
                    XmlNode node = nodeList.Cast<XmlNode>().FirstOrDefault();

                    //Printing parsed values in console
                    Console.WriteLine(node.InnerText);
                    port = node.InnerText;

                }
            }

            return port;
        }

        //Created a method used to create a Web Request 
        public static HttpWebRequest CreateWebRequest(string esbhost,string esbport)
        {
            // The address joins host, port and the gateway path with a wsdl query; host h and port
            // 8080 give h:8080 followed by that path.
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create("http://" + esbhost + ":"+ esbport + "/gateway?wsdl");//passing url as a parameter
            // A single-string Add splits at the colon, so this adds a header named SOAP whose
            // value is Action.
            webRequest.Headers.Add("SOAP:Action");
            webRequest.ContentType = "text/xml;charset=\"utf-8\"";
            webRequest.Accept = "text/xml";
            webRequest.Method = "POST";

            return webRequest;
        }

        #endregion
    }
}
