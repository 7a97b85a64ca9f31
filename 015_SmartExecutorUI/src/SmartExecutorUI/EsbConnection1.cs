/*
 * Builds a SOAP sendRequest envelope from the shared MainUIClass signal list, strategy name and
 * client name, and posts it to a gateway endpoint on the given host and port. It returns the text
 * of the first return element in the reply. getPort gets a prepared POST request from the static
 * CreateWebRequest, writes the envelope into its body, then reads and parses the response
 * synchronously.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using XTS.RestLib;

namespace SmartExecutorUI
{
    class EsbConnection1
    {
        StrategyInstanceInfo _strategyInstanceInfo = null;
        IStrategyInstanceCollection _strategyInstanceCollection = null;
        public string getPort(string esbhost, string esbport)
        {
            string _unique = "";
            string sigbody = "";
            // One signalName element is appended per entry of MainUIClass.alfList, in list order;
            // an empty list adds none.
            for (int i = 0; i < MainUIClass.alfList.Count; i++)
            {
                sigbody += "<signalName xmlns:ns1=\"http://www.obrovan.com/gateway\">" + MainUIClass.alfList[i] + "</signalName>";
            }
            HttpWebRequest request = CreateWebRequest(esbhost ,esbport);
            XmlDocument soapEnvelopeXml = new XmlDocument();
            // The port element always carries this literal; the esbport argument only goes into
            // the request URL.
            string ESBPort = "1";
            // Values are concatenated in without XML escaping, so a name containing markup
            // characters can make LoadXml throw.
            soapEnvelopeXml.LoadXml(
               @"<?xml version=""1.0"" encoding=""utf-8""?>
            
  
            <s11:Envelope xmlns:s11=""http://schemas.xmlsoap.org/soap/envelope/"">
  <s11:Body>
    <ns1:sendRequest xmlns:ns1=""http://www.obrovan.com/gateway"">
      <parameters xmlns:ns1=""http://www.obrovan.com/gateway"">
        <host xmlns:ns1=""http://www.obrovan.com/gateway"">"
              + esbhost
              + @"</host>
        <instanceId xmlns:ns1=""http://www.obrovan.com/gateway"">"
              + MainUIClass._strategyName
              + @"</instanceId>
        <port xmlns:ns1=""http://www.obrovan.com/gateway"">"
              + ESBPort
              + @"</port>
        "
              + sigbody +
              @"<strategyName xmlns:ns1=""http://www.obrovan.com/gateway"">"
              + MainUIClass._strategyName
              + @"</strategyName>
        <userName xmlns:ns1=""http://www.obrovan.com/gateway"">"
              + MainUIClass._esbClient
              + @"</userName>
      </parameters>
    </ns1:sendRequest>
  </s11:Body>
</s11:Envelope>");


            using (Stream stream = request.GetRequestStream())
     {
                soapEnvelopeXml.Save(stream);
  }
  using (WebResponse response = request.GetResponse())
  {
      using (System.IO.StreamReader rd = new System.IO.StreamReader(response.GetResponseStream()))
      {
          string soapResult = rd.ReadToEnd();

          Console.WriteLine(soapResult);

          XmlDocument doc = new XmlDocument();
          // With no resolver, the parser does not fetch external resources the reply may
          // reference.
          doc.XmlResolver = null;
          doc.LoadXml(soapResult);
          XmlNodeList xmlNodeList = doc.SelectNodes("//return");
          // With no return element, FirstOrDefault yields null and the InnerText access below
          // throws.
          XmlNode matchingNode = xmlNodeList.Cast<XmlNode>().FirstOrDefault();
          Console.WriteLine(matchingNode.InnerText);
          _unique = matchingNode.InnerText;
      }
  }
  return _unique;
        }
        public static HttpWebRequest CreateWebRequest(string esbhost, string esbport)
        {
           
            HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create("http://" + esbhost + ":" + esbport + "/gateway?wsdl");
            webRequest.Headers.Add(@"SOAP:Action");
            webRequest.ContentType = "text/xml;charset=\"utf-8\"";
            webRequest.Accept = "text/xml";
            webRequest.Method = "POST";
            return webRequest;
        }
    }
}
