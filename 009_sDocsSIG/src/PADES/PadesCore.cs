/*
 * Produces PAdES signatures on PDFs in two steps, and can add long-term validation data
 * afterwards. PadesSigner.Sign creates a PadesCore and calls GeneratePades, which writes a
 * temporary PDF with a reserved signature slot and returns the CMS signed attributes. Sign then
 * signs those attributes with the certificate's RSA key and calls AttachSignatureToPades on the
 * same instance, which embeds the PKCS#7, optionally with a timestamp, closes the file and returns
 * its bytes. The two instance calls share the signer chain, document hash, CRL bytes, reserved
 * size, policy and open output stream, so they must run in that order on one object. EnableLTV and
 * EnableLTVCarimbo are static and work on an already signed PDF, adding DSS revocation data and,
 * in EnableLTV, a document timestamp. Each path writes a GUID-named file under an out folder and
 * reads it back through ReadPDF, which deletes it.
 */
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Tls;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.security;
using sDocsSIG.ACTWS;
using sDocsMDL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.Ocsp;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.Cmp;
using Org.BouncyCastle.Asn1.Misc;
using Org.BouncyCastle.Asn1.Tsp;
using Org.BouncyCastle.Ocsp;
using Org.BouncyCastle.X509.Extension;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.X509;
using System.Web;

namespace sDocsSIG.PADES
{
    public class PadesCore
    {
        /// <summary>
        /// Bytes reserved for the encoded signature. GeneratePades computes it once per instance,
        /// and AttachSignatureToPades checks the real signature size against it.
        /// </summary>
        private int estimatedSize = 0;
        /// <summary>
        /// Prefix for document-timestamp field names; EnableLTV appends a slash and a three-digit
        /// counter.
        /// </summary>
        private const string CarimboTempoField = "Timestamp-Documento";

        #region Atributos Privados

        private string appPath { get; set; }
        /// <summary>
        /// Output stream opened by GeneratePades and kept open until AttachSignatureToPades closes
        /// it after writing the signature.
        /// </summary>
        private FileStream signedPdf { get; set; }
        private Org.BouncyCastle.X509.X509Certificate[] chain { get; set; }
        /// <summary>
        /// SHA-256 of the PDF byte ranges outside the reserved Contents; both the signed attributes
        /// and the final PKCS#7 use it.
        /// </summary>
        private byte[] PDFHash { get; set; }
        /// <summary>
        /// Encoded CRLs gathered for the signer. Once non-null they are kept for later calls on the
        /// same instance and are embedded in the signature.
        /// </summary>
        private ICollection<byte[]> crlBytes { get; set; }
        /// <summary>
        /// CRL clients passed to ProcessCrl when the CRLs are collected.
        /// </summary>
        private ICollection<ICrlClient> crlList { get; set; }
        /// <summary>
        /// Appearance created by PadesUtil. PreClose in GeneratePades and Close in
        /// AttachSignatureToPades must both act on this same object.
        /// </summary>
        private PdfSignatureAppearance signatureAppearance { get; set; }
        private string fileName { get; set; }
        /// <summary>
        /// Policy chosen by the caller; AttachSignatureToPades lowers it to AD_RB when no timestamp
        /// is obtained.
        /// </summary>
        private PoliticaAssinatura politicaAssinatura { get; set; }

        #endregion Atributos Privados

        #region Métodos

