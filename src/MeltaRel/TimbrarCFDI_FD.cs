/*
 * Takes a configuration string, splits it into this object's fields through
 * Modulo.inicializaVariables, loads the service URLs from RutasPac.xml, and then stamps or cancels
 * a CFDI through SOAP clients. AsignarAccion picks the operation from the action field, and
 * mModoPruebas picks the test or production URL for each one. Results go into mack, exposed as
 * Ack, and errors go into mDescripcionError, exposed as DescripcionError. The operation methods
 * catch exceptions, log them and store the message instead of rethrowing, so callers must check
 * DescripcionError after each call. The constructor must run first, because it fills both the
 * credentials and the URLs that every operation reads.
 */
using System;
using System.IO;
using System.Text;
using System.Net.Security;
using System.Xml.Serialization;
using System.Windows.Forms;
using Modulo;
using Log.Service.Contract.Constants;
using Log.Service.Manager;

namespace MeltaRel {
public class TimbrarCFDI_FD
{
    private string mUser;
    private string mpwd;
    private string mIDsesion;
    private string mAccion;
    private string mRutaCer;
    private string mRutaKey;
    private string mPwdKey;
    private string mPwdPfx;
    private string mUuid;
    private string mRfc;
    private string mFecha;
    private string mRutaArchivo;
    /// <summary>
    /// Result of the last operation: the stamped CFDI from SoloTimbrar, or the acknowledgment text
    /// from the cancel methods.
    /// </summary>
    private string mack;
    private string mCodigoError;
    private string mDescripcionError;
    private string mtext;
    private string mToken;
    private string mCuenta;
    private string mRutaArchivoOut;
    private string mLog;
    private string mRutaArchivoAddenda;
    private string mRutaXMLCFDI;
    private string mRfcReceptor;
    private string mTotal;
    /// <summary>
    /// Read by every operation to choose between the test and production URLs loaded by LeerUrl.
    /// </summary>
    public bool mModoPruebas;
    public bool mGuardaArchivo;
    public bool mUsarFirmaSat;
    public bool mCFDSDK;
    public bool mGuardarLog;
    public byte[] mPFX;
    private string[] mUuidArray ;
    /// <summary>
    /// These eight URL fields are null until LeerUrl runs in the constructor.
    /// </summary>
    private string mRutaTimbrarPruebas;
    private string mRutaTimbrarProd;
    private string mRutaCancelaPruebas;
    private string mRutaCancelaProd;
    private string mRutaRetTimbrarPruebas;
    private string mRutaRetTimbrarProd;
    private string mRutaRetCancelarPruebas;
    private string mRutaRetCancelarProd;
    private int TiempoEspera;
    /// <summary>
    /// Sent as the folio's motivo and folioSustitucion only by cancelaCFDi.
    /// </summary>
    private string mMotivoCancelacion;
    private string mUuidSustitucion;

    /// <summary>
    /// Second name for the public field mPFX; both read and write the same array reference.
    /// </summary>
    public byte[] mPfx
    {
        get
        {
            return mPFX;
        }
        set
        {
            mPFX = value;
        }
    }

    public string Ack
    {
        get
        {
            return mack;
        }
        set
        {
            mack = value;
        }
    }

    /// <summary>
    /// A null code comes back as an empty string, so callers can concatenate or compare it without
    /// a null check.
    /// </summary>
    public string CodigoError
    {
        get
        {
            if (mCodigoError == null) return ""; else return mCodigoError;
        }
        set
        {
            mCodigoError = value;
        }

    }

    /// <summary>
    /// Same null-to-empty rule as CodigoError.
    /// </summary>
    public string DescripcionError
    {
        get
        {
            if (mDescripcionError == null) return ""; else return mDescripcionError;
        }
        set
        {
            mDescripcionError = value;
        }

    }

    public string Text
    {
        get
        {
            return mtext;
        }
        set
        {
            mtext = value;
        }
    }

    public string Log
    {
        get
        {
            return mLog;
        }
        set
        {
            mLog = value;
        }
    }

