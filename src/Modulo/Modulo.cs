using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Modulo {
public class Modulo
{
    private static readonly Encoding Utf8 = new UTF8Encoding(false);

    /// <summary>
    /// CadenaCFDI holds Clave=Valor pairs separated by '|'. A key is the name of the field it fills
    /// without the leading 'm', matched in any case. An absent key gives "", false, 0 or an empty
    /// array; "1" or "true" is true; UuidArray is comma-separated.
    /// </summary>
    public void inicializaVariables(string cadena, out bool CFDSDK, out string IDsesion, out string Accion, out string User, out string pwd, out string RutaCer, out string RutaKey, out string PwdKey, out string PwdPfx, out string Rfc, out string Fecha, out string Uuid, out string RutaArchivo, out bool ModoPruebas, out string ack, out string CodigoError, out string DescripcionError, out string[] UuidArray, out string Token, out string Cuenta, out string RutaArchivoOut, out bool GuardaArchivo, out bool UsarFirmaSat, out bool GuardarLog, out string RutaArchivoAddenda, out string RutaXMLCFDI, out string RfcReceptor, out string Total, out int TiempoEspera, out string MotivoCancelacion, out string UuidSustitucion)
    {
        Dictionary<string, string> valores = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (string par in (cadena ?? "").Split('|'))
        {
            int igual = par.IndexOf('=');
            if (igual > 0) valores[par.Substring(0, igual).Trim()] = par.Substring(igual + 1);
        }
        Func<string, string> texto = clave => valores.ContainsKey(clave) ? valores[clave] : "";
        Func<string, bool> booleano = clave => texto(clave).Trim() == "1" || texto(clave).Trim().ToLower() == "true";

        CFDSDK = booleano("CFDSDK");
        IDsesion = texto("IDsesion");
        Accion = texto("Accion");
        User = texto("User");
        pwd = texto("pwd");
        RutaCer = texto("RutaCer");
        RutaKey = texto("RutaKey");
        PwdKey = texto("PwdKey");
        PwdPfx = texto("PwdPfx");
        Rfc = texto("Rfc");
        Fecha = texto("Fecha");
        Uuid = texto("Uuid");
        RutaArchivo = texto("RutaArchivo");
        ModoPruebas = booleano("ModoPruebas");
        ack = texto("ack");
        CodigoError = texto("CodigoError");
        DescripcionError = texto("DescripcionError");
        UuidArray = texto("UuidArray").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        Token = texto("Token");
        Cuenta = texto("Cuenta");
        RutaArchivoOut = texto("RutaArchivoOut");
        GuardaArchivo = booleano("GuardaArchivo");
        UsarFirmaSat = booleano("UsarFirmaSat");
        GuardarLog = booleano("GuardarLog");
        RutaArchivoAddenda = texto("RutaArchivoAddenda");
        RutaXMLCFDI = texto("RutaXMLCFDI");
        RfcReceptor = texto("RfcReceptor");
        Total = texto("Total");
        int.TryParse(texto("TiempoEspera"), out TiempoEspera);
        MotivoCancelacion = texto("MotivoCancelacion");
        UuidSustitucion = texto("UuidSustitucion");
    }

    /// <summary>
    /// Writes texto to ruta in UTF-8, replacing the file. error is "" on success, else the
    /// exception's message.
    /// </summary>
    public void ConstruirArchivoTexto(string ruta, string texto, out string error)
    {
        error = "";
        try
        {
            File.WriteAllText(ruta, texto, Utf8);
        }
        catch (Exception ex)
        {
            error = ex.Message;
        }
    }

    /// <summary>
    /// Writes the stamped cfdi to ruta. Where rutaAddenda names an existing file, its content goes
    /// inside a cfdi:Addenda element added as the last child of the cfdi:Comprobante root.
    /// </summary>
    public void GuardarCFDIConAddenda(string ruta, string rutaAddenda, string cfdi, out string error)
    {
        if (String.IsNullOrEmpty(rutaAddenda) || !File.Exists(rutaAddenda))
        {
            ConstruirArchivoTexto(ruta, cfdi, out error);
            return;
        }
        error = "";
        try
        {
            XmlDocument documento = new XmlDocument();
            documento.PreserveWhitespace = true;
            documento.LoadXml(cfdi);
            XmlElement raiz = documento.DocumentElement;
            XmlElement addenda = documento.CreateElement(raiz.Prefix, "Addenda", raiz.NamespaceURI);
            addenda.InnerXml = File.ReadAllText(rutaAddenda, Encoding.UTF8);
            raiz.AppendChild(addenda);
            using (XmlWriter escritor = XmlWriter.Create(ruta, new XmlWriterSettings { Encoding = Utf8 }))
                documento.Save(escritor);
        }
        catch (Exception ex)
        {
            error = ex.Message;
        }
    }
}
}