        /// <summary>
        /// First half of signing: prepares the PDF and returns the DER set of authenticated
        /// attributes. The caller must sign these with the private key before calling
        /// AttachSignatureToPades on this same instance. When rect and page are both given,
        /// divWidth and divHeight must also have values, because their Value is read.
        /// </summary>
        public DerSet GeneratePades(byte[] data, X509Certificate2 cert, PoliticaAssinatura politica, iTextSharp.text.Rectangle rect = null, int? page = default(int?), float? divWidth = default(float?), float? divHeight = default(float?), string reason = null, string str64Image = null, byte[] certificadoAtributo = null, string textoCertificadoAtributo = null)
        {
            try
            {
                X509CertificateParser certParse = new X509CertificateParser();
                // The chain holds only the signer certificate, so CRL lookup and the PKCS#7 get no
                // intermediate certificates from here.
                chain = new Org.BouncyCastle.X509.X509Certificate[] { certParse.ReadCertificate(cert.RawData) };
                politicaAssinatura = politica;
                int i = 0;
                // Tries each chain certificate until one yields CRLs. The loop is skipped when
                // crlBytes is already set from an earlier call.
                while (crlBytes == null && i < chain.Length)
                    crlBytes = MakeSignature.ProcessCrl(chain[i++], crlList);

                // The size estimate is 8192 bytes base, plus each CRL and 10 bytes, plus 4192 for
                // policies that carry a timestamp. For example, AD_RT with one 1000-byte CRL gives
                // 8192 + 1010 + 4192 = 13394.
                if (estimatedSize == 0)
                {
                    estimatedSize = 8192;
                    if (crlBytes != null)
                    {
                        foreach (byte[] element in crlBytes)
                        {
                            estimatedSize += element.Length + 10;
                        }
                    }
                    if (politicaAssinatura == PoliticaAssinatura.AD_RT ||
                        politicaAssinatura == PoliticaAssinatura.AD_RC ||
                        politicaAssinatura == PoliticaAssinatura.AD_RA)
                        estimatedSize += 4192;
                }
                // The attribute certificate is added outside the once-only block above, so its
                // length counts on every call.
                if (certificadoAtributo != null && certificadoAtributo.Length > 0)
                    estimatedSize += certificadoAtributo.Length;

                PdfReader reader = new PdfReader(data);

                // Under ASP.NET the temporary file goes to an out folder in the application root;
                // otherwise it goes to a fixed local folder.
                if (HttpContext.Current != null)
                    appPath = HttpContext.Current.Request.PhysicalApplicationPath + "out\\";
                else
                    appPath = @"C:\Garnetix\out\";

                if (!Directory.Exists(appPath))
                    Directory.CreateDirectory(appPath);

                // A GUID without hyphens gives a unique 32-character name, so concurrent signings
                // do not share a file.
                fileName = Guid.NewGuid().ToString().Replace("-", "");

                signedPdf = new FileStream(appPath + fileName + ".pdf", FileMode.Create);

                // A visible stamp needs both rect and page; otherwise an appearance without a
                // visual stamp is created.
                if (rect != null && page != null)
                    signatureAppearance = PadesUtil.CustomImageStampPDF(reader, signedPdf, chain[0], rect, page.Value, divWidth.Value, divHeight.Value, reason, str64Image, textoCertificadoAtributo);
                else
                    signatureAppearance = PadesUtil.NoStampPDF(reader, signedPdf, chain[0]);


                Dictionary<PdfName, int> exc = new Dictionary<PdfName, int>();

                // Contents is written as hex between angle brackets, so each reserved byte takes
                // two characters, plus two for the brackets. For example, 8192 bytes reserve 16386
                // characters.
                exc[PdfName.CONTENTS] = (estimatedSize * 2) + 2;

                // PreClose fixes the byte ranges and leaves the Contents placeholder; after this,
                // the bytes to be signed no longer change.
                signatureAppearance.PreClose(exc);

                Stream s = signatureAppearance.GetRangeStream();
                // Hashes only the ranges returned by the range stream, that is, everything except
                // the placeholder.
                PDFHash = DigestAlgorithms.Digest(s, "SHA256");

                Org.BouncyCastle.X509.X509Certificate BCCert = Org.BouncyCastle.Security.DotNetUtilities.FromX509Certificate(cert);

                // Politica supplies the policy hash and OID for the signed attributes.
                // AttachSignatureToPades looks up the same policy again, so both match.
                Politica p = Politica.GetInstance(PadraoAssinatura.PAdES, politicaAssinatura);

                // When an attribute certificate is given, it is included in these attributes; the
                // same bytes must be passed to AttachSignatureToPades.
                DerSet att =
                PdfPKCS7.GetAuthenticatedAttributes(
                PDFHash,
                BCCert,
                p.HexHashPolitica,
                p.Oid,
                certificadoAtributo);


                return att;
            }
            catch (Exception ex)
            {
                // Only the inner message is kept in the rethrown exception.
                throw new Exception("Ocorreu um erro ao gerar o Stamp: " + ex.Message);
            }

        }