    /// <summary>
    /// Every field is filled through out parameters before any action runs; LeerUrl then fills the
    /// URL fields, which inicializaVariables does not touch.
    /// </summary>
    public TimbrarCFDI_FD(string CadenaCFDI)
    {
        m_Success = true;
        this.Modulo = new Modulo.Modulo();
        _log = LogManager.Instance;
        this.Modulo.inicializaVariables(CadenaCFDI, out mCFDSDK, out mIDsesion, out mAccion, out mUser, out mpwd, out mRutaCer, out mRutaKey, out mPwdKey, out mPwdPfx, out mRfc, out mFecha, out mUuid, out mRutaArchivo, out mModoPruebas, out mack, out mCodigoError, out mDescripcionError, out mUuidArray, out mToken, out mCuenta, out mRutaArchivoOut, out mGuardaArchivo, out mUsarFirmaSat, out mGuardarLog, out mRutaArchivoAddenda, out mRutaXMLCFDI, out mRfcReceptor, out mTotal, out TiempoEspera, out mMotivoCancelacion, out mUuidSustitucion);
        mLog = "";
        LeerUrl();
    }

    /// <summary>
    /// Set true here; the methods in this class report failures through mDescripcionError, not
    /// through this flag.
    /// </summary>
    public bool m_Success;

    private Modulo.Modulo Modulo;
    private LogManager _log;

    /// <summary>
    /// The comparison ignores case through ToUpper, and mAccion must be non-null because this call
    /// sits outside any try. TIMBRAR and SOLOTIMBRAR both stamp. CANCELAR uses the 4.0 cancellation
    /// service when mUsarFirmaSat is set, and the retentions service otherwise. Any other value
    /// does nothing and leaves Ack and the error untouched.
    /// </summary>
    public void AsignarAccion()
    {
        if(mAccion.ToUpper() == "TIMBRAR")
            SoloTimbrar();
        else if (mAccion.ToUpper()=="CANCELAR"){
            if (mUsarFirmaSat) cancelaCFDi(); else cancelaCFDiRet();
        } else if (mAccion.ToUpper() == "SOLOTIMBRAR")
            SoloTimbrar();
    }

    public void SoloTimbrar()
    {

        string rutaOutXML;
        string rutaInXml;
        string rutaCFDITimbrado;
        string xml;
        string rutaLog;

        string rutaTimbradoDestino;

        if (mModoPruebas) rutaTimbradoDestino = mRutaTimbrarPruebas; else rutaTimbradoDestino = mRutaTimbrarProd;

        
        // The client is built with the URL chosen from mModoPruebas, so test and production never
        // mix within one call.
        WSForcogsaService Serv = new WSForcogsaService(rutaTimbradoDestino);
        wsAutenticarResponse respAuth;
        wsTimbradoResponse respTimbrado;

        rutaInXml = mRutaArchivo;
        // Keeps the input's folder and base name but forces a .xml extension. For example,
        // C:\f\A1.txt becomes C:\f\A1.xml, and an input already ending in .xml maps to itself.
        rutaOutXML = System.IO.Path.GetDirectoryName(rutaInXml) + "\\" + System.IO.Path.GetFileNameWithoutExtension(rutaInXml) + ".xml";
        

        try
        {
            xml = FirmaSAT.Sat.MakePipeStringFromXml(rutaOutXML);
            // The whole file is read as UTF-8 and the stream is closed before any network call, so
            // the file is free to be overwritten at the end.
            FileStream archivo = new System.IO.FileStream(rutaOutXML, System.IO.FileMode.Open);
            string contenidoXml = new System.IO.StreamReader(archivo, System.Text.Encoding.UTF8).ReadToEnd();
            archivo.Close();
            archivo.Dispose();

            // With logging enabled, a copy of the unsigned XML goes next to the executable. Its
            // out parameter replaces mDescripcionError.
            if (mGuardarLog) {
                rutaLog = Application.StartupPath + "\\Log_XMLAntesTimbrar.txt";
                this.Modulo.ConstruirArchivoTexto(rutaLog, contenidoXml, out mDescripcionError);
            }
            

            // Authentication comes first. If no token comes back, the service message becomes the
            // error and nothing is sent for stamping.
            respAuth = Serv.Autenticar(mUser, mpwd);
            if (respAuth.token == null)
            {
                mDescripcionError = respAuth.mensaje;
                return;
            }
            respTimbrado = Serv.Timbrar(contenidoXml, respAuth.token);

            // Built the same way as rutaOutXML, so the stamped result overwrites the file that was
            // just read.
            rutaCFDITimbrado = System.IO.Path.GetDirectoryName(rutaInXml) + "\\" + System.IO.Path.GetFileNameWithoutExtension(rutaInXml) + ".xml";

            // A null, empty or whitespace-only cfdi counts as failure, and the error then reads as
            // "Codigo:<codigo> Mensaje:<mensaje>" from the response.
            if (respTimbrado.cfdi != null && respTimbrado.cfdi.Trim().Length>0)
                mack = respTimbrado.cfdi;
            else
            {
                mDescripcionError = "Codigo:" + respTimbrado.codigo + " Mensaje:" + respTimbrado.mensaje;
                return;
            }

            
            // Writes the stamped CFDI together with the addenda file. Because mDescripcionError is
            // passed as out, whatever this call assigns replaces any earlier error text.
            this.Modulo.GuardarCFDIConAddenda(rutaCFDITimbrado, mRutaArchivoAddenda, mack, out mDescripcionError);
        }
        catch (Exception ex)
        {
            // mack keeps any earlier value when an exception lands here, so callers should check
            // DescripcionError rather than Ack alone.
            _log.Write("MeltaRel.SoloTimbrar: " + ex.Message, LogMessageType.Error);
            mDescripcionError = ex.Message;
        }
    }

