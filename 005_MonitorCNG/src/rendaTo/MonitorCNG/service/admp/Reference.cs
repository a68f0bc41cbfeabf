#pragma warning disable 1591

namespace rendaTo.MonitorCNG.service.admp {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="downloadSoap", Namespace="http://tempuri.org/")]
    public partial class download : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public download() {
            this.Url = global::rendaTo.MonitorCNG.Properties.Settings.Default.MonitorCNG_service_admp_download;
        }
    }
}

#pragma warning restore 1591