        /// <summary>
        /// Insere a assinatura digital no PAdES
        /// </summary>
        /// <returns>O PDF assinado</returns>
        public byte[] AttachSignatureToPades(byte[] extSignature, byte[] certAtributo)
        {
            try
            {
                if (extSignature == null || extSignature.Length == 0)
                    throw new Exception("A assinatura digital calculada deve ser informada.");

                // Built from the chain and digest algorithm only; no private key is needed,
                // because the signature value comes from outside.
                PdfPKCS7 signature = new PdfPKCS7(null, chain, "SHA256", false);

                // Takes the RSA value the caller computed over the attributes that GeneratePades
                // returned.
                signature.SetExternalDigest(extSignature, null, "RSA");

                // The policy the attributes were signed with: its OID and hash must match what is
                // actually embedded, also when the timestamp below is not obtained.
                Politica p = Politica.GetInstance(PadraoAssinatura.PAdES, politicaAssinatura);

                Org.BouncyCastle.Tsp.TimeStampResponse t = null;

                // Only the timestamped policies call the time-stamp service; the others go
                // straight to encoding.
                if (politicaAssinatura == PoliticaAssinatura.AD_RT ||
                    politicaAssinatura == PoliticaAssinatura.AD_RC ||
                    politicaAssinatura == PoliticaAssinatura.AD_RA)
                {
                    try
                    {
                        var digSha = new SHA256CryptoServiceProvider();
                        // The timestamp covers the SHA-256 of the signature value, not of the
                        // document.
                        byte[] shaH = digSha.ComputeHash(extSignature);

                        CarimboDoTempo carimbo = new CarimboDoTempo();
                        // The service answers with JSON that carries a base64 RFC 3161 response.
                        string retorno = carimbo.Create(Convert.ToBase64String(shaH));


                        TimeStampSoapResult retObj = Newtonsoft.Json.JsonConvert.DeserializeObject<TimeStampSoapResult>(retorno);

                        t = new Org.BouncyCastle.Tsp.TimeStampResponse(Convert.FromBase64String(retObj.TimeStampResponseBase64));

                        PkiFailureInfo failureInfo = t.GetFailInfo();
                        // A non-zero failure code sets t to null. Reading TimeStampToken from it
                        // then throws, and the catch below applies the AD_RB fallback.
                        int v = (failureInfo == null) ? 0 : failureInfo.IntValue;

                        if (v != 0)
                            t = null;

                        TimeStampToken tempo = t.TimeStampToken;

                        if (tempo == null)
                        {
                            t = null;
                            // When no token comes back, the policy falls back to AD_RB, so the
                            // signature is still produced without a timestamp rather than failing.
                            politicaAssinatura = PoliticaAssinatura.AD_RB;
                        }
                    }
                    catch
                    {
                        // Any error while obtaining the timestamp is swallowed, and the signature
                        // is produced without a timestamp.
                        t = null;
                        politicaAssinatura = PoliticaAssinatura.AD_RB;
                    }
                }

                //Insere os Bytes da Assinatura no Conteúdo PDF reservado
                byte[] pk = signature.GetEncodedPKCS7TimeStamp(PDFHash, DateTime.Now, t,
                  null, crlBytes, CryptoStandard.CADES, p.HexHashPolitica, p.Oid, certAtributo);


                // Stops on an empty encoding before anything is copied into the reserved slot.
                if (pk == null || pk.Length == 0)
                    throw new Exception("Não foi possível codificar a assinatura digital.");

                // The PKCS#7 must fit the space GeneratePades reserved, because the byte ranges
                // are already fixed and cannot grow.
                if (estimatedSize < pk.Length)
                    throw new IOException("Não existe espaço suficiente no arquivo PDF para incluir a assinatura.");

                // Zero padding to exactly estimatedSize keeps the hex string the same length as
                // the placeholder, so the byte ranges stay valid.
                byte[] paddedSig = new byte[estimatedSize];
                Array.Copy(pk, 0, paddedSig, 0, pk.Length);


                PdfDictionary dic2 = new PdfDictionary();

                // Hex writing matches the placeholder format that PreClose reserved.
                dic2.Put(PdfName.CONTENTS, new PdfString(paddedSig).SetHexWriting(true));

                //Close the byte Range, lock Document for modifications and save
                signatureAppearance.Close(dic2);

                //Salvando o PDF Assinado
                try
                {
                    // The stream must be closed before ReadPDF opens the same file.
                    signedPdf.Close();
                    signedPdf.Dispose();
                }
                catch (Exception erroClose)
                {
                    throw new Exception("Não foi possivel fechar o documento assinado." + erroClose.Message);
                }

                // Reads the signed PDF into memory and deletes the temporary file.
                byte[] retSignedPdf = ReadPDF(appPath + fileName + ".pdf");

                return retSignedPdf;
            }
            catch (Exception anyError)
            {
                throw new Exception("Ocorreu um erro ao inserir a assinatura no PDF: " + anyError.Message);
            }

        }