    /// <summary>
    /// Takes ownership of the stream and closes it in finally, even when reading throws, so callers
    /// must not reuse it.
    /// </summary>
    public byte[] ArchivoEnByte(FileStream fileStream)
    {
        byte[] data;
        try
        {
            int size = (int)fileStream.Length;
            data = new byte[size];

            int readBytes;
            int position = 0;

            // Read may return fewer bytes than asked, so the loop advances position until Read
            // returns 0. That happens at end of stream, or once the buffer is full and the
            // requested count is 0.
            while ((readBytes = fileStream.Read(data, position, size-position)) > 0)
                position += readBytes;
        }
        finally
        {
            fileStream.Close();
        }
        return data;
    }

    public void cancelaCFDi()
    {
        try
        {
            string total;
            string rfcReceptor;
            string strResultado;
            // When no receiver RFC was supplied, Total and the receiver Rfc are read from the
            // stamped CFDI XML; otherwise the configured values are used.
            if (mRfcReceptor == ""){
                total = FirmaSAT.Sat.GetXmlAttribute(mRutaXMLCFDI, "Total", "cfdi:Comprobante");
                rfcReceptor= FirmaSAT.Sat.GetXmlAttribute(mRutaXMLCFDI, "Rfc", "cfdi:Receptor");
            }else{
                total=mTotal;
                rfcReceptor=mRfcReceptor;
            }

            WSCancelCFDi33.WSCancelacion40Service oCanc = new WSCancelCFDi33.WSCancelacion40Service();
            WSCancelCFDi33.wsCancelacionResponse respCanc;
            string rutaCancelaTimbradoDestino;
            
            if (mModoPruebas)
                rutaCancelaTimbradoDestino = mRutaCancelaPruebas;
            else
                rutaCancelaTimbradoDestino = mRutaCancelaProd;

            oCanc.Url = rutaCancelaTimbradoDestino;
            // Exactly one folio is sent, carrying the UUID, the cancellation reason and the
            // substitute UUID.
            WSCancelCFDi33.wsFolios40[] oFoliosArray = new WSCancelCFDi33.wsFolios40[1];
            oFoliosArray[0] = new WSCancelCFDi33.wsFolios40();
            oFoliosArray[0].folio = new WSCancelCFDi33.wsFolio();
            oFoliosArray[0].folio.uuid = mUuid;
            oFoliosArray[0].folio.motivo = mMotivoCancelacion;
            oFoliosArray[0].folio.folioSustitucion = mUuidSustitucion;

            var hoy = DateTime.Today;
            // DateTime.Today has no time part, so the result is always yyyy-MM-ddT00:00:00, with
            // the space replaced by T.
            string la_fecha = hoy.ToString("yyyy-MM-dd HH:mm:ss").Replace(' ', 'T');

            // Certificate and key files are read whole; ArchivoEnByte closes each stream.
            FileStream fsCer = new FileStream(mRutaCer, FileMode.Open, FileAccess.Read);
            byte[] _cerBytes = ArchivoEnByte(fsCer);
            FileStream fsKey = new FileStream(mRutaKey, FileMode.Open, FileAccess.Read);
            byte[] _keyBytes = ArchivoEnByte(fsKey);

            // This service takes user and password directly in an accesos object instead of a
            // token from Autenticar.
            WSCancelCFDi33.accesos oAcceso = new WSCancelCFDi33.accesos();
            oAcceso.usuario = mUser;
            oAcceso.password = mpwd;

            _log.Write("Motivo: " + mMotivoCancelacion, LogMessageType.Info);
            _log.Write("Uuid: " + mUuid, LogMessageType.Info);
            _log.Write("Uuid sustitución: " + mUuidSustitucion, LogMessageType.Info);

            _log.Write("Antes de cancelar: ", LogMessageType.Info);

            respCanc = oCanc.Cancelacion40_1(mRfc, la_fecha, oFoliosArray, _cerBytes, _keyBytes, mPwdKey, oAcceso);

            _log.Write("Respuesta estatus: " + respCanc.codEstatus, LogMessageType.Info);
            _log.Write("Respuesta mensaje: " + respCanc.mensaje, LogMessageType.Info);

            string estatusUUID;
            string mensaje;
            string uuid;

            // With no folios array, the per-UUID fields stay empty. With an empty array, the
            // global status and message fill them. Otherwise only the first folio is read.
            if (respCanc.folios == null  )
            {
                estatusUUID = "";
                mensaje = "";
                uuid = "";
            }
            else
            {
                if (respCanc.folios.Length == 0)
                {
                    estatusUUID = respCanc.codEstatus;
                    mensaje = respCanc.mensaje;
                    uuid = "";
                }
                else
                {
                    _log.Write("Folio estatus: " + respCanc.folios[0].estatusUUID , LogMessageType.Info);
                    _log.Write("Folio mensaje: " + respCanc.folios[0].mensaje, LogMessageType.Info);

                    estatusUUID = respCanc.folios[0].estatusUUID;
                    mensaje = respCanc.folios[0].mensaje;
                    uuid = respCanc.folios[0].uuid;
                }
               
            }

            string codigoEstatus;
            string mensajePac;

            // Null status and message become empty strings before they go into the result block.
            if (respCanc.codEstatus == null)
                codigoEstatus = "";
            else
                codigoEstatus = respCanc.codEstatus;

            if (respCanc.mensaje == null)
                mensajePac = "";
            else
                mensajePac = respCanc.mensaje;

            string saltoLinea = "\r\n";
            // Builds a RespuestaPac text block with one CRLF-separated element per value, which
            // callers read from Ack.
            strResultado = "<RespuestaPac>" + saltoLinea
                + "<CodigoEstatus>" + codigoEstatus + "</CodigoEstatus>" + saltoLinea
                + "<MensajePac>" + mensajePac + "</MensajePac>" + saltoLinea
                + "<EstatusUUID>" + estatusUUID + "</EstatusUUID>" + saltoLinea
                + "<MensajeUUID>" + mensaje + "</MensajeUUID>" + saltoLinea
                + "<UUID>" + uuid + "</UUID>" + saltoLinea
                + "</RespuestaPac>";

            // With an acuse, Ack holds the acuse, a CRLF and the block, and only the acuse is
            // written to mRutaArchivo. Without one, Ack holds just the block and no file is
            // written.
            if (respCanc.acuse == null)
            {
                mack = strResultado;
            }
            else
            {
                mack = respCanc.acuse + saltoLinea + strResultado;
                this.Modulo.ConstruirArchivoTexto(mRutaArchivo, respCanc.acuse, out mDescripcionError);
            }
        }
        catch (Exception ex)
        {
            _log.Write("MeltaRel.cancelaCFDi: " + ex.Message, LogMessageType.Error);
            mDescripcionError = ex.Message;
        }
    }

