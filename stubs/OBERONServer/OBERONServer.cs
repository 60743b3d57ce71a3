// Stand-in for the OBERON ERP web service (IOBERONServiceGen2: SOAP 1.1, BasicHttpBinding, path /data,
// SOAPAction "http://tempuri.org/IOBERONServiceGen2/<Op>"), which can't be had here.
// It listens on 127.0.0.1:<port> only, reads each request and writes each answer with 006's own contract
// classes and DataContractSerializer (wrapped document/literal, as the generated client expects), and
// computes every answer in OBERONService from the in-memory store OBERONStore (loaded from OBERONServerData.json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using OBERONServiceGen2;

namespace OBERONServer
{
    public sealed class OBERONServer : IDisposable
    {
        private const string CONST_SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string CONST_ServiceNs = "http://tempuri.org/";
        private const string CONST_ActionPrefix = "http://tempuri.org/IOBERONServiceGen2/";

        private readonly HttpListener prp_Listener;
        private readonly OBERONService prp_Service;
        private readonly object prp_Lock = new object();

        public int Port { get; }
        /// <summary>Address for WebServiceSettings.IPAddress (the client adds the path /data).</summary>
        public string BaseAddress { get { return "http://127.0.0.1:" + Port; } }
        public string Address { get { return BaseAddress + "/data"; } }
        public OBERONStore Store { get { return prp_Service.Store; } }

        private OBERONServer(int u_Port, OBERONStore u_Store)
        {
            Port = u_Port;
            prp_Service = new OBERONService(u_Store);
            prp_Listener = new HttpListener();
            prp_Listener.Prefixes.Add("http://127.0.0.1:" + u_Port + "/");
        }

        /// <summary>Loads the data file (default: OBERONServerData.json beside the program) and starts listening.</summary>
        public static OBERONServer Start(int u_Port, string u_DataFile = null)
        {
            OBERONServer lc_Server = new OBERONServer(u_Port, OBERONStore.Load(u_DataFile ?? Path.Combine(AppContext.BaseDirectory, "OBERONServerData.json")));
            lc_Server.prp_Listener.Start();
            _ = lc_Server.z_Loop();
            return lc_Server;
        }

        public void Dispose()
        {
            try { prp_Listener.Stop(); prp_Listener.Close(); } catch (ObjectDisposedException) { }
        }

        private async Task z_Loop()
        {
            while (prp_Listener.IsListening)
            {
                HttpListenerContext lc_Context;
                try { lc_Context = await prp_Listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => z_Handle(lc_Context));
            }
        }

        private void z_Handle(HttpListenerContext u_Context)
        {
            byte[] lc_Answer;
            int lc_Status = 200;
            try
            {
                string lc_Action = (u_Context.Request.Headers["SOAPAction"] ?? string.Empty).Trim('"');
                if (u_Context.Request.HttpMethod != "POST" || u_Context.Request.Url.AbsolutePath != "/data" || !lc_Action.StartsWith(CONST_ActionPrefix))
                {
                    throw new InvalidOperationException("Neznáma požiadavka: " + u_Context.Request.HttpMethod + " " + u_Context.Request.Url.AbsolutePath + " " + lc_Action);
                }
                string lc_Operation = lc_Action.Substring(CONST_ActionPrefix.Length);
                MethodInfo lc_Method = typeof(IOBERONServiceGen2).GetMethod(lc_Operation)
                    ?? throw new InvalidOperationException("Neznáma operácia: " + lc_Operation);

                byte[] lc_Request;
                using (MemoryStream lc_Body = new MemoryStream())
                {
                    u_Context.Request.InputStream.CopyTo(lc_Body);
                    lc_Request = lc_Body.ToArray();
                }
                object[] lc_Arguments = z_ReadArguments(lc_Request, lc_Method);

                object lc_Result;
                lock (prp_Lock)
                {
                    prp_Service.BeginRequest(u_Context.Request.Headers["userData"], u_Context.Request.RemoteEndPoint?.Address?.ToString());
                    lc_Result = prp_Service.LoginRequired(lc_Operation) && !prp_Service.IsLoggedIn()
                        ? OBERONService.Error(lc_Method.ReturnType, OBERONService.CONST_MSG_NotLoggedIn, OBERONService.CONST_ERR_NotLoggedIn)
                        : lc_Method.Invoke(prp_Service, lc_Arguments);
                }
                lc_Answer = z_WriteAnswer(lc_Operation, lc_Method.ReturnType, lc_Result);
            }
            catch (Exception ex)
            {
                Exception lc_Inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                lc_Status = 500;
                lc_Answer = z_WriteFault(lc_Inner.Message);
            }

            try
            {
                u_Context.Response.StatusCode = lc_Status;
                u_Context.Response.ContentType = "text/xml; charset=utf-8";
                u_Context.Response.ContentLength64 = lc_Answer.Length;
                u_Context.Response.OutputStream.Write(lc_Answer, 0, lc_Answer.Length);
                u_Context.Response.Close();
            }
            catch (Exception) { }
        }