        /// <summary>
        /// Loads the whole file with a single Read call, then deletes it. A missing file raises the
        /// support message instead of a lower-level IO error.
        /// </summary>
        private static byte[] ReadPDF(string filename)
        {
            var signedBufferTmpLocalPath = new FileInfo(filename);
            //Not Throw Other Exception
            if (!signedBufferTmpLocalPath.Exists)
                throw new Exception("Não foi possível localizar o PDF assinado. Refaça o processo e caso o problema persista, entre em contato com o nosso suporte técnico.");

            //Get Bytes of PDF
            byte[] retSignedPdf = null;

            using (FileStream fsSource = signedBufferTmpLocalPath.Open(FileMode.Open))
            {
                retSignedPdf = new byte[fsSource.Length];
                fsSource.Read(retSignedPdf, 0, (int)fsSource.Length);
            }

            //Delete Temp File
            signedBufferTmpLocalPath.Delete();

            return retSignedPdf;
        }

        #region EnableLTV

        /// <summary>
        /// Adds validation data for every existing signature, then seals the document with an RFC
        /// 3161 document timestamp in a new invisible field.
        /// </summary>
        public static byte[] EnableLTV(byte[] pdf)
        {
            string appPath = string.Empty;
            string fileName = string.Empty;
            try
            {
                if (HttpContext.Current != null)
                    appPath = HttpContext.Current.Request.PhysicalApplicationPath + "out\\";
                else
                    appPath = @"C:\Garnetix\out\";

                if (!Directory.Exists(appPath))
                    Directory.CreateDirectory(appPath);

                fileName = Guid.NewGuid().ToString().Replace("-", "");

                // Space for the timestamp token alone; a larger token stops the method with an
                // IOException. It is reserved as 8386 hex characters.
                int estimatedSize = 4192;

                //PDF Orginal
                PdfReader reader = new PdfReader(pdf);

                //PDF com LTV (Aqui ele salva os arquivos e insere as linhas necessárias do DSS)
                FileStream signedPdf = new FileStream(appPath + fileName + ".pdf", FileMode.Create);

                //Stamper PDF
                PdfStamper stamper = PdfStamper.CreateSignature(reader, signedPdf, '\0', null, true);

                //LTV Verification
                LtvVerification ltv = stamper.LtvVerification;

                //Pega uma instância dos campos assinados
                AcroFields fields = stamper.AcroFields;

                //Lista de campos assinados
                List<string> signatureNames = fields.GetSignatureNames();

                //Infomações pegas das assinaturas internas
                foreach (string sig in signatureNames)
                {
                    //Verifica a assinatura, para não corromper a assinatura
                    PdfPKCS7 pk = fields.VerifySignature(sig);

                    //Atribui os endpoints acessados por cada assinatura interna
                    ICrlClient crl = new CrlClientOnline(pk.Certificates);

                    //Atribui os endpoints acessados por cada assinatura interna
                    IOcspClient ocsp = new OcspClientBouncyCastle();

                    //Inclui as informações LTV necessária no PDF
                    ltv.AddVerification(sig, ocsp, crl,
                      LtvVerification.CertificateOption.WHOLE_CHAIN,
                      LtvVerification.Level.OCSP_OPTIONAL_CRL,
                      LtvVerification.CertificateInclusion.NO);
                }

                //Agora, a partir daqui, incluiremos o campo de Carimbo de Tempo, com os Valores do DSS

                int i = 1;
                // Existing signature names are read from the input PDF so that the new field gets
                // a name not already in use.
                List<string> signatureNamesCarimbo = reader.AcroFields.GetSignatureNames();
                String n;
                // Counts up from 001 until the name is free. For example, if
                // Timestamp-Documento/001 exists and /002 does not, the new field is /002.
                do
                {
                    n = CarimboTempoField + "/" + i.ToString().PadLeft(3, '0');
                    i++;
                } while (signatureNamesCarimbo.Contains(n));


                PdfSignatureAppearance appearance = stamper.SignatureAppearance;

                // Declares the ESIC extension level used for document timestamps and DSS.
                appearance.AddDeveloperExtension(PdfDeveloperExtension.ESIC_1_7_EXTENSIONLEVEL5);

                // A zero-size rectangle on page 1 makes the field invisible; the name chosen above
                // identifies it.
                appearance.SetVisibleSignature(new iTextSharp.text.Rectangle(0, 0, 0, 0), 1, n);

                // RFC 3161 subfilter with type DocTimeStamp, so Contents holds a bare timestamp
                // token instead of a PKCS#7 signature.
                PdfSignature dic = new PdfSignature(PdfName.ADOBE_PPKLITE, PdfName.ETSI_RFC3161);

                dic.Put(PdfName.TYPE, PdfName.DOCTIMESTAMP);

                appearance.CryptoDictionary = dic;

                Dictionary<PdfName, int> exc = new Dictionary<PdfName, int>();

                // Same hex sizing as in GeneratePades: 4192 bytes become 8386 characters.
                exc[PdfName.CONTENTS] = (estimatedSize * 2) + 2;

                appearance.PreClose(exc);

                Stream s = appearance.GetRangeStream();
                Org.BouncyCastle.Crypto.IDigest messageDigest = DigestAlgorithms.GetMessageDigest("SHA256");
                byte[] buf = new byte[4096];
                int n1;

                // Feeds the signed ranges into SHA-256 in 4 KB blocks.
                while ((n1 = s.Read(buf, 0, buf.Length)) > 0)
                {
                    messageDigest.BlockUpdate(buf, 0, n1);
                }

                byte[] digest = new byte[messageDigest.GetDigestSize()];
                messageDigest.DoFinal(digest, 0);


                sDocsSIG.ACTWS.ACT act = new sDocsSIG.ACTWS.ACT();
                // The ACT service receives the base64 digest and returns a base64 time-stamp
                // response.
                string timeStamp = act.Carimbar(Convert.ToBase64String(digest));

                Org.BouncyCastle.Tsp.TimeStampResponse t = new Org.BouncyCastle.Tsp.TimeStampResponse(Convert.FromBase64String(timeStamp));

                PkiFailureInfo failureInfo = t.GetFailInfo();
                int v = (failureInfo == null) ? 0 : failureInfo.IntValue;

                // Unlike in AttachSignatureToPades, a failure here aborts the whole operation and
                // reports the failure code.
                if (v != 0)
                    throw new Exception("Ocorreu uma falha ao gerar o Carimbo de Tempo. Código do Erro: " + v.ToString());

                TimeStampToken tempo = t.TimeStampToken;

                if (tempo == null)
                    throw new Exception("Não foi possível obter o Carimbo de Tempo junto à ACT-Garnetix.");

                byte[] tokenBytes = tempo.GetEncoded();

                if (estimatedSize < tokenBytes.Length)
                    throw new IOException("Not enough space");

                byte[] paddedSigTimestamp = new byte[estimatedSize];
                // Zero padding keeps Contents the same length as the reserved placeholder.
                Array.Copy(tokenBytes, 0, paddedSigTimestamp, 0, tokenBytes.Length);

                PdfDictionary dic2 = new PdfDictionary();

                dic2.Put(PdfName.CONTENTS, new PdfString(paddedSigTimestamp).SetHexWriting(true));

                // Writes the token into the placeholder and completes the incremental update.
                appearance.Close(dic2);

                try
                {
                    signedPdf.Close();
                    signedPdf.Dispose();
                }
                catch (Exception erroClose)
                {
                    throw new Exception("Não foi possivel fechar o documento assinado." + erroClose.Message);
                }

                // Returns the stamped PDF and removes the temporary file.
                var ret = ReadPDF(appPath + fileName + ".pdf");
                return ret;
            }
            catch (Exception)
            {
                // Exceptions pass through unchanged here, unlike in the instance methods.
                throw;
            }
        }