    /// <summary>
    /// Cancels through the stamping service with a token from Autenticar. AsignarAccion does not
    /// dispatch to this method.
    /// </summary>
    public void cancelaCFDiAnt()
    {

        try
        {

            string rutaTimbradoDestino;
            if (mModoPruebas) rutaTimbradoDestino = mRutaTimbrarPruebas; else rutaTimbradoDestino = mRutaTimbrarProd;

            WSForcogsaService Serv = new WSForcogsaService(rutaTimbradoDestino);
            wsAutenticarResponse respAuth;
            wsCancelacionResponse respCanc;

            string[] uuidArray = new string[] { mUuid };
            var hoy = DateTime.Today;
            string fecha = hoy.ToString("yyyy-MM-dd HH:mm:ss").Replace(' ', 'T');

            FileStream fsCer = new FileStream(mRutaCer, FileMode.Open, FileAccess.Read);
            byte[] cerBytes = ArchivoEnByte(fsCer);
            FileStream fsKey = new FileStream(mRutaKey, FileMode.Open, FileAccess.Read);
            byte[] keyBytes = ArchivoEnByte(fsKey);

            respAuth = Serv.Autenticar(mUser, mpwd);
            if (respAuth.token == null)
            {
                mDescripcionError = respAuth.mensaje;
                return;
            }

            respCanc = Serv.Cancelacion_1(mRfc, fecha, uuidArray, cerBytes, keyBytes, mPwdKey, respAuth.token);
            // Success needs at least one folio whose first uuid is not an empty string; otherwise
            // the folio message, or the global message, becomes the error.
            if (respCanc.folios != null && respCanc.folios.Length > 0)
            {
                if (respCanc.folios[0].uuid != "")
                {
                    // Ack gets the acuse with the xmlns:xml declaration text removed, while the
                    // file gets the acuse unchanged.
                    mack = respCanc.acuse.Replace("xmlns:xml=\"http://www.w3.org/XML/1998/namespace\"", "");
                    this.Modulo.ConstruirArchivoTexto(mRutaArchivo, respCanc.acuse, out mDescripcionError);
                }
                else
                {
                    mDescripcionError = respCanc.folios[0].mensaje;
                }
            }
            else
            {
                mDescripcionError = respCanc.mensaje;
            }

        }
        catch (Exception ex)
        {
            _log.Write("MeltaRel.cancelaCFDiAnt: " + ex.Message, LogMessageType.Error);
            mDescripcionError = ex.Message;
        }
    }

