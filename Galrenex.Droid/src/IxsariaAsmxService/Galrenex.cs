using System.ComponentModel;
using System.Xml.Serialization;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;

namespace Galrenex.Droid.IxsariaAsmxService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.7")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GalrenexBinding", Namespace="https://localhost/")]
    public class Galrenex : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback EcoSSOperationCompleted;

        private System.Threading.SendOrPostCallback ValidaUserOperationCompleted;

        private System.Threading.SendOrPostCallback DameNotiOperationCompleted;

        /// <remarks/>
        public Galrenex() {
            this.Url = "http://soap.example/app/websrvc/ntws.php";
        }

        public Galrenex(string url) {
            this.Url = url;
        }

        /// <remarks/>
        public event EcoSSCompletedEventHandler EcoSSCompleted;
        
        /// <remarks/>
        public event ValidaUserCompletedEventHandler ValidaUserCompleted;

        /// <remarks/>
        public event DameNotiCompletedEventHandler DameNotiCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://soap.example/app/websrvc/ntws.php/EcoSS", RequestNamespace="https://localhost/", ResponseNamespace="https://localhost/")]
        [return: System.Xml.Serialization.SoapElementAttribute("cadxml")]
        public string EcoSS(string codigo) {
            object[] results = this.Invoke("EcoSS", new object[] {
                        codigo});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void EcoSSAsync(string codigo) {
            this.EcoSSAsync(codigo, null);
        }
        
        /// <remarks/>
        public void EcoSSAsync(string codigo, object userState) {
            if ((this.EcoSSOperationCompleted == null)) {
                this.EcoSSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEcoSSOperationCompleted);
            }
            this.InvokeAsync("EcoSS", new object[] {
                        codigo}, this.EcoSSOperationCompleted, userState);
        }
        
        private void OnEcoSSOperationCompleted(object arg) {
            if ((this.EcoSSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EcoSSCompleted(this, new EcoSSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://soap.example/app/websrvc/ntws.php/ValidaUser", RequestNamespace="https://localhost/", ResponseNamespace="https://localhost/")]
        [return: System.Xml.Serialization.SoapElementAttribute("cadxml")]
        public string ValidaUser(string clv, string cadin) {
            object[] results = this.Invoke("ValidaUser", new object[] {
                        clv,
                        cadin});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ValidaUserAsync(string clv, string cadin) {
            this.ValidaUserAsync(clv, cadin, null);
        }
        
        /// <remarks/>
        public void ValidaUserAsync(string clv, string cadin, object userState) {
            if ((this.ValidaUserOperationCompleted == null)) {
                this.ValidaUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidaUserOperationCompleted);
            }
            this.InvokeAsync("ValidaUser", new object[] {
                        clv,
                        cadin}, this.ValidaUserOperationCompleted, userState);
        }
        
        private void OnValidaUserOperationCompleted(object arg) {
            if ((this.ValidaUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidaUserCompleted(this, new ValidaUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://soap.example/app/websrvc/ntws.php/DameNoti", RequestNamespace="https://localhost/", ResponseNamespace="https://localhost/")]
        [return: System.Xml.Serialization.SoapElementAttribute("cadxml")]
        public string DameNoti(string clv, string uid) {
            object[] results = this.Invoke("DameNoti", new object[] {
                        clv,
                        uid});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DameNotiAsync(string clv, string uid) {
            this.DameNotiAsync(clv, uid, null);
        }
        
        /// <remarks/>
        public void DameNotiAsync(string clv, string uid, object userState) {
            if ((this.DameNotiOperationCompleted == null)) {
                this.DameNotiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDameNotiOperationCompleted);
            }
            this.InvokeAsync("DameNoti", new object[] {
                        clv,
                        uid}, this.DameNotiOperationCompleted, userState);
        }
        
        private void OnDameNotiOperationCompleted(object arg) {
            if ((this.DameNotiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DameNotiCompleted(this, new DameNotiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.7")]
    public delegate void EcoSSCompletedEventHandler(object sender, EcoSSCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.7")]
    public delegate void ValidaUserCompletedEventHandler(object sender, ValidaUserCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.7")]
    public delegate void DameNotiCompletedEventHandler(object sender, DameNotiCompletedEventArgs e);

    /// <summary>
    /// The answer of each of the service's calls: its cadxml string.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.7")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class CadxmlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CadxmlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.7")]
    public partial class EcoSSCompletedEventArgs : CadxmlCompletedEventArgs {
        
        internal EcoSSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.7")]
    public partial class ValidaUserCompletedEventArgs : CadxmlCompletedEventArgs {
        
        internal ValidaUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.7")]
    public partial class DameNotiCompletedEventArgs : CadxmlCompletedEventArgs {
        
        internal DameNotiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
    }
}