        /// <summary>
        /// Método adaptado parcialmente da Lib iTestSharp, disponível em: http://itextpdf.com/sandbox/sign/LtvStampedVerification
        /// </summary>
        /// <param name="pdf">PDF Assinado</param>
        /// <returns></returns>
        public static byte[] EnableLTVCarimbo(byte[] pdf)
        {
            // Adds validation data only for the last signature, and only when it is a timestamp
            // whose signing certificate chain builds on this machine. Otherwise the PDF goes
            // through the stamper with no DSS added.
            string appPath = string.Empty;
            string fileName = string.Empty;
            try
            {
                if (HttpContext.Current != null)
                    appPath = HttpContext.Current.Request.PhysicalApplicationPath + "out\\";
                else
                    appPath = @"C:\Garnetix\out\";

                if (!Directory.Exists(appPath))
                    Directory.CreateDirectory(appPath);

                fileName = Guid.NewGuid().ToString().Replace("-", "");

                //PDF Orginal
                PdfReader reader = new PdfReader(pdf);

                //PDF com LTV (Aqui ele salva os arquivos e insere as linhas necessárias do DSS)
                FileStream signedPdf = new FileStream(appPath + fileName + ".pdf", FileMode.Create);

                //Stamper PDF
                PdfStamper stamper = new PdfStamper(reader, signedPdf, '\0', true);

                //LTV Verification
                LtvVerification ltv = stamper.LtvVerification;

                //Pega uma instância dos campos assinados
                AcroFields fields = stamper.AcroFields;

                List<String> signatureNames = fields.GetSignatureNames();
                
                // Last throws when the PDF has no signatures, and the exception reaches the
                // caller.
                string lastSigName = signatureNames.Last();

                //Pega o último campo assinado utilizado no LTV
                PdfPKCS7 pk = fields.VerifySignature(lastSigName);

                // IsTsp is true for a document timestamp, such as the field EnableLTV creates.
                if (pk.IsTsp)
                {

                    //Realiza a Validação do Certificado utilizado na Assinatura do Carimbo de Tempo
                    X509Chain ch = new X509Chain();
                    // The Windows chain engine builds the chain from the TSA signing certificate;
                    // its elements feed the online CRL client.
                    bool isChainOk = ch.Build(new X509Certificate2(pk.SigningCertificate.GetEncoded()));



                    if (isChainOk)
                    {
                        //Obtêm a lista de Certificados utilizados no carimbo de tempo
                        //Faça a leitura da cadeia de certificados utilizada no carimbo de tempo
                        if (ch.ChainElements != null && ch.ChainElements.Count > 0)
                        {
                            //Sendo eles, devemos trabalhar agora com as LCS's online
                            List<X509ChainElement> cadeiaEmissorOrigemLista = new List<X509ChainElement>(ch.ChainElements.Cast<X509ChainElement>());

                            //Aqui ficarão os certificados da cadeia
                            Org.BouncyCastle.X509.X509Certificate[] certificates = new Org.BouncyCastle.X509.X509Certificate[cadeiaEmissorOrigemLista.Count];

                            // Each element keeps its chain position in the BouncyCastle array,
                            // with the leaf first.
                            foreach (X509ChainElement xce in cadeiaEmissorOrigemLista)
                            {
                                X509CertificateParser certParse = new X509CertificateParser();
                                certificates[cadeiaEmissorOrigemLista.IndexOf(xce)] = certParse.ReadCertificate(xce.Certificate.RawData);
                            }

                            //Agora sim, configure a CRL para utilizar os certificados e fazer o download online
                            ICrlClient crl = new CrlClientOnline(certificates);

                            //Atribui o endpoint para verificação OCSP
                            IOcspClient ocsp = new OcspClientBouncyCastle();

                            //Agora busca as informações LTV para inserir no PDF
                            ltv.AddVerification(lastSigName, ocsp, crl, LtvVerification.CertificateOption.SIGNING_CERTIFICATE, LtvVerification.Level.OCSP_OPTIONAL_CRL, LtvVerification.CertificateInclusion.NO);

                        }
                    }
                }

                //Salvando o PDF Assinado
                try
                {
                    // The stamper must close before the stream so that the incremental update is
                    // written out.
                    stamper.Close();
                    signedPdf.Close();
                    signedPdf.Dispose();
                }
                catch (Exception erroClose)
                {
                    throw new Exception("Não foi possivel fechar o documento assinado." + erroClose.Message);
                }

                // Returns the updated PDF and removes the temporary file.
                var ret = ReadPDF(appPath + fileName + ".pdf");
                return ret;
            }
            catch (Exception)
            {
                throw;
            }

        }