    /// <summary>
    /// Cancels a single UUID through the retentions service. Keys, certificate, RFC and both
    /// credential pairs travel inside one requestCancel1 object.
    /// </summary>
    public void cancelaCFDiRet()
    {
        try
        {
            wscancelaretenciones Serv;
            // The client gets its URL through its constructor, from the RCancelaPruebas or
            // RCancelaProd value.
            if (mModoPruebas)
                Serv = new wscancelaretenciones(mRutaRetCancelarPruebas);
            else
                Serv = new wscancelaretenciones(mRutaRetCancelarProd);

            var solicitud = new requestCancel1();
            FileStream fsCer = new FileStream(mRutaCer, FileMode.Open, FileAccess.Read);
            byte[] cerBytes = ArchivoEnByte(fsCer);
            FileStream fsKey = new FileStream(mRutaKey, FileMode.Open, FileAccess.Read);
            byte[] keyBytes = ArchivoEnByte(fsKey);
            string[] uuidArray = new string[] { mUuid };
            solicitud.folios = uuidArray;
            solicitud.privatekey = keyBytes;
            solicitud.publickey = cerBytes;
            solicitud.rfc = mRfc;
            solicitud.password_servicio = mpwd;
            solicitud.usuario_servicio = mUser;
            solicitud.password_certs = mPwdKey;

            Serv.Cancela(solicitud);
        }
        catch (Exception ex)
        {
            _log.Write("MeltaRel.cancelaCFDiRet: " + ex.Message, LogMessageType.Error);
            mDescripcionError = ex.Message;
        }
    }

    /// <summary>
    /// Every URL is an attribute of the FORMASDIGITALES element in RutasPac.xml, in the folder of
    /// the running executable.
    /// </summary>
    public void LeerUrl()
    {
        String path = Application.StartupPath + "\\RutasPac.xml";
            
        mRutaTimbrarPruebas = FirmaSAT.Sat.GetXmlAttribute(path, "TimbrarPruebas", "FORMASDIGITALES");
        mRutaTimbrarProd = FirmaSAT.Sat.GetXmlAttribute(path, "TimbrarProd", "FORMASDIGITALES");
        mRutaCancelaPruebas = FirmaSAT.Sat.GetXmlAttribute(path, "CancelaPruebas", "FORMASDIGITALES");
        mRutaCancelaProd = FirmaSAT.Sat.GetXmlAttribute(path, "CancelaProd", "FORMASDIGITALES");
        mRutaRetTimbrarPruebas = FirmaSAT.Sat.GetXmlAttribute(path, "RetTimbrarPruebas", "FORMASDIGITALES");
        mRutaRetTimbrarProd = FirmaSAT.Sat.GetXmlAttribute(path, "RetTimbrarProd", "FORMASDIGITALES");
        mRutaRetCancelarPruebas = FirmaSAT.Sat.GetXmlAttribute(path, "RCancelaPruebas", "FORMASDIGITALES");
        mRutaRetCancelarProd = FirmaSAT.Sat.GetXmlAttribute(path, "RCancelaProd", "FORMASDIGITALES");
    }
}
}
