/*
 * Runs the stamping and cancellation jobs end to end by building pipe-separated key=value strings,
 * passing them to TimbrarCFDI_FD, and checking Ack, DescripcionError and the files written. The
 * static constructor starts one PAC.Servidor for the class, and every test talks to it. A test
 * first gets an isolated folder from NuevaCarpeta. Timbrar then stamps a copy of cfdi.xml there
 * and returns its UUID, which the later cancellation calls use. SinLlaveCierraElCertificado checks
 * how each cancel path fails when the key file is missing.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using MeltaRel;
using Xunit;

// Each job as the host runs it: new TimbrarCFDI_FD(CadenaCFDI), then AsignarAccion() or a public
// method, against the PAC stand-in on the port that RutasPac.xml names.
public class TrabajosTests
{
    /// <summary>
    /// Test output directory. cfdi.xml, prueba.cer and prueba.key are read from here, and
    /// Log_XMLAntesTimbrar.txt is expected here when GuardarLog=1.
    /// </summary>
    private static readonly string Base = AppDomain.CurrentDomain.BaseDirectory;
    /// <summary>
    /// Each pair ends with '|', so further keys can be appended directly. The Rfc value reappears
    /// in the unknown-folio error asserted later.
    /// </summary>
    private const string Credenciales = "User=usuario|pwd=contrasena|Rfc=EKU9003173C9|";
    private static readonly string Certificados = "RutaCer=" + Path.Combine(Base, "prueba.cer") + "|RutaKey=" + Path.Combine(Base, "prueba.key") + "|PwdKey=12345678a|";

    /// <summary>
    /// Runs before the first test, so every test shares this one server on 8085 with the
    /// usuario/contrasena pair that Credenciales sends.
    /// </summary>
    static TrabajosTests()
    {
        new PAC.Servidor(8085, "usuario", "contrasena");
    }

    /// <summary>
    /// Mirrors the host: the constructor parses the string and AsignarAccion dispatches on Accion.
    /// Outcomes are read from Ack and DescripcionError, not from exceptions.
    /// </summary>
    private static TimbrarCFDI_FD Ejecutar(string cadena)
    {
        TimbrarCFDI_FD timbrado = new TimbrarCFDI_FD(cadena);
        timbrado.AsignarAccion();
        return timbrado;
    }

    private static string NuevaCarpeta()
    {
        // The "N" format gives 32 hex digits without dashes, so each call gets its own folder and
        // tests don't share files.
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
    }

    /// <summary>Stamps a copy of the sample CFDI and returns its UUID; no addenda, so the file is Ack as given.</summary>
    private static string Timbrar(string carpeta)
    {
        File.Copy(Path.Combine(Base, "cfdi.xml"), Path.Combine(carpeta, "factura.xml"));
        TimbrarCFDI_FD timbrado = Ejecutar("Accion=SOLOTIMBRAR|ModoPruebas=1|" + Credenciales + "RutaArchivo=" + Path.Combine(carpeta, "factura.xml"));
        Assert.Equal("", timbrado.DescripcionError);
        // Equality shows the source file is overwritten in place with the stamped XML.
        Assert.Equal(timbrado.Ack, File.ReadAllText(Path.Combine(carpeta, "factura.xml")));
        // Single() throws on zero or several stamp elements, so a missing stamp fails here.
        return XDocument.Parse(timbrado.Ack).Descendants(XName.Get("TimbreFiscalDigital", "http://www.sat.gob.mx/TimbreFiscalDigital")).Single().Attribute("UUID").Value;
    }

    private static string Cancelar40(string carpeta, string uuid)
    {
        // RutaXMLCFDI points at the file Timbrar stamped in the same folder, so Timbrar must run
        // first. The acuse is written to acuse.xml.
        TimbrarCFDI_FD cancelacion = Ejecutar("Accion=CANCELAR|UsarFirmaSat=1|" + Credenciales + Certificados + "Uuid=" + uuid + "|MotivoCancelacion=02|RutaArchivo=" + Path.Combine(carpeta, "acuse.xml") + "|RutaXMLCFDI=" + Path.Combine(carpeta, "factura.xml"));
        Assert.Equal("", cancelacion.DescripcionError);
        return cancelacion.Ack;
    }

    /// <summary>Runs a cancellation whose key file is missing; the error names it and the certificate file is closed again.</summary>
    private static void SinLlaveCierraElCertificado(string cadena, Action<TimbrarCFDI_FD> cancelar)
    {
        string carpeta = NuevaCarpeta();
        string cer = Path.Combine(carpeta, "prueba.cer");
        // Uses a private copy so the exclusive open below sees only handles opened by this
        // cancellation.
        File.Copy(Path.Combine(Base, "prueba.cer"), cer);
        // cadena supplies Accion and mode flags and must be empty or end with '|'. falta.key is
        // never created.
        TimbrarCFDI_FD cancelacion = new TimbrarCFDI_FD(cadena + Credenciales + "RutaCer=" + cer + "|RutaKey=" + Path.Combine(carpeta, "falta.key") + "|Uuid=" + Guid.NewGuid());
        cancelar(cancelacion);
        Assert.Contains("falta.key", cancelacion.DescripcionError);
        // FileShare.None throws IOException while any handle to the certificate stays open, so
        // this line is the actual check that it was closed.
        new FileStream(cer, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
    }

    [Fact]
    public void Timbrar_EscribeElCFDITimbradoConLaAddendaYRegistraElXmlAntes()
    {
        string carpeta = NuevaCarpeta();
        File.Copy(Path.Combine(Base, "cfdi.xml"), Path.Combine(carpeta, "factura.xml"));
        File.WriteAllText(Path.Combine(carpeta, "addenda.xml"), "<Pedido Numero=\"77\"/>");

        // Lower-case key and value still select stamping. RutaArchivo names factura.txt, but the
        // job works on factura.xml, just as falta.txt is reported as falta.xml in the next test.
        TimbrarCFDI_FD timbrado = Ejecutar("accion=timbrar|" + Credenciales + "GuardarLog=1|RutaArchivo=" + Path.Combine(carpeta, "factura.txt") + "|RutaArchivoAddenda=" + Path.Combine(carpeta, "addenda.xml"));

        Assert.Equal("", timbrado.DescripcionError);
        Assert.Contains("TimbreFiscalDigital", timbrado.Ack);
        // The log holds the XML exactly as read before stamping, so it matches the untouched
        // sample.
        Assert.Equal(File.ReadAllText(Path.Combine(Base, "cfdi.xml")), File.ReadAllText(Path.Combine(Base, "Log_XMLAntesTimbrar.txt")));
        XElement comprobante = XDocument.Load(Path.Combine(carpeta, "factura.xml")).Root;
        // The addenda must come last, after Complemento, wrapped in Addenda in the CFDI 4
        // namespace.
        XElement addenda = comprobante.Elements().Last();
        Assert.Equal(XName.Get("Addenda", "http://www.sat.gob.mx/cfd/4"), addenda.Name);
        Assert.Equal("77", addenda.Element("Pedido").Attribute("Numero").Value);
        Assert.Contains(comprobante.Elements(), e => e.Name.LocalName == "Complemento");
    }

    [Fact]
    public void Timbrar_ErroresQuedanEnDescripcionError()
    {
        string carpeta = NuevaCarpeta();
        TimbrarCFDI_FD sinArchivo = Ejecutar("Accion=TIMBRAR|" + Credenciales + "RutaArchivo=" + Path.Combine(carpeta, "falta.txt"));
        Assert.Contains("falta.xml", sinArchivo.DescripcionError);

        File.Copy(Path.Combine(Base, "cfdi.xml"), Path.Combine(carpeta, "factura.xml"));
        TimbrarCFDI_FD malaContrasena = Ejecutar("Accion=TIMBRAR|User=usuario|pwd=otra|RutaArchivo=" + Path.Combine(carpeta, "factura.xml"));
        // The server's credential message comes through verbatim, and Ack stays empty.
        Assert.Equal("Usuario o contraseña incorrectos", malaContrasena.DescripcionError);
        Assert.Equal("", malaContrasena.Ack);
    }

    [Fact]
    public void CadenaCFDI_ClavesAusentesVaciasYBooleanos_AccionDesconocidaNoHaceNada()
    {
        // Keys match regardless of case, and "1" and "true" both read as true while "0" is false.
        // No RutaArchivo is given and mGuardaArchivo stays false. An unknown Accion leaves Ack and
        // DescripcionError empty.
        TimbrarCFDI_FD timbrado = Ejecutar("accion=OTRA|MODOPRUEBAS=1|usarfirmasat=true|GuardarLog=0|DescripcionError=");
        Assert.True(timbrado.mModoPruebas);
        Assert.True(timbrado.mUsarFirmaSat);
        Assert.False(timbrado.mGuardarLog);
        Assert.False(timbrado.mGuardaArchivo);
        Assert.Equal("", timbrado.Ack);
        Assert.Equal("", timbrado.DescripcionError);
        // The value is split at the first '=' only, and the constructor alone sets the property.
        Assert.Equal("valor=con igual", new TimbrarCFDI_FD("Ack=valor=con igual").Ack);
    }

    [Fact]
    public void Cancelar40_DaElAcuseYLaRespuestaPac_YLaSegundaVez202()
    {
        string carpeta = NuevaCarpeta();
        string uuid = Timbrar(carpeta);

        string ack = Cancelar40(carpeta, uuid);
        string acuse = File.ReadAllText(Path.Combine(carpeta, "acuse.xml"));
        // Ack is the acuse file text, then CRLF, then a RespuestaPac block.
        Assert.StartsWith(acuse + "\r\n<RespuestaPac>", ack);
        Assert.Contains(uuid, acuse);
        Assert.Contains("<EstatusUUID>201</EstatusUUID>", ack);
        Assert.Contains("<UUID>" + uuid + "</UUID>", ack);

        // Cancelling the same UUID again returns 202 instead of 201.
        Assert.Contains("<EstatusUUID>202</EstatusUUID>", Cancelar40(carpeta, uuid));
        SinLlaveCierraElCertificado("Accion=CANCELAR|UsarFirmaSat=1|", c => c.AsignarAccion());
    }

    [Fact]
    public void CancelarRetencion_SinFirmaSatCancelaEnElPac()
    {
        string carpeta = NuevaCarpeta();
        string uuid = Timbrar(carpeta);

        // Without UsarFirmaSat and without RutaArchivo, this path cancels directly at the server.
        TimbrarCFDI_FD cancelacion = Ejecutar("Accion=CANCELAR|ModoPruebas=1|" + Credenciales + Certificados + "Uuid=" + uuid);

        Assert.Equal("", cancelacion.DescripcionError);
        // The 202 shows the previous call already cancelled the UUID.
        Assert.Contains("<EstatusUUID>202</EstatusUUID>", Cancelar40(carpeta, uuid));
        SinLlaveCierraElCertificado("Accion=CANCELAR|ModoPruebas=1|", c => c.AsignarAccion());
    }

    [Fact]
    public void CancelarAnterior_AcuseEnAckYArchivo_UuidDesconocidoDaElMensajeDelFolio()
    {
        string carpeta = NuevaCarpeta();
        string uuid = Timbrar(carpeta);
        string cadena = Credenciales + Certificados + "RutaArchivo=" + Path.Combine(carpeta, "acuse.xml") + "|Uuid=";

        TimbrarCFDI_FD cancelacion = new TimbrarCFDI_FD(cadena + uuid);
        // Called directly, so no Accion key is needed. The acuse goes to both Ack and RutaArchivo.
        cancelacion.cancelaCFDiAnt();
        Assert.Equal("", cancelacion.DescripcionError);
        Assert.Contains("<EstatusUUID>201</EstatusUUID>", cancelacion.Ack);
        Assert.Equal(cancelacion.Ack, File.ReadAllText(Path.Combine(carpeta, "acuse.xml")));

        // A fresh GUID was never stamped, so the server rejects the folio.
        TimbrarCFDI_FD desconocido = new TimbrarCFDI_FD(cadena + Guid.NewGuid());
        desconocido.cancelaCFDiAnt();
        Assert.StartsWith("UUID ", desconocido.DescripcionError);
        Assert.EndsWith("no existe para el emisor EKU9003173C9", desconocido.DescripcionError);
        Assert.Equal("", desconocido.Ack);
        SinLlaveCierraElCertificado("", c => c.cancelaCFDiAnt());
    }

    [Fact]
    public async Task ProxiesDeRetenciones_CancelaYCancelaAsync()
    {
        string carpeta = NuevaCarpeta();
        string uuid = Timbrar(carpeta);
        // The parameterless constructor takes its URL from settings.
        MeltaRel.ws.wscancelaretenciones desdeSettings = new MeltaRel.ws.wscancelaretenciones();
        MeltaRel.ws.requestCancel1 solicitud = new MeltaRel.ws.requestCancel1 { folios = new[] { uuid }, rfc = "EKU9003173C9", usuario_servicio = "usuario", password_servicio = "contrasena" };

        // The synchronous first cancellation gets 201.
        Assert.Equal("201", desdeSettings.Cancela(solicitud).folios[0].estatusUUID);

        TaskCompletionSource<responseCancel1> resultado = new TaskCompletionSource<responseCancel1>();
        desdeSettings.CancelaCompleted += (sender, e) => resultado.SetResult(e.Result);
        desdeSettings.CancelaAsync(solicitud);
        // The 20-second delay makes the test fail instead of hang if CancelaCompleted never fires.
        // The token stops the delay when the test is aborted.
        Assert.Same(resultado.Task, await Task.WhenAny(resultado.Task, Task.Delay(20000, TestContext.Current.CancellationToken)));
        Assert.Equal("202", (await resultado.Task).folios[0].estatusUUID);

        TaskCompletionSource<responseCancel1> global = new TaskCompletionSource<responseCancel1>();
        // The second proxy is built from the first proxy's Url.
        wscancelaretenciones desdeRutas = new wscancelaretenciones(desdeSettings.Url);
        desdeRutas.CancelaCompleted += (sender, e) => global.SetResult(e.Result);
        desdeRutas.CancelaAsync(new requestCancel1 { folios = new[] { uuid }, rfc = "EKU9003173C9", usuario_servicio = "usuario", password_servicio = "otra" });
        Assert.Same(global.Task, await Task.WhenAny(global.Task, Task.Delay(20000, TestContext.Current.CancellationToken)));
        // The wrong password comes back as codigo_estatus 300 in the result, not as an exception.
        Assert.Equal("300", (await global.Task).codigo_estatus);
    }
}