        #endregion EnableLTV

        #region OCSPRequest

        /// <summary>
        /// Builds an OCSP request for one certificate, identified by SHA-1 hashes of its issuer and
        /// by its serial number, with a nonce extension.
        /// </summary>
        private static OcspReq generateOCSPRequest(System.Security.Cryptography.X509Certificates.X509Certificate issuerCert, BigInteger serialNumber)
        {
            X509CertificateParser certParse = new X509CertificateParser();
            CertificateID id = new CertificateID(CertificateID.HashSha1, certParse.ReadCertificate(issuerCert.GetRawCertData()), serialNumber);
            OcspReqGenerator gen = new OcspReqGenerator();

            gen.AddRequest(id);
            ArrayList oids = new ArrayList();
            ArrayList values = new ArrayList();
            oids.Add(OcspObjectIdentifiers.PkixOcspNonce);
            // The nonce comes from a random document ID. It is wrapped once as the nonce value and
            // again as the non-critical extension value.
            values.Add(new Org.BouncyCastle.Asn1.X509.X509Extension(false, new DerOctetString(new DerOctetString(PdfEncryption.CreateDocumentId()).GetEncoded())));
            gen.SetRequestExtensions(new X509Extensions(oids, values));

            return gen.Generate();
        }

        #endregion OCSPRequest

