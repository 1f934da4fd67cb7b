#pragma warning disable 1591

namespace ClienteWebFotos.rServWebFotos {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServWebFotosSoap", Namespace="http://tempuri.org/")]
    public partial class ServWebFotos : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback AgregarFotoOperationCompleted;
        
        private System.Threading.SendOrPostCallback EliminarFotoOperationCompleted;
        
        /// <remarks/>
        public ServWebFotos() {
            string urlSetting = System.Configuration.ConfigurationManager.AppSettings["ClienteWebFotos.rServWebFotos.ServWebFotos"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://localhost/ServicioWebFotos/ServWebFotos.asmx";
            }
        }
        
        /// <remarks/>
        public event AgregarFotoCompletedEventHandler AgregarFotoCompleted;
        
        /// <remarks/>
        public event EliminarFotoCompletedEventHandler EliminarFotoCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AgregarFoto", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AgregarFoto(string nomFich, string nombre, string autor, string descripcion, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] img) {
            this.Invoke("AgregarFoto", new object[] {
                        nomFich,
                        nombre,
                        autor,
                        descripcion,
                        img});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAgregarFoto(string nomFich, string nombre, string autor, string descripcion, byte[] img, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AgregarFoto", new object[] {
                        nomFich,
                        nombre,
                        autor,
                        descripcion,
                        img}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAgregarFoto(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AgregarFotoAsync(string nomFich, string nombre, string autor, string descripcion, byte[] img) {
            this.AgregarFotoAsync(nomFich, nombre, autor, descripcion, img, null);
        }
        
        /// <remarks/>
        public void AgregarFotoAsync(string nomFich, string nombre, string autor, string descripcion, byte[] img, object userState) {
            if ((this.AgregarFotoOperationCompleted == null)) {
                this.AgregarFotoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAgregarFotoCompleted);
            }
            this.InvokeAsync("AgregarFoto", new object[] {
                        nomFich,
                        nombre,
                        autor,
                        descripcion,
                        img}, this.AgregarFotoOperationCompleted, userState);
        }
        
        private void OnAgregarFotoCompleted(object arg) {
            if ((this.AgregarFotoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AgregarFotoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/EliminarFoto", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EliminarFoto(string fotoSeleccionada) {
            this.Invoke("EliminarFoto", new object[] {
                        fotoSeleccionada});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEliminarFoto(string fotoSeleccionada, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EliminarFoto", new object[] {
                        fotoSeleccionada}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndEliminarFoto(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void EliminarFotoAsync(string fotoSeleccionada) {
            this.EliminarFotoAsync(fotoSeleccionada, null);
        }
        
        /// <remarks/>
        public void EliminarFotoAsync(string fotoSeleccionada, object userState) {
            if ((this.EliminarFotoOperationCompleted == null)) {
                this.EliminarFotoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEliminarFotoCompleted);
            }
            this.InvokeAsync("EliminarFoto", new object[] {
                        fotoSeleccionada}, this.EliminarFotoOperationCompleted, userState);
        }
        
        private void OnEliminarFotoCompleted(object arg) {
            if ((this.EliminarFotoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EliminarFotoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    public delegate void AgregarFotoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs args);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    public delegate void EliminarFotoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs args);
}

#pragma warning restore 1591
