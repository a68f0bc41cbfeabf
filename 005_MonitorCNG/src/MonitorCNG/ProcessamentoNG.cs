/*
 * Takes a signing request as a JSON string or a URL-style query string, turns it into one of
 * several Processamento subtypes, and signs with the certificate whose thumbprint the request
 * names. ProcessarRequisicao is the entry point: it parses the input, skips request ids it has
 * already seen, and hands the request to a Processar method chosen by its runtime type. Each
 * Processar method gets the content to sign from the Consulta service, the admp base URL or a
 * given URL. It builds PAdES, CAdES or XAdES parameters for AssinaturaDigital.Assinar and reports
 * success or error back through a Consulta update call. When a request asks for no storage, the
 * signed PDF or detached signature is offered to the user in a save dialog run through the monitor
 * object.
 */
using MonitorMDL;
using System;
using iTextSharp.text;
using sDocsMDL;
using sDocsSIG.PADES;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using sDocsSIG;
using sDocsLIB;
using System.Security.Cryptography;
using QuaneVia;
using rendaTo.MonitorCNG.service.rendato;
using System.Collections.Generic;
using MonitorLIB;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Web;
using rendaTo.MonitorCNG.service.admp;
using System.Security.Cryptography.Pkcs;
using Newtonsoft.Json.Linq;
using rendaTo.MonitorCNG.Properties;
using rendaTo.MonitorCNG.service;

namespace MonitorCNG
{
    /// <summary>
    /// The static list of processed ids is the only state here; every other member works on its
    /// arguments and the objects it creates.
    /// </summary>
    public static class ProcessamentoNG
    {
        /// <summary>
        /// Holds every idProcessamento that ProcessarRequisicao has dispatched. It starts null and
        /// is created on first use. Entries are never removed here, so it grows for the life of the
        /// process.
        /// </summary>
        public static List<int> SolicitacoesProcessadas { get; set; }

        /// <summary>
        /// Parses data, drops duplicates and hands the request to the matching Processar method.
        /// monitor is passed only to ProcessarDocumento, which uses it to show save dialogs. Any
        /// exception that escapes a handler ends here and is only logged, so the requester gets no
        /// result or error status for it.
        /// </summary>
        public static void ProcessarRequisicao(string data, dynamic monitor)
        {
            /* Antigamente essa aplicação usava apenas strings de consulta
             * que eram passadas via URL, isso limitava o quantitativo de dados
             * a serem trafegados, por isso, resolvemos passar a enviar os dados
             * via post através de um objeto codificado para JSON. 
             * 
             * Como era necessário manter a compatibilidade com as duas aplicações
             * optamos por tentar primeiro converter o valor que veio pela URL
             * para um objeto JSON se não conseguimos, trabalhamos com os dados
             * como uma QueryString normal.
            */

            CookieContainer cookieJar = new CookieContainer();

            // Stays null when neither parser yields a request; then nothing is dispatched and
            // nothing is logged.
            Processamento procInfo = null;

            try
            {
                try
                {
                    // Only the XML-signing request is ever built from JSON; every other request
                    // type has to arrive as a query string.
                    procInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<ProcessamentoXML>(data);
                }
                catch (Exception)
                {
                    // A query string such as "?t=AB12&i=7&d=30" is not valid JSON, so
                    // deserialization throws and the text is parsed by hand instead.
                    procInfo = ParseData(data);
                }
                
                if (procInfo != null)
                {
                    if (SolicitacoesProcessadas == null)
                        SolicitacoesProcessadas = new List<int>();

                    // A second request with an id already in the list is ignored without any
                    // message, even when the first attempt ended in an error.
                    if (!SolicitacoesProcessadas.Contains(procInfo.idProcessamento))
                    {
                        // The id is recorded before dispatch, so a request that is still running,
                        // or that failed, still blocks later requests with the same id.
                        SolicitacoesProcessadas.Add(procInfo.idProcessamento);

                        //Processamento normal com documento
                        if (procInfo is ProcessamentoDocumento)
                        {
                            // Only this handler receives monitor, which it needs for the local
                            // save dialogs.
                            ProcessarDocumento((ProcessamentoDocumento)procInfo, cookieJar, monitor);
                        }
                        //Processamento Cobrança
                        else if (procInfo is ProcessamentoCobranca)
                        {
                            ProcessarCobranca((ProcessamentoCobranca)procInfo, cookieJar);
                        }
                        //Processamento de Hash
                        else if (procInfo is ProcessamentoHash)
                        {
                            ProcessarHash((ProcessamentoHash)procInfo, cookieJar);
                        }
                        //Processamento Gov BR com documentos
                        else if (procInfo is ProcessamentoAdm)
                        {
                            ProcessarAdm((ProcessamentoAdm)procInfo, cookieJar);
                        }
                        //Processamento Gov BR com documento temporario
                        else if (procInfo is ProcessamentoAdmTemp)
                        {
                            ProcessarAdmTemp((ProcessamentoAdmTemp)procInfo, cookieJar);
                        }
                        //Processamento Assinatura Rápida
                        else if (procInfo is ProcessamentoPSe)
                        {
                            ProcessarPSe((ProcessamentoPSe)procInfo, cookieJar);
                        }
                        //Assinar XML
                        else if (procInfo is ProcessamentoXML)
                        {
                            ProcessarXML((ProcessamentoXML)procInfo, cookieJar);
                        }
                        else
                        {
                            // A request of any other subtype is dropped without logging, and its
                            // id stays in the list.
                            return;
                        } 
                    }
                }
            }
            catch (Exception e)
            {
                // The failures that arrive here are those outside the handlers' own catch blocks.
                // For example, three handlers build the certificate parameter before their try
                // block.
                LogNG.Logar(e, LogNG.LogType.GeneralError);
            }
        }

        /// <summary>
        /// Faz a conversão do data para Processamento
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static Processamento ParseData(string data)
        {

            // Keys are compared case-sensitively, so "T" and "t" are different parameters.
            Dictionary<string, string> values = new Dictionary<string, string>();

            try
            {
                // Null, empty or blank input returns null without any parsing.
                if (!string.IsNullOrWhiteSpace(data))
                {
                    // Each pair is split at its first "=", so a value may itself contain "=":
                    // "Hash=abc==" gives key "Hash" and value "abc==".
                    string[] pares = data.Split('&');
                    for (int i = 0; i < pares.Length; i++)
                    {
                        // Every "?" is removed from the key, which strips the leading "?" of a URL
                        // query. A pair without "=" makes IndexOf return -1 and Substring throw. A
                        // repeated key makes Add throw. Both cases end in the catch below, and the
                        // whole parse returns null.
                        values.Add(pares[i].Substring(0, pares[i].IndexOf("=")).Replace("?", ""), pares[i].Substring(pares[i].IndexOf("=") + 1));
                    }
                }
                else
                {
                    return null;
                }

                if (values != null && values.Count > 0)
                {
                    // ExtractInfo throws when no request shape matches, and that exception is also
                    // turned into null here.
                    return ExtractInfo(values);
                }
                else
                {
                    throw new Exception("Não foram informados todos os parâmetros necessários para realizar a assinatura.");
                }
            }
            catch (Exception)
            {
                // All parse failures collapse into null, so the caller cannot tell a malformed
                // string from an unknown request.
                return null;
            }
        }