        #region getSignedAttributes

        /// <summary>
        /// Builds the content-type, message-digest and signing-certificate-v2 attributes by hand
        /// for the given hash and certificate.
        /// </summary>
        private DerSet getSignedAttributes
        (
        byte[] hash,
        X509Certificate2 cert,
        PoliticaAssinatura politica
        )
        {
            try
            {
                Org.BouncyCastle.X509.X509Certificate BCCert = Org.BouncyCastle.Security.DotNetUtilities.FromX509Certificate(cert);
                Asn1EncodableVector att =
                   new Asn1EncodableVector();

                Asn1EncodableVector v = new Asn1EncodableVector();
                v.Add(new Asn1Encodable[] { PkcsObjectIdentifiers.Pkcs9AtContentType });
                v.Add(new Asn1Encodable[] { new DerSet(PkcsObjectIdentifiers.Data) });
                // Each attribute is a sequence of its OID and a set of its values.
                att.Add(new Asn1Encodable[] { new DerSequence(v) });
                v = new Asn1EncodableVector();
                v.Add(new Asn1Encodable[] { PkcsObjectIdentifiers.Pkcs9AtMessageDigest });
                v.Add(new Asn1Encodable[] { new DerSet(new DerOctetString(hash)) });
                att.Add(new Asn1Encodable[] { new DerSequence(v) });
                v = new Asn1EncodableVector();
                v.Add(new Asn1Encodable[] { PkcsObjectIdentifiers.IdAASigningCertificateV2 });

                Asn1EncodableVector aaV2 = new Asn1EncodableVector();
                aaV2.Add(new Asn1Encodable[]{
                    new AlgorithmIdentifier(NistObjectIdentifiers.IdSha256)
                });
                aaV2.Add(new Asn1Encodable[] { new DerOctetString(DigestAlgorithms.Digest("SHA256", BCCert.GetEncoded())) });

                // The nesting, from inside out, is: ESSCertIDv2 with hash algorithm and
                // certificate hash, then the sequence of cert IDs, then the SigningCertificateV2
                // sequence, then the attribute value set.
                v.Add(new Asn1Encodable[]{
                    new DerSet(
                        new DerSequence(
                            new DerSequence(
                                new DerSequence(aaV2)))) });

                att.Add(new Asn1Encodable[] { new DerSequence(v) });
                return new DerSet(att);
            }
            catch (Exception ex)
            {
                throw new Exception("Não foi possível gerar os atributos assinados. " + ex.Message, ex);
            }
        }

