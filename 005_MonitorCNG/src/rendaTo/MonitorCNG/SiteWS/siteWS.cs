namespace rendaTo.MonitorCNG.SiteWS {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="siteWSSoap", Namespace="http://tempuri.org/")]
    public partial class siteWS : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback updateSolicitacaoNFeOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteSolicitacaoNFeOperationCompleted;
        
        private System.Threading.SendOrPostCallback addParceiroOperationCompleted;
        
        private System.Threading.SendOrPostCallback getParceiroOperationCompleted;
        
        private System.Threading.SendOrPostCallback getParceiroByUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateParceiroOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteParceiroOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaParceiroOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaRequisicaoByUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaRequisicaoParceiroOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaUserByParceiroOperationCompleted;
        
        private System.Threading.SendOrPostCallback addParceiroContaOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaParceiroContaOperationCompleted;
        
        private System.Threading.SendOrPostCallback getParceiroContaOperationCompleted;
        
        private System.Threading.SendOrPostCallback getParceiroContaSaldoAtualOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaCertificadoTipoModeloOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCertificadoTipoModeloOperationCompleted;
        
        private System.Threading.SendOrPostCallback addRequisicaoLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateRequisicaoLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaContatoComercialOperationCompleted;
        
        private System.Threading.SendOrPostCallback addContatoComercialOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteContatoComercialOperationCompleted;
        
        private System.Threading.SendOrPostCallback getLocalEnvioByUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateLocalEnvioByUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaRequisicaoGedarOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaCertificadoHistoricoOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateEmissaoGedarOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaCertificadoControleOperationCompleted;
        
        private System.Threading.SendOrPostCallback getRelHistoricoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCepOperationCompleted;
        
        private System.Threading.SendOrPostCallback enviarEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback addContadorParceiroOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateParceiroContadorOperationCompleted;
        
        private System.Threading.SendOrPostCallback getParceiroContadorByUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback getParceiroByUsuarioOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateUserContadorOperationCompleted;
        
        private System.Threading.SendOrPostCallback getContadorParceiroOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaContadorByParceiroOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaRequisicaoParceiroContadorOperationCompleted;
        
        private System.Threading.SendOrPostCallback addBoletoRendatoOperationCompleted;
        
        private System.Threading.SendOrPostCallback boletoLibAutomaticaSdocsOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnviarSMSOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnviarEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBoletosOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBoletoSegundaViaOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaVendedorByEmitenteOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaMunicipioByUFOperationCompleted;
        
        private System.Threading.SendOrPostCallback consultarDocumentoOperationCompleted;
        
        private System.Threading.SendOrPostCallback addNotaFiscalOperationCompleted;
        
        private System.Threading.SendOrPostCallback addClienteSWOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateClienteSWOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateControleSerasaOperationCompleted;
        
        private System.Threading.SendOrPostCallback getControleSerasaOperationCompleted;
        
        private System.Threading.SendOrPostCallback addRequisicaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getRequisicaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateRequisicaoEmitidaOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateRequisicaoAVPOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateRequisicaoNomeOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateRequisicaoCertificadoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaRequisicaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getRequisicaoCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback liberaEmissaoNotaOperationCompleted;
        
        private System.Threading.SendOrPostCallback getClienteRequisicaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback addBoletoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBoletoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaBoletosOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaBoletoRequisicaoParceiroOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateBoletoCancelarOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateBoletoLibManualOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateBoletoCancelaLibManualOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateBoletoLibAutomaticaOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateBoletoInfoExtraOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateBoletoInfoExtraAvulsoOperationCompleted;
        
        private System.Threading.SendOrPostCallback isAbleToAddBoletoOperationCompleted;
        
        private System.Threading.SendOrPostCallback addBoletoAvulsoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBoletoAvulsoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaBoletosAvulsosOperationCompleted;
        
        private System.Threading.SendOrPostCallback addAgendaConfiguracaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteAgendaConfiguracaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaAgendaConfiguracaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback addAgendaOperationCompleted;
        
        private System.Threading.SendOrPostCallback addAgendaRemarcacaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAgendaOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateAgendaChegadaOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateAgendaAtendendoOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateAgendaAtendidoOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateAgendaObservacaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteAgendaOperationCompleted;
        
        private System.Threading.SendOrPostCallback bloquearAgendaOperationCompleted;
        
        private System.Threading.SendOrPostCallback desbloquearAgendaOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAgendaDiaOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaAgendaHistoricoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAgendamentoDiaOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaAtendenteStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAgendaConfiguracaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaAgendaAtendenteByLocalOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateAgendaAtendenteOperationCompleted;
        
        private System.Threading.SendOrPostCallback addAgendaAtendenteOperationCompleted;
        
        private System.Threading.SendOrPostCallback addFeriadoOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteFeriadoOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateFeriadoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFeriadoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaFeriadoOperationCompleted;
        
        private System.Threading.SendOrPostCallback addLocalAtendimentoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getLocalAtendimentoOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateLocalAtendimentoOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteLocalAtendimentoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaLocalAtendimentoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAgendaLocalOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaLocalAtendimentoByRegiaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaLocalRegiaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaLocalUfOperationCompleted;
        
        private System.Threading.SendOrPostCallback addEmissaoSerasaOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaEmissaoSerasaOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateEmissaoSerasaNFeOperationCompleted;
        
        private System.Threading.SendOrPostCallback addVoucherOperationCompleted;
        
        private System.Threading.SendOrPostCallback getVoucherOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateVoucherOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteVoucherOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaVoucherOperationCompleted;
        
        private System.Threading.SendOrPostCallback isValidVoucherOperationCompleted;
        
        private System.Threading.SendOrPostCallback usedVoucherOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaVoucherBoletoOperationCompleted;
        
        private System.Threading.SendOrPostCallback addProdutoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getProdutoOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateProdutoOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteProdutoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaProdutoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaProdutoTipoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaProdutoByTipoOperationCompleted;
        
        private System.Threading.SendOrPostCallback addEmitenteOperationCompleted;
        
        private System.Threading.SendOrPostCallback getEmitenteOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateEmitenteOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteEmitenteOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaEmitenteOperationCompleted;
        
        private System.Threading.SendOrPostCallback addSolicitacaoNFeOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSolicitacaoNFeOperationCompleted;
        
        private System.Threading.SendOrPostCallback getListaSolicitacaoNFeOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public siteWS() {
            this.Url = global::rendaTo.MonitorCNG.Properties.Settings.Default.MonitorCNG_SiteWS_siteWS;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event updateSolicitacaoNFeCompletedEventHandler updateSolicitacaoNFeCompleted;
        
        public event deleteSolicitacaoNFeCompletedEventHandler deleteSolicitacaoNFeCompleted;
        
        public event addParceiroCompletedEventHandler addParceiroCompleted;
        
        public event getParceiroCompletedEventHandler getParceiroCompleted;
        
        public event getParceiroByUserCompletedEventHandler getParceiroByUserCompleted;
        
        public event updateParceiroCompletedEventHandler updateParceiroCompleted;
        
        public event deleteParceiroCompletedEventHandler deleteParceiroCompleted;
        
        public event getListaParceiroCompletedEventHandler getListaParceiroCompleted;
        
        public event getListaRequisicaoByUserCompletedEventHandler getListaRequisicaoByUserCompleted;
        
        public event getListaRequisicaoParceiroCompletedEventHandler getListaRequisicaoParceiroCompleted;
        
        public event getListaUserByParceiroCompletedEventHandler getListaUserByParceiroCompleted;
        
        public event addParceiroContaCompletedEventHandler addParceiroContaCompleted;
        
        public event getListaParceiroContaCompletedEventHandler getListaParceiroContaCompleted;
        
        public event getParceiroContaCompletedEventHandler getParceiroContaCompleted;
        
        public event getParceiroContaSaldoAtualCompletedEventHandler getParceiroContaSaldoAtualCompleted;
        
        public event getListaCertificadoTipoModeloCompletedEventHandler getListaCertificadoTipoModeloCompleted;
        
        public event getCertificadoTipoModeloCompletedEventHandler getCertificadoTipoModeloCompleted;
        
        public event addRequisicaoLogCompletedEventHandler addRequisicaoLogCompleted;
        
        public event updateRequisicaoLogCompletedEventHandler updateRequisicaoLogCompleted;
        
        public event getListaContatoComercialCompletedEventHandler getListaContatoComercialCompleted;
        
        public event addContatoComercialCompletedEventHandler addContatoComercialCompleted;
        
        public event deleteContatoComercialCompletedEventHandler deleteContatoComercialCompleted;
        
        public event getLocalEnvioByUserCompletedEventHandler getLocalEnvioByUserCompleted;
        
        public event updateLocalEnvioByUserCompletedEventHandler updateLocalEnvioByUserCompleted;
        
        public event getListaRequisicaoGedarCompletedEventHandler getListaRequisicaoGedarCompleted;
        
        public event getListaCertificadoHistoricoCompletedEventHandler getListaCertificadoHistoricoCompleted;
        
        public event updateEmissaoGedarCompletedEventHandler updateEmissaoGedarCompleted;
        
        public event getListaCertificadoControleCompletedEventHandler getListaCertificadoControleCompleted;
        
        public event getRelHistoricoCompletedEventHandler getRelHistoricoCompleted;
        
        public event getCepCompletedEventHandler getCepCompleted;
        
        public event enviarEmailCompletedEventHandler enviarEmailCompleted;
        
        public event addContadorParceiroCompletedEventHandler addContadorParceiroCompleted;
        
        public event updateParceiroContadorCompletedEventHandler updateParceiroContadorCompleted;
        
        public event getParceiroContadorByUserCompletedEventHandler getParceiroContadorByUserCompleted;
        
        public event getParceiroByUsuarioCompletedEventHandler getParceiroByUsuarioCompleted;
        
        public event CreateUserContadorCompletedEventHandler CreateUserContadorCompleted;
        
        public event getContadorParceiroCompletedEventHandler getContadorParceiroCompleted;
        
        public event getListaContadorByParceiroCompletedEventHandler getListaContadorByParceiroCompleted;
        
        public event getListaRequisicaoParceiroContadorCompletedEventHandler getListaRequisicaoParceiroContadorCompleted;
        
        public event addBoletoRendatoCompletedEventHandler addBoletoRendatoCompleted;
        
        public event boletoLibAutomaticaSdocsCompletedEventHandler boletoLibAutomaticaSdocsCompleted;
        
        public event EnviarSMSCompletedEventHandler EnviarSMSCompleted;
        
        public event EnviarEmailCompletedEventHandler EnviarEmailCompleted;
        
        public event getBoletosCompletedEventHandler getBoletosCompleted;
        
        public event getBoletoSegundaViaCompletedEventHandler getBoletoSegundaViaCompleted;
        
        public event getListaVendedorByEmitenteCompletedEventHandler getListaVendedorByEmitenteCompleted;
        
        public event getListaMunicipioByUFCompletedEventHandler getListaMunicipioByUFCompleted;
        
        public event consultarDocumentoCompletedEventHandler consultarDocumentoCompleted;
        
        public event addNotaFiscalCompletedEventHandler addNotaFiscalCompleted;
        
        public event addClienteSWCompletedEventHandler addClienteSWCompleted;
        
        public event updateClienteSWCompletedEventHandler updateClienteSWCompleted;
        
        public event updateControleSerasaCompletedEventHandler updateControleSerasaCompleted;
        
        public event getControleSerasaCompletedEventHandler getControleSerasaCompleted;
        
        public event addRequisicaoCompletedEventHandler addRequisicaoCompleted;
        
        public event getRequisicaoCompletedEventHandler getRequisicaoCompleted;
        
        public event updateRequisicaoEmitidaCompletedEventHandler updateRequisicaoEmitidaCompleted;
        
        public event updateRequisicaoAVPCompletedEventHandler updateRequisicaoAVPCompleted;
        
        public event updateRequisicaoNomeCompletedEventHandler updateRequisicaoNomeCompleted;
        
        public event updateRequisicaoCertificadoCompletedEventHandler updateRequisicaoCertificadoCompleted;
        
        public event getListaRequisicaoCompletedEventHandler getListaRequisicaoCompleted;
        
        public event getRequisicaoCountCompletedEventHandler getRequisicaoCountCompleted;
        
        public event liberaEmissaoNotaCompletedEventHandler liberaEmissaoNotaCompleted;
        
        public event getClienteRequisicaoCompletedEventHandler getClienteRequisicaoCompleted;
        
        public event addBoletoCompletedEventHandler addBoletoCompleted;
        
        public event getBoletoCompletedEventHandler getBoletoCompleted;
        
        public event getListaBoletosCompletedEventHandler getListaBoletosCompleted;
        
        public event getListaBoletoRequisicaoParceiroCompletedEventHandler getListaBoletoRequisicaoParceiroCompleted;
        
        public event updateBoletoCancelarCompletedEventHandler updateBoletoCancelarCompleted;
        
        public event updateBoletoLibManualCompletedEventHandler updateBoletoLibManualCompleted;
        
        public event updateBoletoCancelaLibManualCompletedEventHandler updateBoletoCancelaLibManualCompleted;
        
        public event updateBoletoLibAutomaticaCompletedEventHandler updateBoletoLibAutomaticaCompleted;
        
        public event updateBoletoInfoExtraCompletedEventHandler updateBoletoInfoExtraCompleted;
        
        public event updateBoletoInfoExtraAvulsoCompletedEventHandler updateBoletoInfoExtraAvulsoCompleted;
        
        public event isAbleToAddBoletoCompletedEventHandler isAbleToAddBoletoCompleted;
        
        public event addBoletoAvulsoCompletedEventHandler addBoletoAvulsoCompleted;
        
        public event getBoletoAvulsoCompletedEventHandler getBoletoAvulsoCompleted;
        
        public event getListaBoletosAvulsosCompletedEventHandler getListaBoletosAvulsosCompleted;
        
        public event addAgendaConfiguracaoCompletedEventHandler addAgendaConfiguracaoCompleted;
        
        public event deleteAgendaConfiguracaoCompletedEventHandler deleteAgendaConfiguracaoCompleted;
        
        public event getListaAgendaConfiguracaoCompletedEventHandler getListaAgendaConfiguracaoCompleted;
        
        public event addAgendaCompletedEventHandler addAgendaCompleted;
        
        public event addAgendaRemarcacaoCompletedEventHandler addAgendaRemarcacaoCompleted;
        
        public event getAgendaCompletedEventHandler getAgendaCompleted;
        
        public event updateAgendaChegadaCompletedEventHandler updateAgendaChegadaCompleted;
        
        public event updateAgendaAtendendoCompletedEventHandler updateAgendaAtendendoCompleted;
        
        public event updateAgendaAtendidoCompletedEventHandler updateAgendaAtendidoCompleted;
        
        public event updateAgendaObservacaoCompletedEventHandler updateAgendaObservacaoCompleted;
        
        public event deleteAgendaCompletedEventHandler deleteAgendaCompleted;
        
        public event bloquearAgendaCompletedEventHandler bloquearAgendaCompleted;
        
        public event desbloquearAgendaCompletedEventHandler desbloquearAgendaCompleted;
        
        public event getAgendaDiaCompletedEventHandler getAgendaDiaCompleted;
        
        public event getListaAgendaHistoricoCompletedEventHandler getListaAgendaHistoricoCompleted;
        
        public event getAgendamentoDiaCompletedEventHandler getAgendamentoDiaCompleted;
        
        public event getListaAtendenteStatusCompletedEventHandler getListaAtendenteStatusCompleted;
        
        public event getAgendaConfiguracaoCompletedEventHandler getAgendaConfiguracaoCompleted;
        
        public event getListaAgendaAtendenteByLocalCompletedEventHandler getListaAgendaAtendenteByLocalCompleted;
        
        public event updateAgendaAtendenteCompletedEventHandler updateAgendaAtendenteCompleted;
        
        public event addAgendaAtendenteCompletedEventHandler addAgendaAtendenteCompleted;
        
        public event addFeriadoCompletedEventHandler addFeriadoCompleted;
        
        public event deleteFeriadoCompletedEventHandler deleteFeriadoCompleted;
        
        public event updateFeriadoCompletedEventHandler updateFeriadoCompleted;
        
        public event getFeriadoCompletedEventHandler getFeriadoCompleted;
        
        public event getListaFeriadoCompletedEventHandler getListaFeriadoCompleted;
        
        public event addLocalAtendimentoCompletedEventHandler addLocalAtendimentoCompleted;
        
        public event getLocalAtendimentoCompletedEventHandler getLocalAtendimentoCompleted;
        
        public event updateLocalAtendimentoCompletedEventHandler updateLocalAtendimentoCompleted;
        
        public event deleteLocalAtendimentoCompletedEventHandler deleteLocalAtendimentoCompleted;
        
        public event getListaLocalAtendimentoCompletedEventHandler getListaLocalAtendimentoCompleted;
        
        public event getAgendaLocalCompletedEventHandler getAgendaLocalCompleted;
        
        public event getListaLocalAtendimentoByRegiaoCompletedEventHandler getListaLocalAtendimentoByRegiaoCompleted;
        
        public event getListaLocalRegiaoCompletedEventHandler getListaLocalRegiaoCompleted;
        
        public event getListaLocalUfCompletedEventHandler getListaLocalUfCompleted;
        
        public event addEmissaoSerasaCompletedEventHandler addEmissaoSerasaCompleted;
        
        public event getListaEmissaoSerasaCompletedEventHandler getListaEmissaoSerasaCompleted;
        
        public event updateEmissaoSerasaNFeCompletedEventHandler updateEmissaoSerasaNFeCompleted;
        
        public event addVoucherCompletedEventHandler addVoucherCompleted;
        
        public event getVoucherCompletedEventHandler getVoucherCompleted;
        
        public event updateVoucherCompletedEventHandler updateVoucherCompleted;
        
        public event deleteVoucherCompletedEventHandler deleteVoucherCompleted;
        
        public event getListaVoucherCompletedEventHandler getListaVoucherCompleted;
        
        public event isValidVoucherCompletedEventHandler isValidVoucherCompleted;
        
        public event usedVoucherCompletedEventHandler usedVoucherCompleted;
        
        public event getListaVoucherBoletoCompletedEventHandler getListaVoucherBoletoCompleted;
        
        public event addProdutoCompletedEventHandler addProdutoCompleted;
        
        public event getProdutoCompletedEventHandler getProdutoCompleted;
        
        public event updateProdutoCompletedEventHandler updateProdutoCompleted;
        
        public event deleteProdutoCompletedEventHandler deleteProdutoCompleted;
        
        public event getListaProdutoCompletedEventHandler getListaProdutoCompleted;
        
        public event getListaProdutoTipoCompletedEventHandler getListaProdutoTipoCompleted;
        
        public event getListaProdutoByTipoCompletedEventHandler getListaProdutoByTipoCompleted;
        
        public event addEmitenteCompletedEventHandler addEmitenteCompleted;
        
        public event getEmitenteCompletedEventHandler getEmitenteCompleted;
        
        public event updateEmitenteCompletedEventHandler updateEmitenteCompleted;
        
        public event deleteEmitenteCompletedEventHandler deleteEmitenteCompleted;
        
        public event getListaEmitenteCompletedEventHandler getListaEmitenteCompleted;
        
        public event addSolicitacaoNFeCompletedEventHandler addSolicitacaoNFeCompleted;
        
        public event getSolicitacaoNFeCompletedEventHandler getSolicitacaoNFeCompleted;
        
        public event getListaSolicitacaoNFeCompletedEventHandler getListaSolicitacaoNFeCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/updateSolicitacaoNFe", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string updateSolicitacaoNFe(string parametro) {
            object[] results = this.Invoke("updateSolicitacaoNFe", new object[] {
                        parametro});
            return ((string)(results[0]));
        }
        
        public void updateSolicitacaoNFeAsync(string parametro) {
            this.updateSolicitacaoNFeAsync(parametro, null);
        }
        
        public void updateSolicitacaoNFeAsync(string parametro, object userState) {
            if ((this.updateSolicitacaoNFeOperationCompleted == null)) {
                this.updateSolicitacaoNFeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateSolicitacaoNFeOperationCompleted);
            }
            this.InvokeAsync("updateSolicitacaoNFe", new object[] {
                        parametro}, this.updateSolicitacaoNFeOperationCompleted, userState);
        }
        
        private void OnupdateSolicitacaoNFeOperationCompleted(object arg) {
            if ((this.updateSolicitacaoNFeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateSolicitacaoNFeCompleted(this, new updateSolicitacaoNFeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/deleteSolicitacaoNFe", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string deleteSolicitacaoNFe(string parametro) {
            object[] results = this.Invoke("deleteSolicitacaoNFe", new object[] {
                        parametro});
            return ((string)(results[0]));
        }
        
        public void deleteSolicitacaoNFeAsync(string parametro) {
            this.deleteSolicitacaoNFeAsync(parametro, null);
        }
        
        public void deleteSolicitacaoNFeAsync(string parametro, object userState) {
            if ((this.deleteSolicitacaoNFeOperationCompleted == null)) {
                this.deleteSolicitacaoNFeOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteSolicitacaoNFeOperationCompleted);
            }
            this.InvokeAsync("deleteSolicitacaoNFe", new object[] {
                        parametro}, this.deleteSolicitacaoNFeOperationCompleted, userState);
        }
        
        private void OndeleteSolicitacaoNFeOperationCompleted(object arg) {
            if ((this.deleteSolicitacaoNFeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteSolicitacaoNFeCompleted(this, new deleteSolicitacaoNFeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/addParceiro", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string addParceiro(string parametro) {
            object[] results = this.Invoke("addParceiro", new object[] {
                        parametro});
            return ((string)(results[0]));
        }
        
        public void addParceiroAsync(string parametro) {
            this.addParceiroAsync(parametro, null);
        }
        
        public void addParceiroAsync(string parametro, object userState) {
            if ((this.addParceiroOperationCompleted == null)) {
                this.addParceiroOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddParceiroOperationCompleted);
            }
            this.InvokeAsync("addParceiro", new object[] {
                        parametro}, this.addParceiroOperationCompleted, userState);
        }
        
        private void OnaddParceiroOperationCompleted(object arg) {
            if ((this.addParceiroCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addParceiroCompleted(this, new addParceiroCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/getParceiro", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getParceiro(string parametro) {
            object[] results = this.Invoke("getParceiro", new object[] {
                        parametro});
            return ((string)(results[0]));
        }
        
        public void getParceiroAsync(string parametro) {
            this.getParceiroAsync(parametro, null);
        }
        
        public void getParceiroAsync(string parametro, object userState) {
            if ((this.getParceiroOperationCompleted == null)) {
                this.getParceiroOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetParceiroOperationCompleted);
            }
            this.InvokeAsync("getParceiro", new object[] {
                        parametro}, this.getParceiroOperationCompleted, userState);
        }
        
        private void OngetParceiroOperationCompleted(object arg) {
            if ((this.getParceiroCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getParceiroCompleted(this, new getParceiroCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/getParceiroByUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getParceiroByUser(string parametro) {
            object[] results = this.Invoke("getParceiroByUser", new object[] {
                        parametro});
            return ((string)(results[0]));
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class updateSolicitacaoNFeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal updateSolicitacaoNFeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class deleteSolicitacaoNFeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal deleteSolicitacaoNFeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class addParceiroCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal addParceiroCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getParceiroCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getParceiroCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateSolicitacaoNFeCompletedEventHandler(object sender, updateSolicitacaoNFeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void deleteSolicitacaoNFeCompletedEventHandler(object sender, deleteSolicitacaoNFeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addParceiroCompletedEventHandler(object sender, addParceiroCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getParceiroCompletedEventHandler(object sender, getParceiroCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getParceiroByUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateParceiroCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void deleteParceiroCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaParceiroCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaRequisicaoByUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaRequisicaoParceiroCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaUserByParceiroCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addParceiroContaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaParceiroContaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getParceiroContaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getParceiroContaSaldoAtualCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaCertificadoTipoModeloCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getCertificadoTipoModeloCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addRequisicaoLogCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateRequisicaoLogCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaContatoComercialCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addContatoComercialCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void deleteContatoComercialCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getLocalEnvioByUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateLocalEnvioByUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaRequisicaoGedarCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaCertificadoHistoricoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateEmissaoGedarCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaCertificadoControleCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getRelHistoricoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getCepCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void enviarEmailCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addContadorParceiroCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateParceiroContadorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getParceiroContadorByUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getParceiroByUsuarioCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void CreateUserContadorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getContadorParceiroCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaContadorByParceiroCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaRequisicaoParceiroContadorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addBoletoRendatoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void boletoLibAutomaticaSdocsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void EnviarSMSCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void EnviarEmailCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getBoletosCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getBoletoSegundaViaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaVendedorByEmitenteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaMunicipioByUFCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void consultarDocumentoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addNotaFiscalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addClienteSWCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateClienteSWCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateControleSerasaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getControleSerasaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addRequisicaoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getRequisicaoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateRequisicaoEmitidaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateRequisicaoAVPCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateRequisicaoNomeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateRequisicaoCertificadoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaRequisicaoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getRequisicaoCountCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void liberaEmissaoNotaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getClienteRequisicaoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addBoletoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getBoletoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaBoletosCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaBoletoRequisicaoParceiroCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateBoletoCancelarCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateBoletoLibManualCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateBoletoCancelaLibManualCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateBoletoLibAutomaticaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateBoletoInfoExtraCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateBoletoInfoExtraAvulsoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void isAbleToAddBoletoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addBoletoAvulsoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getBoletoAvulsoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaBoletosAvulsosCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addAgendaConfiguracaoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void deleteAgendaConfiguracaoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaAgendaConfiguracaoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addAgendaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addAgendaRemarcacaoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getAgendaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateAgendaChegadaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateAgendaAtendendoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateAgendaAtendidoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateAgendaObservacaoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void deleteAgendaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void bloquearAgendaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void desbloquearAgendaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getAgendaDiaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaAgendaHistoricoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getAgendamentoDiaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaAtendenteStatusCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getAgendaConfiguracaoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaAgendaAtendenteByLocalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateAgendaAtendenteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addAgendaAtendenteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addFeriadoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void deleteFeriadoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateFeriadoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getFeriadoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaFeriadoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addLocalAtendimentoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getLocalAtendimentoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateLocalAtendimentoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void deleteLocalAtendimentoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaLocalAtendimentoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getAgendaLocalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaLocalAtendimentoByRegiaoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaLocalRegiaoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaLocalUfCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addEmissaoSerasaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaEmissaoSerasaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateEmissaoSerasaNFeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addVoucherCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getVoucherCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateVoucherCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void deleteVoucherCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaVoucherCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void isValidVoucherCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void usedVoucherCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaVoucherBoletoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addProdutoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getProdutoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateProdutoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void deleteProdutoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaProdutoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaProdutoTipoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaProdutoByTipoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addEmitenteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getEmitenteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void updateEmitenteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void deleteEmitenteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaEmitenteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void addSolicitacaoNFeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getSolicitacaoNFeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void getListaSolicitacaoNFeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
