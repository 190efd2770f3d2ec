#pragma warning disable 1591

using System;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;


/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="CancelaRetencionesPortBinding", Namespace="http://cancelacion.forcogsa.com/")]
public partial class wscancelaretenciones : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback CancelaOperationCompleted;
    
    /// <remarks/>
    public wscancelaretenciones(string URL) {
        this.Url = URL;
    }
    
    /// <remarks/>
    public event CancelaCompletedEventHandler CancelaCompleted;
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://cancelacion.forcogsa.com/", ResponseNamespace="http://cancelacion.forcogsa.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public responseCancel1 Cancela([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] requestCancel1 request_cancelacion) {
        object[] results = this.Invoke("Cancela", new object[] {
                    request_cancelacion});
        return ((responseCancel1)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCancela(requestCancel1 request_cancelacion, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("Cancela", new object[] {
                    request_cancelacion}, callback, asyncState);
    }
    
    /// <remarks/>
    public responseCancel1 EndCancela(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((responseCancel1)(results[0]));
    }
    
    /// <remarks/>
    public void CancelaAsync(requestCancel1 request_cancelacion) {
        this.CancelaAsync(request_cancelacion, null);
    }
    
    /// <remarks/>
    public void CancelaAsync(requestCancel1 request_cancelacion, object userState) {
        if ((this.CancelaOperationCompleted == null)) {
            this.CancelaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelaOperationCompleted);
        }
        this.InvokeAsync("Cancela", new object[] {
                    request_cancelacion}, this.CancelaOperationCompleted, userState);
    }
    
    private void OnCancelaOperationCompleted(object arg) {
        if ((this.CancelaCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CancelaCompleted(this, new CancelaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cancelacion.forcogsa.com/")]
public partial class requestCancel1 {
    
    private string[] foliosField;
    
    private string password_certsField;
    
    private string password_servicioField;
    
    private byte[] privatekeyField;
    
    private byte[] publickeyField;
    
    private string rfcField;
    
    private string usuario_servicioField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("folios", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
    public string[] folios {
        get {
            return this.foliosField;
        }
        set {
            this.foliosField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string password_certs {
        get {
            return this.password_certsField;
        }
        set {
            this.password_certsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string password_servicio {
        get {
            return this.password_servicioField;
        }
        set {
            this.password_servicioField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
    public byte[] privatekey {
        get {
            return this.privatekeyField;
        }
        set {
            this.privatekeyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
    public byte[] publickey {
        get {
            return this.publickeyField;
        }
        set {
            this.publickeyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string rfc {
        get {
            return this.rfcField;
        }
        set {
            this.rfcField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string usuario_servicio {
        get {
            return this.usuario_servicioField;
        }
        set {
            this.usuario_servicioField = value;
        }
    }
}

#pragma warning restore 1591