        #endregion getSignedAttributes

        #endregion Métodos
    }

    /// <summary>
    /// Signs with a certificate whose private key is available in this process.
    /// </summary>
    public static class PadesSigner
    {
        public static byte[] Sign(PadesSignParameters parameters)
        {

            try
            {
                var padesCore = new PadesCore();
                DerSet att = padesCore.GeneratePades(parameters.Data,
                                         parameters.Certificado,
                                         parameters.Politica,
                                         parameters.Rectangle,
                                         parameters.Page,
                                         parameters.divWidth,
                                         parameters.divHeight,
                                         parameters.Reason,
                                         parameters.Base64Image,
                                         parameters.CertificadoAtributo,
                                         parameters.TextCertAttr);

                // The key is copied into an RSACryptoServiceProvider when its parameters can be
                // exported. A non-exportable key throws inside the try, and the original key
                // object is used.
                RSA rsa = parameters.Certificado.GetRSAPrivateKey();
                try
                {
                    RSACryptoServiceProvider newRsa = new RSACryptoServiceProvider();
                    newRsa.ImportParameters(rsa.ExportParameters(true));
                    rsa = newRsa;
                }
                catch
                {
                    //Utiliza o RSA padrão;
                }

                // Signs the DER encoding of the attribute set with SHA-256 and PKCS#1 v1.5
                // padding, matching the RSA external digest that AttachSignatureToPades declares.
                byte[] extSignature = rsa.SignData(att.GetEncoded(), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);

                // Same instance and same attribute certificate as in GeneratePades, so the
                // reserved space and the embedded attributes match.
                byte[] ret = padesCore.AttachSignatureToPades(extSignature, parameters.CertificadoAtributo);

                return ret;
            }
            catch (Exception ex)
            {
                throw new Exception("Ocorreu um erro ao gerar a assinatura. " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Localiza um certificado no repositório do windows
        /// </summary>
        /// <param name="szThumbprint">Thumbprint do certificado</param>
        /// <returns>Certificado localizado</returns>
        public static X509Certificate2 FindCertificateByThumbprint(string szThumbprint)
        {
            X509Store store = null;
            X509Certificate2 cert = null;
            try
            {
                // Only the current user's personal store is searched, opened read-only.
                store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadOnly);

                if (store.Certificates == null || store.Certificates.Count < 1)
                    throw new Exception("O respositório de certificados do windows está vazio.");

                foreach (X509Certificate2 c in store.Certificates)
                {
                    // Spaces are removed and case is ignored on both sides, so "ab cd" matches
                    // "ABCD"; the first match wins.
                    if (c.Thumbprint.Replace(" ", "").Trim().ToUpper().CompareTo(szThumbprint.Replace(" ", "").Trim().ToUpper()) == 0)
                    {
                        cert = c;
                        break;
                    }
                }
                if (cert == null)
                    throw new Exception("O certificado procurado não existe no repositório do Windows.");

                return cert;
            }
            catch (Exception ex)
            {
                // Wraps every failure, including an empty store or no match, with the method name
                // as prefix.
                throw new Exception("FindCertificateByThumbprint(): " + ex.Message, ex);
            }
        }
    }
}