        /// <summary>Envelope/Body/&lt;Op xmlns="http://tempuri.org/"&gt;&lt;paramName&gt;…, each part read with DataContractSerializer.</summary>
        private static object[] z_ReadArguments(byte[] u_Request, MethodInfo u_Method)
        {
            ParameterInfo[] lc_Parameters = u_Method.GetParameters();
            object[] lc_Arguments = new object[lc_Parameters.Length];
            using (XmlDictionaryReader lc_Reader = XmlDictionaryReader.CreateTextReader(u_Request, XmlDictionaryReaderQuotas.Max))
            {
                lc_Reader.MoveToContent();
                lc_Reader.ReadStartElement("Envelope", CONST_SoapNs);
                lc_Reader.MoveToContent();
                if (lc_Reader.IsStartElement("Header", CONST_SoapNs))
                {
                    lc_Reader.Skip();
                    lc_Reader.MoveToContent();
                }
                lc_Reader.ReadStartElement("Body", CONST_SoapNs);
                lc_Reader.MoveToContent();
                bool lc_Empty = lc_Reader.IsEmptyElement;
                lc_Reader.ReadStartElement(u_Method.Name, CONST_ServiceNs);
                for (int i = 0; i < lc_Parameters.Length && !lc_Empty; i++)
                {
                    lc_Reader.MoveToContent();
                    if (lc_Reader.IsStartElement(lc_Parameters[i].Name, CONST_ServiceNs))
                    {
                        lc_Arguments[i] = new DataContractSerializer(lc_Parameters[i].ParameterType, lc_Parameters[i].Name, CONST_ServiceNs).ReadObject(lc_Reader);
                    }
                }
            }
            return lc_Arguments;
        }

        private static byte[] z_WriteAnswer(string u_Operation, Type u_ReturnType, object u_Result)
        {
            return z_WriteEnvelope(lc_Writer =>
            {
                lc_Writer.WriteStartElement(u_Operation + "Response", CONST_ServiceNs);
                if (typeof(Stream).IsAssignableFrom(u_ReturnType))
                {
                    // A Stream result goes as the base64 content of <OpResult>.
                    byte[] lc_Bytes = ((MemoryStream)u_Result).ToArray();
                    lc_Writer.WriteStartElement(u_Operation + "Result", CONST_ServiceNs);
                    lc_Writer.WriteBase64(lc_Bytes, 0, lc_Bytes.Length);
                    lc_Writer.WriteEndElement();
                }
                else
                {
                    new DataContractSerializer(u_ReturnType, u_Operation + "Result", CONST_ServiceNs).WriteObject(lc_Writer, u_Result);
                }
                lc_Writer.WriteEndElement();
            });
        }

        private static byte[] z_WriteFault(string u_Message)
        {
            return z_WriteEnvelope(lc_Writer =>
            {
                lc_Writer.WriteStartElement("s", "Fault", CONST_SoapNs);
                lc_Writer.WriteElementString("faultcode", "", "s:Client");
                lc_Writer.WriteElementString("faultstring", "", u_Message);
                lc_Writer.WriteEndElement();
            });
        }

        private static byte[] z_WriteEnvelope(Action<XmlDictionaryWriter> u_Body)
        {
            using (MemoryStream lc_Stream = new MemoryStream())
            {
                using (XmlDictionaryWriter lc_Writer = XmlDictionaryWriter.CreateTextWriter(lc_Stream, new UTF8Encoding(false), false))
                {
                    lc_Writer.WriteStartElement("s", "Envelope", CONST_SoapNs);
                    lc_Writer.WriteStartElement("s", "Body", CONST_SoapNs);
                    u_Body(lc_Writer);
                    lc_Writer.WriteEndElement();
                    lc_Writer.WriteEndElement();
                }
                return lc_Stream.ToArray();
            }
        }
    }
}
