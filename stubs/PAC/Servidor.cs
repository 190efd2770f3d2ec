// Stand-in for the PAC's SOAP web services (stamping, CFDI 4.0 cancellation and withholding
// cancellation), which can't be reached here. An HttpListener on localhost that answers the
// operations the proxies call, document/literal wrapped, from the request and its own record of
// the UUIDs it stamped. Start: PAC.exe [port] [user] [password] (8085 usuario contrasena).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace PAC
{
    public class Servidor
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tfd = "http://www.sat.gob.mx/TimbreFiscalDigital";

        private readonly HttpListener escucha = new HttpListener();
        private readonly string usuario;
        private readonly string contrasena;
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly Dictionary<string, string> timbrados = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> cancelados = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public static void Main(string[] args)
        {
            int puerto = args.Length > 0 ? int.Parse(args[0]) : 8085;
            new Servidor(puerto, args.Length > 1 ? args[1] : "usuario", args.Length > 2 ? args[2] : "contrasena");
            Console.WriteLine("PAC stand-in listening on http://localhost:" + puerto + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        public Servidor(int puerto, string usuario, string contrasena)
        {
            this.usuario = usuario;
            this.contrasena = contrasena;
            escucha.Prefixes.Add("http://localhost:" + puerto + "/");
            escucha.Start();
            new Thread(Escuchar) { IsBackground = true }.Start();
        }

        private void Escuchar()
        {
            while (true)
            {
                HttpListenerContext contexto = escucha.GetContext();
                XElement cuerpo;
                try
                {
                    XElement operacion = XDocument.Load(contexto.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                    cuerpo = new XElement(operacion.Name + "Response", new XAttribute(XNamespace.Xmlns + "ns2", operacion.Name.Namespace),
                        new XElement("return", Responder(operacion)));
                }
                catch (Exception ex)
                {
                    contexto.Response.StatusCode = 500;
                    cuerpo = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", ex.Message));
                }
                contexto.Response.ContentType = "text/xml; charset=utf-8";
                using (XmlWriter escritor = XmlWriter.Create(contexto.Response.OutputStream))
                    new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", cuerpo)).Save(escritor);
                contexto.Response.Close();
            }
        }

        private object[] Responder(XElement operacion)
        {
            switch (operacion.Name.LocalName)
            {
                case "Autenticar":
                    if (Valor(operacion, "usuario") != usuario || Valor(operacion, "contrasena") != contrasena)
                        return new object[] { new XElement("mensaje", "Usuario o contraseña incorrectos") };
                    string token = Guid.NewGuid().ToString("N");
                    tokens.Add(token);
                    return new object[] { new XElement("mensaje", "Autenticación correcta"), new XElement("token", token) };
                case "Timbrar":
                    return Timbrar(Valor(operacion, "cfdi"), Valor(operacion, "token"));
                case "Cancelacion_1":
                    return Cancelar(operacion, "rfcEmisor", tokens.Contains(Valor(operacion, "token") ?? ""), "codEstatus");
                case "Cancelacion40_1":
                    XElement accesos = operacion.Element("accesos");
                    return Cancelar(operacion, "rfcEmisor", Valor(accesos, "usuario") == usuario && Valor(accesos, "password") == contrasena, "codEstatus");
                case "Cancela":
                    XElement solicitud = operacion.Element("request_cancelacion");
                    return Cancelar(solicitud, "rfc", Valor(solicitud, "usuario_servicio") == usuario && Valor(solicitud, "password_servicio") == contrasena, "codigo_estatus");
                default:
                    throw new InvalidOperationException("Operación desconocida: " + operacion.Name.LocalName);
            }
        }

        private object[] Timbrar(string cfdi, string token)
        {
            if (token == null || !tokens.Contains(token))
                return new object[] { new XElement("codigo", "401"), new XElement("mensaje", "Token inválido") };
            XDocument documento;
            try
            {
                documento = XDocument.Parse(cfdi ?? "");
            }
            catch (XmlException)
            {
                documento = null;
            }
            if (documento == null || documento.Root.Name.LocalName != "Comprobante" || !documento.Root.Name.NamespaceName.StartsWith("http://www.sat.gob.mx/cfd/"))
                return new object[] { new XElement("codigo", "301"), new XElement("mensaje", "El CFDI no es un XML cfdi:Comprobante") };

            XElement comprobante = documento.Root;
            XNamespace cfd = comprobante.Name.Namespace;
            XElement complemento = comprobante.Element(cfd + "Complemento");
            if (complemento == null) comprobante.Add(complemento = new XElement(cfd + "Complemento"));
            string uuid = Guid.NewGuid().ToString().ToUpper();
            complemento.Add(new XElement(Tfd + "TimbreFiscalDigital", new XAttribute(XNamespace.Xmlns + "tfd", Tfd),
                new XAttribute("Version", "1.1"), new XAttribute("UUID", uuid),
                new XAttribute("FechaTimbrado", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss")),
                new XAttribute("SelloCFD", (string)comprobante.Attribute("Sello") ?? "")));
            timbrados[uuid] = (string)comprobante.Elements(cfd + "Emisor").Attributes("Rfc").FirstOrDefault() ?? "";
            return new object[] { new XElement("cfdi", documento.Declaration + comprobante.ToString(SaveOptions.DisableFormatting)),
                new XElement("codigo", "200"), new XElement("mensaje", "Comprobante timbrado") };
        }

        /// <summary>
        /// SAT's codes for each folio: 201 cancelled now, 202 already cancelled, 205 UUID unknown for
        /// the issuer (its uuid goes back empty). Only the responses with an acuse field get one.
        /// </summary>
        private object[] Cancelar(XElement solicitud, string campoRfc, bool acceso, string campoEstatus)
        {
            if (!acceso)
                return new object[] { new XElement(campoEstatus, "300"), new XElement("mensaje", "Usuario o contraseña incorrectos") };
            string rfc = Valor(solicitud, campoRfc) ?? "";
            XElement acuse = new XElement("Acuse", new XAttribute("Fecha", Valor(solicitud, "fecha") ?? DateTime.Now.ToString("s")), new XAttribute("RfcEmisor", rfc));
            List<XElement> folios = new List<XElement>();
            foreach (XElement folio in solicitud.Elements("folios"))
            {
                string uuid = folio.HasElements ? (string)folio.Descendants("uuid").FirstOrDefault() ?? "" : folio.Value;
                string estatus, mensaje, emisor;
                if (!timbrados.TryGetValue(uuid, out emisor) || !emisor.Equals(rfc, StringComparison.OrdinalIgnoreCase))
                {
                    estatus = "205";
                    mensaje = "UUID " + uuid + " no existe para el emisor " + rfc;
                }
                else if (!cancelados.Add(uuid))
                {
                    estatus = "202";
                    mensaje = "UUID previamente cancelado";
                }
                else
                {
                    estatus = "201";
                    mensaje = "UUID cancelado";
                }
                folios.Add(new XElement("folios", new XElement("estatusUUID", estatus), new XElement("mensaje", mensaje), new XElement("uuid", estatus == "205" ? "" : uuid)));
                acuse.Add(new XElement("Folios", new XElement("UUID", uuid), new XElement("EstatusUUID", estatus)));
            }
            return new object[] { campoEstatus == "codEstatus" ? new XElement("acuse", acuse.ToString(SaveOptions.DisableFormatting)) : null,
                new XElement(campoEstatus, "200"), folios, new XElement("mensaje", "Solicitud de cancelación procesada") };
        }

        private static string Valor(XElement padre, string nombre)
        {
            return padre == null ? null : (string)padre.Element(nombre);
        }
    }
}
