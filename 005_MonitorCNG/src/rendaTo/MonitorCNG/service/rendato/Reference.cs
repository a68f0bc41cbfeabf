#pragma warning disable 1591

namespace rendaTo.MonitorCNG.service.rendato {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ConsultaSoap", Namespace="http://tempuri.org/")]
    public partial class Consulta : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public Consulta() {
            this.Url = global::rendaTo.MonitorCNG.Properties.Settings.Default.MonitorCNG_service_rendato_Consulta;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadDocument", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadDocument(int idDocumento) {
            object[] results = this.Invoke("DownloadDocument", new object[] {
                        idDocumento});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLocalDocument", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetLocalDocument(string localPath, int idDocumento) {
            object[] results = this.Invoke("GetLocalDocument", new object[] {
                        localPath, idDocumento});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/getCertificadoAtributo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public sDocsMDL.AtributoParam getCertificadoAtributo(string oid, string cpfCnpj) {
            object[] results = this.Invoke("getCertificadoAtributo", new object[] {
                        oid, cpfCnpj});
            return ((sDocsMDL.AtributoParam)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetImagemAssinatura", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetImagemAssinatura(string ambienteHost, string parametroCertificadoAssinado) {
            object[] results = this.Invoke("GetImagemAssinatura", new object[] {
                        ambienteHost, parametroCertificadoAssinado});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CalcularValorOperacao", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CalcularValorOperacao(bool indGuarda, string parametroCertificadoAssinado) {
            object[] results = this.Invoke("CalcularValorOperacao", new object[] {
                        indGuarda, parametroCertificadoAssinado});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CalcularValorOperacaoCobranca", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CalcularValorOperacaoCobranca(int numeroAssinaturas, int numeroGuardas, string parametroCertificadoAssinado) {
            object[] results = this.Invoke("CalcularValorOperacaoCobranca", new object[] {
                        numeroAssinaturas, numeroGuardas, parametroCertificadoAssinado});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/updateProcessamento", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateProcessamento(string retorno, string assinaturaBase64, int idDocumento, string parametroCertificadoAssinado) {
            this.Invoke("updateProcessamento", new object[] {
                        retorno, assinaturaBase64, idDocumento, parametroCertificadoAssinado});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/updateProcessamentoCobranca", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateProcessamentoCobranca(string retorno) {
            this.Invoke("updateProcessamentoCobranca", new object[] {
                        retorno});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/updateProcessamentoHash", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateProcessamentoHash(string retorno) {
            this.Invoke("updateProcessamentoHash", new object[] {
                        retorno});
        }
    }
}

#pragma warning restore 1591