        /// <summary>
        /// Converte o certificado em array de byte e retorna o objeto ParametroCertificadoAssinado
        /// </summary>
        /// <param name="certificado"></param>
        /// <returns></returns>
        private static ParametroCertificadoAssinado getCertificadoParametro(X509Certificate2 certificado)
        {
            // Signs the certificate's own raw bytes with that same certificate as CAdES AD_RT with
            // isHash false. It returns that signature together with the raw certificate. The
            // serialized result goes along with most Consulta calls in this class, including error
            // reports.
            try
            {
                SignParameters parameter = new CadesSignParameters();

                parameter.Data = certificado.RawData;
                parameter.Certificado = certificado;
                parameter.Politica = PoliticaAssinatura.AD_RT;
                ((CadesSignParameters)parameter).isHash = false;

                // This uses the private key, so it can fail. Callers run this method before their
                // try block, so such a failure reaches ProcessarRequisicao instead of being
                // reported to the service.
                byte[] certSigned = AssinaturaDigital.Assinar(parameter);

                ParametroCertificadoAssinado retorno = new ParametroCertificadoAssinado();
                retorno.Assinatura = certSigned;
                retorno.Certificado = certificado.RawData;

                return retorno;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Executa chamadas para o webmethod de cálculo da assinatura e busca do arquivo a ser assinado, depois
        /// assina com o certificado selecionado e envia o resultado para o Web Method updateProcessamento. 
        /// </summary>
        /// <param name="procInfo"></param>
        /// <param name="cookieJar"></param>
        public static void ProcessarDocumento(ProcessamentoDocumento procInfo, CookieContainer cookieJar, dynamic monitor)
        {
            //Busca o certificado dento dos certificados do usuário
            X509Certificate2 cert = PadesSigner.FindCertificateByThumbprint(procInfo.Thumprint);

            // A new service client is created per request. The shared cookieJar is attached only
            // at the CalcularValorOperacao step, so the download, attribute and image calls run
            // without it.
            Consulta service = new Consulta();

            // Built before the try block so the catch below can still send it with the error
            // report.
            ParametroCertificadoAssinado certificadoParametro = getCertificadoParametro(cert);

            string serializedDoc = string.Empty;
            try
            {
                //Busca o arquivo a ser assinado
                if (procInfo.idDocumento > 0 && string.IsNullOrWhiteSpace(procInfo.localPath))
                {
                    // An idDocumento above zero with a blank local path means the document is
                    // fetched by id. Otherwise the local path is read together with the id,
                    // including when the id is zero or negative.
                    serializedDoc = service.DownloadDocument(procInfo.idDocumento);
                }
                else
                {
                    serializedDoc = service.GetLocalDocument(procInfo.localPath, procInfo.idDocumento);
                }

                // Both sources return serialized XML; a blank result stops the flow and is
                // reported as an error.
                if (string.IsNullOrWhiteSpace(serializedDoc))
                    throw new Exception("Não foi possível buscar o documento que será assinado.");

                DocumentoTransporte docTranspBuffer = new DocumentoTransporte();
                // The XML becomes a DocumentoTransporte carrying Nome, MimeType, Id and the file
                // bytes in Buffer.
                docTranspBuffer = SerializacaoXml.Deserializa(serializedDoc, docTranspBuffer) as DocumentoTransporte;

                byte[] certificadoAtributo = null;
                AtributoParam atributo = null;

                // An attribute certificate is looked up only when the request carried an "oid".
                // The CPF or CNPJ is read from the signing certificate and sent with the OID.
                if (!string.IsNullOrWhiteSpace(procInfo.oidAtributo))
                {
                    string cpfCnpj = sDocsLIB.Util.GetCpfCnpjByCertificate(cert);

                    atributo = service.getCertificadoAtributo(procInfo.oidAtributo, cpfCnpj);

                    // A null answer aborts the signing with an error report.
                    if (atributo == null)
                    {
                        throw new Exception("O Certificado De Atributo foi revogado ou está fora do prazo de vigência.");
                    }

                    certificadoAtributo = atributo.CertificadoAtributo;
                }

                //Guarda numa variavel de referencia para assinatura
                SignParameters parameter = null;
                // The format is chosen by the file name. A name ending in ".pdf" in any letter
                // case, such as "Contrato.PDF", gets an embedded PAdES signature; any other file
                // gets a CAdES signature over its bytes.
                if (docTranspBuffer.Nome.ToLower().EndsWith(".pdf"))
                {
                    parameter = new PadesSignParameters();

                    string image = null;
                    // The signature image is optional: any failure fetching it leaves Base64Image
                    // null and signing continues.
                    try
                    {
                        image = service.GetImagemAssinatura(procInfo.ambienteHost,
                            SerializacaoXml.Serializa(certificadoParametro));
                    }
                    catch
                    {
                        image = null;
                    }

                    parameter.Data = docTranspBuffer.Buffer;
                    parameter.Certificado = cert;
                    // PAdES uses policy AD_RA and the placement from the request: rectangle, page
                    // and div size. The text line holds the attribute name and issuer only when an
                    // attribute certificate was found.
                    parameter.Politica = PoliticaAssinatura.AD_RA;
                    ((PadesSignParameters)parameter).Rectangle = procInfo.rect;
                    ((PadesSignParameters)parameter).Page = procInfo.Page;
                    ((PadesSignParameters)parameter).divWidth = procInfo.divWidth;
                    ((PadesSignParameters)parameter).divHeight = procInfo.divHeight;
                    ((PadesSignParameters)parameter).Reason = procInfo.reason;
                    ((PadesSignParameters)parameter).TextCertAttr = atributo != null ? atributo.Nome + ", EEA " + atributo.NomeEntidadeEmissora : "";
                    ((PadesSignParameters)parameter).Base64Image = image;
                    ((PadesSignParameters)parameter).CertificadoAtributo = certificadoAtributo;
                }
                else
                {
                    // Non-PDF files use policy AD_RT. The attribute certificate, if any, is
                    // attached here too, but with no text line.
                    parameter = new CadesSignParameters();
                    parameter.Data = docTranspBuffer.Buffer;
                    parameter.Certificado = cert;
                    parameter.Politica = PoliticaAssinatura.AD_RT;
                    ((CadesSignParameters)parameter).isHash = false;
                    ((CadesSignParameters)parameter).CertificadoAtributo = certificadoAtributo;
                }

                //Assina o documento arquivo
                byte[] certSigned = AssinaturaDigital.Assinar(parameter);

                // From here on this client carries the shared cookies for the next two calls.
                service.CookieContainer = cookieJar;
                // The service returns a Base64 value that the user's key must sign. It is decoded
                // and signed below, and that signature is sent with the result in
                // updateProcessamento.
                string toSign = service.CalcularValorOperacao(false, QuaneVia.SerializacaoXml.Serializa(certificadoParametro));

                // A certificate without an RSA private key yields null here. The SignData call
                // below then fails, which ends in the error report.
                RSA key = cert.GetRSAPrivateKey();

                // When the private parameters can be exported, the key is copied into an
                // RSACryptoServiceProvider. When export is refused, the exception is swallowed and
                // the original key object signs instead.
                try
                {
                    //Caso o certificado tenha sido protegido por senha não vai ser possível importar as propriedades dele para um novo provider
                    RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
                    provider.ImportParameters(key.ExportParameters(true));
                    key = provider;
                }
                catch { }

                // RSA PKCS#1 v1.5 over SHA-1; SignData computes the digest of the decoded bytes
                // itself.
                byte[] concatSigned = key.SignData(System.Convert.FromBase64String(toSign),
                            HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);

                RetornoProcessamento retorno = new RetornoProcessamento();
                retorno.Id = procInfo.idProcessamento;
                // Concluido is the default. Resultado carries the signed PDF in the PAdES case and
                // the signature in the CAdES case.
                retorno.Status = StatusProcessamentoAssinatura.Concluido;
                retorno.Resultado = certSigned;
                retorno.Erro = null;
                //Validação se o arquivo é PAdES
                if (parameter.Politica != PoliticaAssinatura.AD_RT && docTranspBuffer.Nome.ToLower().EndsWith(".pdf"))
                {
                    // True only in the PDF branch, where the policy is AD_RA. A timestamp token
                    // that does not verify does not fail the request: the result is still sent,
                    // flagged Concluido_Atencao.
                    if (!PadesUtil.VerifyTimestampToken(certSigned))
                    {
                        retorno.Status = StatusProcessamentoAssinatura.Concluido_Atencao;
                    }
                }
                //Envia o resultado para ser comtemplado pelo WebMethod
                service.updateProcessamento(SerializacaoXml.Serializa(retorno), Convert.ToBase64String(concatSigned), 
                    docTranspBuffer.Id, SerializacaoXml.Serializa(certificadoParametro));

                // IndGuarda is set only when the request had "ig". Only an explicit false triggers
                // the local save; null or true leave the file with the service.
                if (procInfo.IndGuarda.HasValue && !procInfo.IndGuarda.Value)
                {
                    // This test looks at MimeType, while the signature format above was decided
                    // from Nome, so the two choices are made independently.
                    if (docTranspBuffer.MimeType.Contains(@"application/pdf"))
                    {
                        docTranspBuffer.Buffer = certSigned;
                        // The buffer is replaced with the signed PDF, and the whole file is
                        // offered for saving. The dialog runs through monitor.Invoke with the
                        // matching delegate.
                        monitor.Invoke(new delegateSalvarDocumentoUsuarioLocal(SalvarDocumentoUsuarioLocal), docTranspBuffer);
                    }
                    else
                    {
                        // Only the detached signature bytes are saved, under the document name
                        // with its extension changed to .p7s.
                        monitor.Invoke(new delegateSalvarAssinaturaUsuarioLocal(SalvarAssinaturaUsuarioLocal), certSigned, docTranspBuffer.Nome);
                    }
                }
            }
            catch (Exception e)
            {
                // The error report has status Erro, the full exception text, no result, no
                // operation signature and document id 0.
                RetornoProcessamento retorno = new RetornoProcessamento();
                retorno.Id = procInfo.idProcessamento;
                retorno.Status = StatusProcessamentoAssinatura.Erro;
                retorno.Erro = e.ToString();
                retorno.Resultado = null;
                // Client certificates are cleared before the error report is sent.
                service.ClientCertificates.Clear();
                service.updateProcessamento(SerializacaoXml.Serializa(retorno), null, 0,
                    SerializacaoXml.Serializa(certificadoParametro));
            }
        }

        /// <summary>
        /// Signs a billing value instead of a document. The service computes a Base64 value from
        /// the numbers of signatures and storages, and the user's key signs it. That signature
        /// itself is the result sent through updateProcessamentoCobranca.
        /// </summary>
        public static void ProcessarCobranca(ProcessamentoCobranca procInfo, CookieContainer cookieJar)
        {
            //Busca o certificado dento dos certificados do usuário
            X509Certificate2 cert = sDocsSIG.PADES.PadesSigner.FindCertificateByThumbprint(procInfo.Thumprint);

            Consulta service = new Consulta();

            // Built outside the try block, as in ProcessarDocumento, so a failure here reaches
            // ProcessarRequisicao and no error status is sent.
            ParametroCertificadoAssinado certificadoParametro = getCertificadoParametro(cert);

            try
            {
                service.CookieContainer = cookieJar;
                // numeroAssinaturas and numeroGuardas come from the "a" and "g" query parameters,
                // converted to Int32 in ExtractInfo.
                string toSign = service.CalcularValorOperacaoCobranca(procInfo.numeroAssinaturas, procInfo.numeroGuardas, 
                    SerializacaoXml.Serializa(certificadoParametro));

                RSA key = cert.GetRSAPrivateKey();

                // The same key copy as in ProcessarDocumento: an exportable key is moved into an
                // RSACryptoServiceProvider; otherwise the store key signs directly.
                try
                {
                    //Caso o certificado tenha sido protegido por senha não vai ser possível importar as propriedades dele para um novo provider
                    RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
                    provider.ImportParameters(key.ExportParameters(true));
                    key = provider;
                }
                catch { }

                byte[] concatSigned = key.SignData(System.Convert.FromBase64String(toSign),
                            HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);

                RetornoProcessamento retorno = new RetornoProcessamento();
                retorno.Id = procInfo.idProcessamento;
                retorno.Status = StatusProcessamentoAssinatura.Concluido;
                // Unlike document signing, Resultado here is the RSA signature of the billing
                // value.
                retorno.Resultado = concatSigned;
                retorno.Erro = null;
                
                service.updateProcessamentoCobranca(SerializacaoXml.Serializa(retorno));
            }
            catch (Exception e)
            {
                RetornoProcessamento retorno = new RetornoProcessamento();
                retorno.Id = procInfo.idProcessamento;
                retorno.Status = StatusProcessamentoAssinatura.Erro;
                retorno.Erro = e.ToString();
                retorno.Resultado = null;
                service.ClientCertificates.Clear();
                // Success goes to updateProcessamentoCobranca, but a failure is reported through
                // updateProcessamento with document id 0.
                service.updateProcessamento(SerializacaoXml.Serializa(retorno), null, 0,
                    SerializacaoXml.Serializa(certificadoParametro));
            }
        }

        /// <summary>
        /// Signs a caller-supplied hash in one of two forms chosen by isRSA: a raw RSA signature,
        /// or a CMS SignedData message with the hash as content. The Base64 hash has already been
        /// URL-decoded, and the result goes back through updateProcessamentoHash.
        /// </summary>
        public static void ProcessarHash(ProcessamentoHash procInfo, CookieContainer cookieJar)
        {
            //Busca o certificado dento dos certificados do usuário
            X509Certificate2 cert = sDocsSIG.PADES.PadesSigner.FindCertificateByThumbprint(procInfo.Thumprint);

            Consulta service = new Consulta();

            ParametroCertificadoAssinado certificadoParametro = getCertificadoParametro(cert);

            try
            {
                service.CookieContainer = cookieJar;

                byte[] concatSigned = null;

                // isRSA is true only when the request carried "RSA" with a true value; otherwise
                // the CMS form is used.
                if (procInfo.isRSA)
                {
                    RSA key = cert.GetRSAPrivateKey();

                    // SignHash does not hash again: the decoded bytes are signed as an existing
                    // SHA-1 digest with PKCS#1 v1.5 padding. Unlike the other handlers, the key is
                    // not copied into a new provider here.
                    concatSigned = key.SignHash(System.Convert.FromBase64String(procInfo.Hash),
                        HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
                }
                else
                {
                    // The decoded hash bytes become the CMS content, tagged with the given
                    // content-type OID.
                    ContentInfo content = new ContentInfo(new Oid("1.2.840.113549.1.7.5"), System.Convert.FromBase64String(procInfo.Hash));
                    // The second argument, true, makes the signature detached, so the encoded
                    // message does not embed the content bytes.
                    SignedCms signedCms = new SignedCms(content, true);

                    CmsSigner signer = new CmsSigner(cert);
                    // The digest algorithm is set explicitly by OID, replacing the CmsSigner
                    // default.
                    signer.DigestAlgorithm = new Oid("1.2.840.113549.1.1.5");

                    // silent is false, so the platform may show a prompt, such as a PIN dialog,
                    // while signing.
                    signedCms.ComputeSignature(signer, false);

                    // Encode yields the DER-encoded CMS message that becomes Resultado.
                    concatSigned = signedCms.Encode();

                }

                RetornoProcessamento retorno = new RetornoProcessamento();
                retorno.Id = procInfo.idProcessamento;
                retorno.Status = StatusProcessamentoAssinatura.Concluido;
                retorno.Resultado = concatSigned;
                retorno.Erro = null;
                service.ClientCertificates.Clear();
                service.updateProcessamentoHash(SerializacaoXml.Serializa(retorno));
            }
            catch (Exception e)
            {
                RetornoProcessamento retorno = new RetornoProcessamento();
                retorno.Id = procInfo.idProcessamento;
                retorno.Status = StatusProcessamentoAssinatura.Erro;
                retorno.Erro = e.ToString();
                retorno.Resultado = null;
                service.ClientCertificates.Clear();
                // As in ProcessarCobranca, a failure is reported through updateProcessamento
                // instead of the method used for success.
                service.updateProcessamento(SerializacaoXml.Serializa(retorno), null,
                    0, SerializacaoXml.Serializa(certificadoParametro));
            }
        }

        /// <summary>
        /// Downloads a document from the admp service, presenting the user's certificate as the TLS
        /// client certificate, and optionally fetches an attribute certificate. It signs PAdES or
        /// CAdES according to the PAdES flag and reports through updateProcessamentoHash.
        /// Everything, the certificate lookup included, runs inside the try block, so every failure
        /// is reported as Erro.
        /// </summary>
        public static void ProcessarAdm(ProcessamentoAdm procInfo, CookieContainer cookieJar)
        {
            Consulta service = new Consulta();

            try
            {

                X509Certificate2 cert = sDocsSIG.PADES.PadesSigner.FindCertificateByThumbprint(procInfo.Thumprint);

                string admp = "";
                // The base URL is chosen by substring of ambienteHost, and the first match wins. A
                // host containing "localhost" always takes UrlAdmpDebug, and a host matching none
                // of the words takes UrlAdmp. A null ambienteHost, meaning no "ht" parameter,
                // throws here and is reported as an error.
                if (procInfo.ambienteHost.Contains("localhost"))
                    admp = rendaTo.MonitorCNG.Properties.Settings.Default.UrlAdmpDebug;
                else if (procInfo.ambienteHost.Contains("desenvolvimento"))
                    admp = rendaTo.MonitorCNG.Properties.Settings.Default.UrlAdmpDesenvolvimento;
                else if (procInfo.ambienteHost.Contains("teste"))
                    admp = rendaTo.MonitorCNG.Properties.Settings.Default.UrlAdmpTeste;
                else if (procInfo.ambienteHost.Contains("homologacao"))
                    admp = rendaTo.MonitorCNG.Properties.Settings.Default.UrlAdmpHomologacao;
                else
                    admp = rendaTo.MonitorCNG.Properties.Settings.Default.UrlAdmp;

                // The path is appended with no separator added, giving base + "documentos/" +
                // ObjectId.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(admp + "documentos/" + procInfo.ObjectId);
                request.Method = "GET";
                request.ClientCertificates.Add(cert);
                request.PreAuthenticate = true;

                // An HTTP error status makes GetResponse throw a WebException, which ends in the
                // error report.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                StreamReader sr = new StreamReader(responseStream);

                string json = sr.ReadToEnd();
                response.Close();

                // The body is a JSON string literal; removing every double quote leaves the bare
                // Base64 text for decoding.
                var documentoBase64 = json.Replace("\"", "");
                var doc = System.Convert.FromBase64String(documentoBase64);

                //CertificadoAtributo
                X509Certificate2 usercert = new X509Certificate2(cert.RawData);
                SignParameters parameter = null;
                byte[] certificadoAtributo = null;
                string certificadoAtributoString = null;
                string nomeCertificadoAtributo = null;

                // Fetched only for an "oid" parameter, from pca/ca with the certificate's CPF or
                // CNPJ and the OID as query values.
                if (!string.IsNullOrWhiteSpace(procInfo.oidAtributo))
                {
                    string cpfCnpj = sDocsLIB.Util.GetCpfCnpjByCertificate(cert);

                    request = (HttpWebRequest)WebRequest.Create(admp + "pca/ca/?cpf=" + cpfCnpj + "&oid=" + procInfo.oidAtributo);
                    request.Method = "GET";
                    request.ClientCertificates.Add(cert);
                    request.PreAuthenticate = true;
                    response = (HttpWebResponse)request.GetResponse();
                    responseStream = response.GetResponseStream();
                    sr = new StreamReader(responseStream);
                    string jsonCA = sr.ReadToEnd();
                    response.Close();
                    // The answer must contain "CA" and "Nome"; a missing field makes the indexer
                    // return null and the conversion throw, which is reported as an error.
                    certificadoAtributoString = JObject.Parse(jsonCA)["CA"].ToObject<string>();
                    nomeCertificadoAtributo = JObject.Parse(jsonCA)["Nome"].ToObject<string>();
                    // Double quotes in the value are removed before Base64 decoding.
                    certificadoAtributo = System.Convert.FromBase64String(certificadoAtributoString.Replace("\"", ""));
                }

                //Guarda numa variavel de referencia para assinatura
                if (procInfo.PAdES)
                {
                    // Unlike ProcessarDocumento, the format comes from the request flag, not the
                    // file name, and no reason or image is used. The text line is "Certificado de
                    // Atributo" followed by the attribute name on a new line.
                    parameter = new PadesSignParameters();

                    var parameterPAdES = ((PadesSignParameters)parameter);
                    parameterPAdES.Data = doc;
                    parameterPAdES.Certificado = cert;
                    parameterPAdES.Politica = PoliticaAssinatura.AD_RA;
                    parameterPAdES.Rectangle = procInfo.rect;
                    parameterPAdES.Page = procInfo.Page;
                    parameterPAdES.divWidth = procInfo.divWidth;
                    parameterPAdES.divHeight = procInfo.divHeight;
                    parameterPAdES.Reason = null;
                    parameterPAdES.Base64Image = null;
                    parameterPAdES.CertificadoAtributo = certificadoAtributo;
                    parameterPAdES.TextCertAttr = certificadoAtributo != null ? "Certificado de Atributo" + System.Environment.NewLine + nomeCertificadoAtributo : "";
                }
                else
                {
                    // Without PAdES the bytes are signed as CAdES AD_RT, and the attribute
                    // certificate is not attached.
                    parameter = new CadesSignParameters();
                    parameter.Data = doc;
                    parameter.Certificado = cert;
                    parameter.Politica = PoliticaAssinatura.AD_RT;
                    ((CadesSignParameters)parameter).isHash = false;
                }

                //Assina o arquivo baixado do PG internamente
                byte[] certSigned = AssinaturaDigital.Assinar(parameter);

                RetornoProcessamento retorno = new RetornoProcessamento();
                retorno.Id = procInfo.idProcessamento;
                retorno.Status = StatusProcessamentoAssinatura.Concluido;
                retorno.Resultado = certSigned;
                retorno.Erro = null;

                service.ClientCertificates.Clear();
                // Cookies are attached only for this final report; the admp downloads never use
                // the jar.
                service.CookieContainer = cookieJar;
                service.updateProcessamentoHash(SerializacaoXml.Serializa(retorno));
            }
            catch (Exception e)
            {
                RetornoProcessamento retorno = new RetornoProcessamento();
                retorno.Id = procInfo.idProcessamento;
                retorno.Status = StatusProcessamentoAssinatura.Erro;
                retorno.Erro = e.ToString();
                retorno.Resultado = null;
                service.ClientCertificates.Clear();
                // Errors go to the same updateProcessamentoHash method as success, but without
                // cookies.
                service.updateProcessamentoHash(SerializacaoXml.Serializa(retorno));
            }

        }

        /// <summary>
        /// Downloads the document as ProcessarAdm does, but always signs CAdES AD_RT with no
        /// attribute certificate and no placement. The result goes to updateProcessamentoHash.
        /// </summary>
        public static void ProcessarAdmTemp(ProcessamentoAdmTemp procInfo, CookieContainer cookieJar)
        {
            Consulta service = new Consulta();

            rendaTo.MonitorCNG.service.admp.download admpService = new rendaTo.MonitorCNG.service.admp.download();

            try
            {

                X509Certificate2 cert = sDocsSIG.PADES.PadesSigner.FindCertificateByThumbprint(procInfo.Thumprint);

                // The same first-match environment choice as in ProcessarAdm.
                string admp = "";
                if (procInfo.ambienteHost.Contains("localhost"))
                    admp = rendaTo.MonitorCNG.Properties.Settings.Default.UrlAdmpDebug;
                else if (procInfo.ambienteHost.Contains("desenvolvimento"))
                    admp = rendaTo.MonitorCNG.Properties.Settings.Default.UrlAdmpDesenvolvimento;
                else if (procInfo.ambienteHost.Contains("teste"))
                    admp = rendaTo.MonitorCNG.Properties.Settings.Default.UrlAdmpTeste;
                else if (procInfo.ambienteHost.Contains("homologacao"))
                    admp = rendaTo.MonitorCNG.Properties.Settings.Default.UrlAdmpHomologacao;
                else
                    admp = rendaTo.MonitorCNG.Properties.Settings.Default.UrlAdmp;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(admp + "documentos/" + procInfo.ObjectId);
                request.Method = "GET";
                request.ClientCertificates.Add(cert);
                request.PreAuthenticate = true;

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                StreamReader sr = new StreamReader(responseStream);

                string json = sr.ReadToEnd();
                response.Close();

                var documentoBase64 = json.Replace("\"", "");
                var doc = System.Convert.FromBase64String(documentoBase64);

                // No placement parameters are read, since this request type carries none.
                SignParameters parameter = new CadesSignParameters();

                parameter.Data = doc;
                parameter.Certificado = cert;
                parameter.Politica = PoliticaAssinatura.AD_RT;
                ((CadesSignParameters)parameter).isHash = false;
                //Assina o arquivo baixado do PG internamente
                byte[] certSigned = AssinaturaDigital.Assinar(parameter);

                RetornoProcessamento retorno = new RetornoProcessamento();
                retorno.Id = procInfo.idProcessamento;
                retorno.Status = StatusProcessamentoAssinatura.Concluido;
                retorno.Resultado = certSigned;
                retorno.Erro = null;

                service.ClientCertificates.Clear();
                service.CookieContainer = cookieJar;
                service.updateProcessamentoHash(SerializacaoXml.Serializa(retorno));
            }
            catch (Exception e)
            {
                RetornoProcessamento retorno = new RetornoProcessamento();
                retorno.Id = procInfo.idProcessamento;
                retorno.Status = StatusProcessamentoAssinatura.Erro;
                retorno.Erro = e.ToString();
                retorno.Resultado = null;
                service.ClientCertificates.Clear();
                service.updateProcessamentoHash(SerializacaoXml.Serializa(retorno));
            }

        }

        /// <summary>
        /// Fetches the file from the serviceUrl given in the request, presenting the user's
        /// certificate, signs it PAdES or CAdES according to the PAdES flag, and reports through
        /// updateProcessamentoHash.
        /// </summary>
        public static void ProcessarPSe(ProcessamentoPSe procInfo, CookieContainer cookieJar)
        {
            Consulta service = new Consulta();

            PadesSignParameters pParameter = null;
            CadesSignParameters cParameter = null;

            byte[] arquivoAssinado = null;

            try
            {
                //Busca o certificado dento dos certificados do usuário
                X509Certificate2 cert = PadesSigner.FindCertificateByThumbprint(procInfo.Thumprint);

                // The whole response body becomes the file to sign; its type is not checked here.
                byte[] arquivoParaAssinar = BuscarArquivoParaAssinar(procInfo.ServiceUrl, cert);

                //Guarda numa variavel de referencia para assinatura
                if (procInfo.PAdES)
                {
                    // PAdES with policy AD_RA and the request's placement. rect, Page and the div
                    // sizes keep their defaults when any of the seven placement keys was missing.
                    pParameter = new PadesSignParameters()
                    {
                        Data = arquivoParaAssinar,
                        Certificado = cert,
                        Politica = PoliticaAssinatura.AD_RA,
                        Rectangle = procInfo.rect,
                        Page = procInfo.Page,
                        divWidth = procInfo.divWidth,
                        divHeight = procInfo.divHeight,
                        Reason = null,
                        Base64Image = null,
                        CertificadoAtributo = Convert.FromBase64String("CERTIFICADO_DE_ATRIBUTO_BASE64")
                    };

                    arquivoAssinado = AssinaturaDigital.Assinar(pParameter);
                }
                else
                {
                    // CAdES with policy AD_RT over the raw bytes.
                    cParameter = new CadesSignParameters()
                    {
                        Data = arquivoParaAssinar,
                        Certificado = cert,
                        Politica = PoliticaAssinatura.AD_RT,
                        isHash = false
                    };

                    arquivoAssinado = AssinaturaDigital.Assinar(cParameter);
                }

                // Resultado is the signed output in both branches.
                RetornoProcessamento retorno = new RetornoProcessamento()
                {
                    Id = procInfo.idProcessamento,
                    Status = StatusProcessamentoAssinatura.Concluido,
                    Resultado = arquivoAssinado,
                    Erro = null
                };

                service.ClientCertificates.Clear();
                service.CookieContainer = cookieJar;
                service.updateProcessamentoHash(SerializacaoXml.Serializa(retorno));
            }
            catch (Exception e)
            {
                RetornoProcessamento retorno = new RetornoProcessamento()
                {
                    Id = procInfo.idProcessamento,
                    Status = StatusProcessamentoAssinatura.Erro,
                    Erro = e.ToString(),
                    Resultado = null
                };

                service.ClientCertificates.Clear();
                service.updateProcessamentoHash(SerializacaoXml.Serializa(retorno));
            }
        }

        /// <summary>
        /// Signs XML as XAdES with policy AD_RA and passes the request's Tag through unchanged. The
        /// file comes inline as Base64 or is downloaded from FileUrl. This is the only handler
        /// reached from JSON input.
        /// </summary>
        public static void ProcessarXML(ProcessamentoXML processamentoXML, CookieContainer cookieJar)
        {
            Consulta service = new Consulta();

            byte[] arquivoParaAssinar = null;

            try
            {
                //Busca o certificado dento dos certificados do usuário
                X509Certificate2 cert = PadesSigner.FindCertificateByThumbprint(processamentoXML.Thumbprint);

                // Inline content takes priority; FileUrl is read only when FileBase64 is null,
                // empty or blank.
                if (!String.IsNullOrWhiteSpace(processamentoXML.FileBase64))
                {
                    arquivoParaAssinar = Convert.FromBase64String(processamentoXML.FileBase64);
                }
                else
                {
                    arquivoParaAssinar = BuscarArquivoParaAssinar(processamentoXML.FileUrl, cert);
                }

                XadesSignParameters parameter = new XadesSignParameters()
                {
                    Data = arquivoParaAssinar,
                    Certificado = cert,
                    Politica = PoliticaAssinatura.AD_RA,
                    Tag = processamentoXML.Tag
                };

                //Assina o arquivo baixado do PG internamente
                byte[] arquivoAssinado = AssinaturaDigital.Assinar(parameter);

                RetornoProcessamento retorno = new RetornoProcessamento()
                {
                    Id = processamentoXML.idProcessamento,
                    Status = StatusProcessamentoAssinatura.Concluido,
                    Resultado = arquivoAssinado,
                    Erro = null
                };

                service.ClientCertificates.Clear();
                service.CookieContainer = cookieJar;
                service.updateProcessamentoHash(SerializacaoXml.Serializa(retorno));
            }
            catch (Exception e)
            {
                RetornoProcessamento retorno = new RetornoProcessamento()
                {
                    Id = processamentoXML.idProcessamento,
                    Status = StatusProcessamentoAssinatura.Erro,
                    Erro = e.ToString(),
                    Resultado = null
                };

                service.ClientCertificates.Clear();
                service.updateProcessamentoHash(SerializacaoXml.Serializa(retorno));
            }
        }

        /// <summary>
        /// Reads the whole body of urlDoArquivo into memory with a GET that presents the given
        /// client certificate. Exceptions are not caught here; each caller reports them through its
        /// own catch.
        /// </summary>
        private static byte[] BuscarArquivoParaAssinar(string urlDoArquivo, X509Certificate2 certificado)
        {
            byte[] buffer;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urlDoArquivo);
            request.Method = "GET";
            request.ClientCertificates.Add(certificado);
            request.PreAuthenticate = true;

            // An error status throws a WebException from GetResponse before anything is read.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            using (var memoryStream = new MemoryStream())
            {
                // The full stream is copied, so memory use grows with the file size.
                response.GetResponseStream().CopyTo(memoryStream);
                buffer = memoryStream.ToArray();
            }
            response.Close();

            return buffer;
        }

        /// <summary>
        /// Shows a save dialog for the signed PDF, starting in the user's Downloads folder with the
        /// document name. Cancelling asks for confirmation: Yes discards the file and No shows the
        /// dialog again. The loop therefore ends only on a save or an explicit discard.
        /// </summary>
        public static void SalvarDocumentoUsuarioLocal(DocumentoTransporte documento)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();

                sfd.FileName = documento.Nome;
                sfd.Filter = "Arquivos PDF (*.pdf)|*.pdf";
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\Downloads";

                bool cancelar = false;
                while (sfd.ShowDialog() != DialogResult.OK)
                {
                    DialogResult r = MessageBox.Show("Você realizou a assinatura do documento sem a opção de armazenamento. Caso opte por não salvar o documento, " +
                        "esse será descartado e o valor cobrado não sera reembolsado." + Environment.NewLine + Environment.NewLine + "Você tem certeza que deseja continuar?",
                        "Descartar Documento Assinado", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (r == DialogResult.Yes)
                    {
                        cancelar = true;
                        break;
                    }
                }

                if (!cancelar)
                {
                    // FileMode.Create overwrites an existing file of the same name.
                    System.IO.FileStream fs = new System.IO.FileStream(sfd.FileName, System.IO.FileMode.Create);
                    fs.Write(documento.Buffer, 0, documento.Buffer.Length);
                    fs.Close();
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged to the code that invoked the dialog through monitor.
                throw;
            }
        }

        /// <summary>
        /// Delegate type matching SalvarDocumentoUsuarioLocal, so it can be passed to
        /// monitor.Invoke with the document as argument.
        /// </summary>
        private delegate void delegateSalvarDocumentoUsuarioLocal(DocumentoTransporte documento);

        /// <summary>
        /// Saves detached signature bytes as a .p7s file, using the same confirm-or-retry loop as
        /// SalvarDocumentoUsuarioLocal.
        /// </summary>
        private static void SalvarAssinaturaUsuarioLocal(byte[] assinatura, string nomeDocumento)
        {
            try
            {
                FileInfo fI = new FileInfo(nomeDocumento);
                // Only the file name is kept, and its extension is replaced: "pasta\contrato.docx"
                // becomes "contrato.p7s", and a name without an extension gets ".p7s" appended.
                nomeDocumento = Path.ChangeExtension(fI.Name, ".p7s");

                SaveFileDialog sfd = new SaveFileDialog();

                sfd.FileName = nomeDocumento;
                sfd.Filter = "Assinatura Digital (*.p7s)|*.p7s";
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\Downloads";

                bool cancelar = false;
                while (sfd.ShowDialog() != DialogResult.OK)
                {
                    DialogResult r = MessageBox.Show("Você realizou a assinatura do documento sem a opção de armazenamento. Caso opte por não salvar a assinatura, " +
                        "essa será descartada e o valor cobrado não sera reembolsado." + Environment.NewLine + Environment.NewLine + "Você tem certeza que deseja continuar?",
                        "Descartar Assinatura do Documento", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (r == DialogResult.Yes)
                    {
                        cancelar = true;
                        break;
                    }
                }

                if (!cancelar)
                {
                    // Overwrites any existing file with the chosen name.
                    System.IO.FileStream fs = new System.IO.FileStream(sfd.FileName, System.IO.FileMode.Create);
                    fs.Write(assinatura, 0, assinatura.Length);
                    fs.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Delegate type matching SalvarAssinaturaUsuarioLocal, taking the signature bytes and the
        /// document name.
        /// </summary>
        private delegate void delegateSalvarAssinaturaUsuarioLocal(byte[] assinatura, string nomeDocumento);

        /// <summary>
        /// Converte os parâmetros recebidos no Processamento correspondente
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public static Processamento ExtractInfo(Dictionary<string, string> values)
        {
            // Branch order matters because the key sets overlap. "origemPSe" wins over everything,
            // a request with "arq" is matched before the shorter d/t/i test, and "ObjectId" with
            // "PAdES" is tested before "ObjectId" alone. A missing required key, a value that
            // fails to convert, or a key set matching no branch all throw.
            Processamento proc = null;

            //Decodifica os valores que estão URL encoded
            values = DecodificaParametros(values);

            //Post do serviço da Assinatura Rápida
            if (values.ContainsKey("origemPSe"))
            {
                // This branch checks only "origemPSe". "i", "t", "PAdES" and "serviceUrl" are read
                // without checks, so any missing one throws KeyNotFoundException.
                proc = new ProcessamentoPSe();
                proc.idProcessamento = Convert.ToInt32(values["i"]);
                proc.Thumprint = values["t"];

                // Placement is set only when all seven keys are present; the corners are
                // lower-left (llx, lly) and upper-right (urx, ury). Each "." becomes ",", so
                // "12.5" turns into "12,5", which float.Parse reads as 12.5 under a culture with a
                // comma decimal separator.
                if (values.ContainsKey("llx") && values.ContainsKey("lly") && values.ContainsKey("urx") && values.ContainsKey("ury") && values.ContainsKey("p") &&
                    values.ContainsKey("h") && values.ContainsKey("w"))
                {
                    ((ProcessamentoPSe)proc).rect = new Rectangle(float.Parse(values["llx"].Replace(".", ",")),
                        float.Parse(values["lly"].Replace(".", ",")), float.Parse(values["urx"].Replace(".", ",")),
                        float.Parse(values["ury"].Replace(".", ",")));
                    ((ProcessamentoPSe)proc).Page = Convert.ToInt32(values["p"].Replace(".", ","));
                    ((ProcessamentoPSe)proc).divWidth = float.Parse(values["w"].Replace(".", ","));
                    ((ProcessamentoPSe)proc).divHeight = float.Parse(values["h"].Replace(".", ","));
                }

                ((ProcessamentoPSe)proc).PAdES = Convert.ToBoolean(values["PAdES"]);
                ((ProcessamentoPSe)proc).ServiceUrl = values["serviceUrl"];

                // PAdES must be "true" or "false" in any letter case; any other text, such as "1",
                // makes Convert.ToBoolean throw.
                return proc;
            }
            //Post do serviço de assinatura com documentos submetidos via url
            else if (values.ContainsKey("t") && values.ContainsKey("i") && values.ContainsKey("arq") && values.ContainsKey("d"))
            {
                // "arq" holds a URL-decoded local path. With localPath set, ProcessarDocumento
                // reads the local file instead of downloading, unless the path is blank.
                proc = new ProcessamentoDocumento();
                ((ProcessamentoDocumento)proc).idDocumento = Convert.ToInt32(values["d"]);
                proc.idProcessamento = Convert.ToInt32(values["i"]);
                proc.Thumprint = values["t"];
                ((ProcessamentoDocumento)proc).localPath = values["arq"];

                // "re", the signature reason, is read only when the full placement is present.
                if (values.ContainsKey("llx") && values.ContainsKey("lly") && values.ContainsKey("urx") && values.ContainsKey("ury") && values.ContainsKey("p") &&
                    values.ContainsKey("h") && values.ContainsKey("w"))
                {
                    ((ProcessamentoDocumento)proc).rect = new Rectangle(float.Parse(values["llx"].Replace(".", ",")), 
                        float.Parse(values["lly"].Replace(".", ",")), float.Parse(values["urx"].Replace(".", ",")), 
                        float.Parse(values["ury"].Replace(".", ",")));
                    ((ProcessamentoDocumento)proc).Page = Convert.ToInt32(values["p"].Replace(".", ","));
                    ((ProcessamentoDocumento)proc).divWidth = float.Parse(values["w"].Replace(".", ","));
                    ((ProcessamentoDocumento)proc).divHeight = float.Parse(values["h"].Replace(".", ","));
                    
                    //Razão da assinatura, só é chamado por esse parametro, quando é necessário aprovar/reprovar fluxo de assinatura
                    if (values.ContainsKey("re"))
                    {
                        ((ProcessamentoDocumento)proc).reason = values["re"];
                    }
                }

                if (values.ContainsKey("ht"))
                {
                    ((ProcessamentoDocumento)proc).ambienteHost = values["ht"];
                }

                // "ig" is read only in this branch; bool.Parse throws on anything but "true" or
                // "false" in any letter case.
                if (values.ContainsKey("ig"))
                {
                    ((ProcessamentoDocumento)proc).IndGuarda = bool.Parse(values["ig"]);
                }

                if (values.ContainsKey("oid"))
                {
                    ((ProcessamentoDocumento)proc).oidAtributo = values["oid"];
                }

                return proc;
            }
            //Post do serviço de assinatura Sem Guarda
            else if (values.ContainsKey("d") && values.ContainsKey("t") && values.ContainsKey("i"))
            {
                // Same as the branch above without "arq" and "ig". localPath and IndGuarda stay
                // unset, so ProcessarDocumento downloads by id when the id is above zero and never
                // saves locally. For example, "?t=AB12&i=7&d=30" lands here with idDocumento 30
                // and idProcessamento 7.
                proc = new ProcessamentoDocumento();
                ((ProcessamentoDocumento)proc).idDocumento = Convert.ToInt32(values["d"]);
                proc.idProcessamento = Convert.ToInt32(values["i"]);
                proc.Thumprint = values["t"];               

                if (values.ContainsKey("llx") && values.ContainsKey("lly") && values.ContainsKey("urx") && values.ContainsKey("ury") && values.ContainsKey("p") &&
                    values.ContainsKey("h") && values.ContainsKey("w"))
                {
                    ((ProcessamentoDocumento)proc).rect = new Rectangle(float.Parse(values["llx"].Replace(".", ",")),
                        float.Parse(values["lly"].Replace(".", ",")), float.Parse(values["urx"].Replace(".", ",")),
                        float.Parse(values["ury"].Replace(".", ",")));
                    ((ProcessamentoDocumento)proc).Page = Convert.ToInt32(values["p"].Replace(".", ","));
                    ((ProcessamentoDocumento)proc).divWidth = float.Parse(values["w"].Replace(".", ","));
                    ((ProcessamentoDocumento)proc).divHeight = float.Parse(values["h"].Replace(".", ","));

                    if (values.ContainsKey("re"))
                    {
                        ((ProcessamentoDocumento)proc).reason = values["re"];
                    }
                }

                if (values.ContainsKey("ht"))
                {
                    ((ProcessamentoDocumento)proc).ambienteHost = values["ht"];
                }

                if (values.ContainsKey("oid"))
                {
                    ((ProcessamentoDocumento)proc).oidAtributo = values["oid"];
                }

                return proc;
            }
            //Cobrança dos serviços
            else if (values.ContainsKey("a") && values.ContainsKey("g") && values.ContainsKey("t") && values.ContainsKey("i"))
            {
                // Billing needs a, g, t and i. Since "d" is tested earlier, a billing request that
                // also carried "d" would be taken as a document request.
                proc = new ProcessamentoCobranca();
                ((ProcessamentoCobranca)proc).numeroAssinaturas = System.Convert.ToInt32(values["a"]);
                ((ProcessamentoCobranca)proc).numeroGuardas = System.Convert.ToInt32(values["g"]);
                proc.idProcessamento = Convert.ToInt32(values["i"]);
                proc.Thumprint = values["t"];

                return proc;
            }
            //Assinatura de Hash
            else if (values.ContainsKey("Hash") && values.ContainsKey("AlgoritmoAssinatura") && values.ContainsKey("t") && values.ContainsKey("i"))
            {
                // Hash signing needs Hash, AlgoritmoAssinatura, t and i; "Hash" was URL-decoded
                // before this point.
                proc = new ProcessamentoHash();
                ((ProcessamentoHash)proc).Hash = values["Hash"];
                ((ProcessamentoHash)proc).AlgoritmoAssinatura = values["AlgoritmoAssinatura"];
                proc.idProcessamento = Convert.ToInt32(values["i"]);
                proc.Thumprint = values["t"];
                // A missing "RSA" leaves isRSA false, so ProcessarHash uses the CMS form.
                if (values.ContainsKey("RSA"))
                {
                    ((ProcessamentoHash)proc).isRSA = Convert.ToBoolean(values["RSA"]);
                }
                else
                {
                    ((ProcessamentoHash)proc).isRSA = false;
                }

                return proc;
            }
            //DocumentoDigitalAdm
            else if (values.ContainsKey("ObjectId") && values.ContainsKey("t") && values.ContainsKey("i")
                                                    && values.ContainsKey("PAdES"))
            {
                // Requires "PAdES". Placement follows the same seven-key rule, and "ht" and "oid"
                // are optional, although ProcessarAdm needs "ht" to choose a URL.
                proc = new ProcessamentoAdm();
                ((ProcessamentoAdm)proc).ObjectId = values["ObjectId"];
                proc.idProcessamento = Convert.ToInt32(values["i"]);
                proc.Thumprint = values["t"];
                ((ProcessamentoAdm)proc).PAdES = Convert.ToBoolean(values["PAdES"]);

                if (values.ContainsKey("llx") && values.ContainsKey("lly") && values.ContainsKey("urx") && values.ContainsKey("ury") && values.ContainsKey("p") &&
                    values.ContainsKey("h") && values.ContainsKey("w"))
                {
                    ((ProcessamentoAdm)proc).rect = new Rectangle(float.Parse(values["llx"].Replace(".", ",")),
                        float.Parse(values["lly"].Replace(".", ",")), float.Parse(values["urx"].Replace(".", ",")),
                        float.Parse(values["ury"].Replace(".", ",")));
                    ((ProcessamentoAdm)proc).Page = Convert.ToInt32(values["p"].Replace(".", ","));
                    ((ProcessamentoAdm)proc).divWidth = float.Parse(values["w"].Replace(".", ","));
                    ((ProcessamentoAdm)proc).divHeight = float.Parse(values["h"].Replace(".", ","));
                }

                if (values.ContainsKey("ht"))
                {
                    ((ProcessamentoAdm)proc).ambienteHost = values["ht"];
                }

                if (values.ContainsKey("oid"))
                {
                    ((ProcessamentoAdm)proc).oidAtributo = values["oid"];
                }

                return proc;
            }
            //DocumentoDigitalAdm 
            else if (values.ContainsKey("ObjectId") && values.ContainsKey("t") && values.ContainsKey("i"))
            {
                // Without "PAdES" the ObjectId request becomes ProcessamentoAdmTemp, which reads
                // only ObjectId, i, t and ht.
                proc = new ProcessamentoAdmTemp();
                ((ProcessamentoAdmTemp)proc).ObjectId = values["ObjectId"];
                proc.idProcessamento = Convert.ToInt32(values["i"]);
                proc.Thumprint = values["t"];

                if (values.ContainsKey("ht"))
                {
                    ((ProcessamentoAdmTemp)proc).ambienteHost = values["ht"];
                }

                return proc;
            }

            // Reached when no key set matched; ParseData turns this exception into a null result.
            throw new Exception("Não foram informados todos os parâmetros necessários para realizar a assinatura.");
        }

        /// <summary>
        /// URL-decodes only the "arq" and "Hash" values, in place, and returns the same dictionary;
        /// every other value is used as it appeared in the query string.
        /// </summary>
        private static Dictionary<string, string> DecodificaParametros(Dictionary<string, string> values)
        {
            try
            {
                if (values.ContainsKey("arq"))
                {
                    // Escapes are turned back into characters, so "meu%20arquivo.pdf" becomes "meu
                    // arquivo.pdf".
                    values["arq"] = HttpUtility.UrlDecode(values["arq"]);
                }

                if (values.ContainsKey("Hash"))
                {
                    // Decoded the same way, so a "%3D" sent for "=" is restored before
                    // Convert.FromBase64String reads the hash.
                    values["Hash"] = HttpUtility.UrlDecode(values["Hash"]);
                }

                return values;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
