#pragma warning disable 1591

using System;
using System.Web.Services;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;


[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class Cancelacion_2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal Cancelacion_2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    /// <remarks/>
    public wsCancelacionResponse Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((wsCancelacionResponse)(this.results[0]));
        }
    }
}

#pragma warning restore 1591
