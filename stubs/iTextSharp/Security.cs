// Stand-in for iTextSharp 5 (not served): iTextSharp.text.pdf.security, only the members the
// project calls, with BouncyCastle (served) for the CMS, OCSP and CRL work.
// PdfPKCS7.GetAuthenticatedAttributes (static) and GetEncodedPKCS7TimeStamp (with the policy
// and attribute certificate) have no stock counterpart: they are written from their callers in
// sDocsSIG.PADES.PadesCore and build the same signed attributes from the same arguments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Asn1.Esf;
using Org.BouncyCastle.Asn1.Ess;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.Ocsp;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Ocsp;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.Utilities.Encoders;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Store;
using Attribute = Org.BouncyCastle.Asn1.Cms.Attribute;
using ContentInfo = Org.BouncyCastle.Asn1.Cms.ContentInfo;
using SignedData = Org.BouncyCastle.Asn1.Cms.SignedData;
using SignerInfo = Org.BouncyCastle.Asn1.Cms.SignerInfo;
using IssuerAndSerialNumber = Org.BouncyCastle.Asn1.Cms.IssuerAndSerialNumber;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;

namespace iTextSharp.text.pdf.security
{
    public enum CryptoStandard
    {
        CMS,
        CADES
    }

    public static class DigestAlgorithms
    {
        public static IDigest GetMessageDigest(string hashAlgorithm)
        {
            return DigestUtilities.GetDigest(hashAlgorithm.ToUpperInvariant() == "SHA256" ? "SHA-256" : hashAlgorithm);
        }

        public static byte[] Digest(Stream data, string hashAlgorithm)
        {
            IDigest digest = GetMessageDigest(hashAlgorithm);
            byte[] buf = new byte[8192];
            int n;
            while ((n = data.Read(buf, 0, buf.Length)) > 0)
                digest.BlockUpdate(buf, 0, n);
            return DigestUtilities.DoFinal(digest);
        }

        public static byte[] Digest(string hashAlgorithm, byte[] b)
        {
            return Digest(new MemoryStream(b), hashAlgorithm);
        }
    }

    public class PdfPKCS7
    {
        private readonly List<X509Certificate> cadeia;
        private byte[] assinaturaExterna;

        /// <summary>For signing: the chain whose first certificate signs; the key stays outside.</summary>
        public PdfPKCS7(ICipherParameters privKey, ICollection<X509Certificate> certChain, string hashAlgorithm, bool hasRSAdata)
        {
            // The private key, hashAlgorithm and hasRSAdata are ignored. The digest is always
            // SHA-256, and the signature value must come through SetExternalDigest, whereas
            // iTextSharp signs with a key given here.
            cadeia = certChain.ToList();
        }

        /// <summary>For reading: the /Contents of a signature field (a CMS, or a time-stamp token).</summary>
        internal PdfPKCS7(byte[] contents, bool tsp)
        {
            CmsSignedData cms = new CmsSignedData(contents);
            cadeia = cms.GetCertificates("Collection").GetMatches(null).Cast<X509Certificate>().ToList();
            SignerInformation signer = cms.GetSignerInfos().GetSigners().Cast<SignerInformation>().First();
            SigningCertificate = cadeia.FirstOrDefault(c => signer.SignerID.Match(c));
            IsTsp = tsp;
            if (tsp)
                TimeStampToken = new TimeStampToken(cms);
            else if (signer.UnsignedAttributes != null && signer.UnsignedAttributes[PkcsObjectIdentifiers.IdAASignatureTimeStampToken] != null)
                TimeStampToken = new TimeStampToken(new CmsSignedData(signer.UnsignedAttributes[PkcsObjectIdentifiers.IdAASignatureTimeStampToken].AttrValues[0].GetEncoded()));
        }

        public ICollection<X509Certificate> Certificates
        {
            get { return cadeia; }
        }

        public X509Certificate SigningCertificate { get; private set; }
        public TimeStampToken TimeStampToken { get; private set; }
        public bool IsTsp { get; private set; }

        /// <summary>The signing certificate, then each issuer found among the certificates.</summary>
        internal X509Certificate[] SignCertificateChain
        {
            get
            {
                List<X509Certificate> ordem = new List<X509Certificate>();
                for (X509Certificate c = SigningCertificate; c != null && !ordem.Contains(c); c = c.IssuerDN.Equivalent(c.SubjectDN) ? null : cadeia.FirstOrDefault(i => i.SubjectDN.Equivalent(c.IssuerDN)))
                    ordem.Add(c);
                return ordem.ToArray();
            }
        }

        public void SetExternalDigest(byte[] digest, byte[] RSAdata, string digestEncryptionAlgorithm)
        {
            // RSAdata and digestEncryptionAlgorithm are ignored, and GetEncodedPKCS7TimeStamp
            // always labels the signature as rsaEncryption, where iTextSharp records the algorithm
            // passed in.
            assinaturaExterna = digest;
        }

        /// <summary>
        /// The signed attributes of a PAdES signature: content type, message digest (the hash of
        /// the byte range), signing-certificate-v2, the signature policy (oid and SHA-256 hash) and,
        /// when given, the signer attribute holding the attribute certificate. No signing time.
        /// </summary>
        public static DerSet GetAuthenticatedAttributes(byte[] hash, X509Certificate cert, string hexHashPolitica, string oidPolitica, byte[] certificadoAtributo)
        {
            Asn1EncodableVector v = new Asn1EncodableVector();
            v.Add(new Attribute(CmsAttributes.ContentType, new DerSet(CmsObjectIdentifiers.Data)));
            v.Add(new Attribute(CmsAttributes.MessageDigest, new DerSet(new DerOctetString(hash))));
            IssuerSerial emissor = new IssuerSerial(new GeneralNames(new GeneralName(cert.IssuerDN)), new DerInteger(cert.SerialNumber));
            EssCertIDv2 id = new EssCertIDv2(new AlgorithmIdentifier(NistObjectIdentifiers.IdSha256), DigestUtilities.CalculateDigest("SHA-256", cert.GetEncoded()), emissor);
            v.Add(new Attribute(PkcsObjectIdentifiers.IdAASigningCertificateV2, new DerSet(new SigningCertificateV2(new[] { id }))));
            if (!string.IsNullOrEmpty(oidPolitica))
            {
                SignaturePolicyId politica = new SignaturePolicyId(new DerObjectIdentifier(oidPolitica),
                    new OtherHashAlgAndValue(new AlgorithmIdentifier(NistObjectIdentifiers.IdSha256), new DerOctetString(Hex.Decode(hexHashPolitica))));
                v.Add(new Attribute(PkcsObjectIdentifiers.IdAAEtsSigPolicyID, new DerSet(new SignaturePolicyIdentifier(politica))));
            }
            if (certificadoAtributo != null && certificadoAtributo.Length > 0)
                v.Add(new Attribute(PkcsObjectIdentifiers.IdAAEtsSignerAttr, new DerSet(new SignerAttribute(AttributeCertificate.GetInstance(Asn1Object.FromByteArray(certificadoAtributo))))));
            return new DerSet(v);
        }

        /// <summary>
        /// The CMS of the signature: the signed attributes GetAuthenticatedAttributes builds from the
        /// same arguments, the external RSA signature over them, the chain and the CRLs, and the
        /// token of the time-stamp response (when given) as the signature-time-stamp attribute.
        /// </summary>
        public byte[] GetEncodedPKCS7TimeStamp(byte[] secondDigest, DateTime signingTime, TimeStampResponse timeStamp, byte[] ocsp, ICollection<byte[]> crlBytes,
            CryptoStandard sigtype, string hexHashPolitica, string oidPolitica, byte[] certificadoAtributo)
        {
            X509Certificate cert = cadeia[0];
            AlgorithmIdentifier sha256 = new AlgorithmIdentifier(NistObjectIdentifiers.IdSha256, DerNull.Instance);
            Asn1Set naoAssinados = null;
            if (timeStamp != null && timeStamp.TimeStampToken != null)
                naoAssinados = new DerSet(new Attribute(PkcsObjectIdentifiers.IdAASignatureTimeStampToken, new DerSet(Asn1Object.FromByteArray(timeStamp.TimeStampToken.GetEncoded()))));
            SignerInfo signer = new SignerInfo(new SignerIdentifier(new IssuerAndSerialNumber(cert.IssuerDN, cert.SerialNumber)), sha256,
                GetAuthenticatedAttributes(secondDigest, cert, hexHashPolitica, oidPolitica, certificadoAtributo),
                new AlgorithmIdentifier(PkcsObjectIdentifiers.RsaEncryption, DerNull.Instance), new DerOctetString(assinaturaExterna), naoAssinados);
            Asn1EncodableVector certs = new Asn1EncodableVector();
            foreach (X509Certificate c in cadeia)
                certs.Add(X509CertificateStructure.GetInstance(Asn1Object.FromByteArray(c.GetEncoded())));
            Asn1EncodableVector crls = new Asn1EncodableVector();
            if (crlBytes != null)
                foreach (byte[] crl in crlBytes)
                    crls.Add(Asn1Object.FromByteArray(crl));
            SignedData sd = new SignedData(new DerSet(sha256), new ContentInfo(CmsObjectIdentifiers.Data, null), new DerSet(certs),
                crls.Count > 0 ? new DerSet(crls) : null, new DerSet(signer));
            return new ContentInfo(CmsObjectIdentifiers.SignedData, sd).GetEncoded(Asn1Encodable.Der);
        }
    }

    public static class MakeSignature
    {
        /// <summary>The CRLs the clients give for the certificate; null when there are none.</summary>
        public static ICollection<byte[]> ProcessCrl(X509Certificate cert, ICollection<ICrlClient> crlList)
        {
            if (crlList == null)
                return null;
            List<byte[]> crls = new List<byte[]>();
            foreach (ICrlClient c in crlList)
            {
                ICollection<byte[]> b = c.GetEncoded(cert, null);
                if (b != null)
                    crls.AddRange(b);
            }
            return crls.Count == 0 ? null : crls;
        }
    }

    public interface ICrlClient
    {
        ICollection<byte[]> GetEncoded(X509Certificate checkCert, string url);
    }

    public interface IOcspClient
    {
        byte[] GetEncoded(X509Certificate checkCert, X509Certificate rootCert, string url);
    }

    /// <summary>Downloads the CRLs named by the CRL distribution points of a chain.</summary>
    public class CrlClientOnline : ICrlClient
    {
        private readonly List<string> urls = new List<string>();

        public CrlClientOnline(ICollection<X509Certificate> chain)
        {
            foreach (X509Certificate c in chain)
                foreach (string url in Urls(c))
                    if (!urls.Contains(url))
                        urls.Add(url);
        }

        internal static IEnumerable<string> Urls(X509Certificate cert)
        {
            Asn1OctetString ext = cert.GetExtensionValue(X509Extensions.CrlDistributionPoints);
            if (ext == null)
                yield break;
            foreach (DistributionPoint dp in CrlDistPoint.GetInstance(Asn1Object.FromByteArray(ext.GetOctets())).GetDistributionPoints())
                if (dp.DistributionPointName != null && dp.DistributionPointName.PointType == DistributionPointName.FullName)
                    foreach (GeneralName n in GeneralNames.GetInstance(dp.DistributionPointName.Name).GetNames())
                        if (n.TagNo == GeneralName.UniformResourceIdentifier)
                            yield return n.Name.ToString();
        }

        public ICollection<byte[]> GetEncoded(X509Certificate checkCert, string url)
        {
            List<byte[]> crls = new List<byte[]>();
            foreach (string u in url != null ? new List<string> { url } : urls)
            {
                try
                {
                    using (WebClient web = new WebClient())
                        crls.Add(web.DownloadData(u));
                }
                catch (WebException)
                {
                }
            }
            return crls;
        }
    }

    /// <summary>Asks the OCSP responder named in the certificate, and gives the basic response when good.</summary>
    public class OcspClientBouncyCastle : IOcspClient
    {
        public byte[] GetEncoded(X509Certificate checkCert, X509Certificate rootCert, string url)
        {
            if (checkCert == null || rootCert == null)
                return null;
            url = url ?? Url(checkCert);
            if (url == null)
                return null;
            CertificateID id = new CertificateID(CertificateID.HashSha1, rootCert, checkCert.SerialNumber);
            OcspReqGenerator gen = new OcspReqGenerator();
            gen.AddRequest(id);
            gen.SetRequestExtensions(new X509Extensions(new ArrayList { OcspObjectIdentifiers.PkixOcspNonce },
                new ArrayList { new X509Extension(false, new DerOctetString(new DerOctetString(PdfEncryption.CreateDocumentId()).GetEncoded())) }));
            try
            {
                using (WebClient web = new WebClient())
                {
                    web.Headers[HttpRequestHeader.ContentType] = "application/ocsp-request";
                    OcspResp resp = new OcspResp(web.UploadData(url, gen.Generate().GetEncoded()));
                    if (resp.Status != OcspRespStatus.Successful)
                        return null;
                    BasicOcspResp basic = (BasicOcspResp)resp.GetResponseObject();
                    return basic.Responses.Any(r => r.GetCertID().SerialNumber.Equals(checkCert.SerialNumber) && r.GetCertStatus() == CertificateStatus.Good) ? basic.GetEncoded() : null;
                }
            }
            catch (WebException)
            {
                return null;
            }
        }

        private static string Url(X509Certificate cert)
        {
            Asn1OctetString ext = cert.GetExtensionValue(X509Extensions.AuthorityInfoAccess);
            if (ext == null)
                return null;
            foreach (AccessDescription ad in AuthorityInformationAccess.GetInstance(Asn1Object.FromByteArray(ext.GetOctets())).GetAccessDescriptions())
                if (ad.AccessMethod.Equals(AccessDescription.IdADOcsp) && ad.AccessLocation.TagNo == GeneralName.UniformResourceIdentifier)
                    return ad.AccessLocation.Name.ToString();
            return null;
        }
    }

    /// <summary>Gathers OCSP responses or CRLs for signatures and writes them as the document security store (DSS).</summary>
    public class LtvVerification
    {
        public enum Level
        {
            OCSP,
            CRL,
            OCSP_CRL,
            OCSP_OPTIONAL_CRL
        }

        public enum CertificateOption
        {
            SIGNING_CERTIFICATE,
            WHOLE_CHAIN
        }

        public enum CertificateInclusion
        {
            YES,
            NO
        }

        private readonly PdfStamper stamper;
        private readonly Dictionary<string, KeyValuePair<List<byte[]>, List<byte[]>>> validacao = new Dictionary<string, KeyValuePair<List<byte[]>, List<byte[]>>>();

        internal LtvVerification(PdfStamper stamper)
        {
            this.stamper = stamper;
        }

        /// <summary>
        /// certInclude is ignored, so no certificates are written into the DSS, where iTextSharp
        /// with CertificateInclusion.YES also stores the chain under /Certs.
        /// </summary>
        public bool AddVerification(string signatureName, IOcspClient ocsp, ICrlClient crl, CertificateOption certOption, Level level, CertificateInclusion certInclude)
        {
            PdfPKCS7 pk = stamper.AcroFields.VerifySignature(signatureName);
            X509Certificate[] cadeia = pk.SignCertificateChain;
            List<byte[]> ocsps = new List<byte[]>(), crls = new List<byte[]>();
            foreach (X509Certificate cert in cadeia)
            {
                byte[] resposta = null;
                if (ocsp != null && level != Level.CRL)
                {
                    resposta = ocsp.GetEncoded(cert, cadeia.FirstOrDefault(c => c.SubjectDN.Equivalent(cert.IssuerDN) && c != cert), null);
                    if (resposta != null)
                        ocsps.Add(new OCSPRespGenerator().Generate(OcspRespStatus.Successful, new BasicOcspResp(BasicOcspResponse.GetInstance(Asn1Object.FromByteArray(resposta)))).GetEncoded());
                }
                if (crl != null && (level == Level.CRL || level == Level.OCSP_CRL || (level == Level.OCSP_OPTIONAL_CRL && resposta == null)))
                {
                    ICollection<byte[]> lista = crl.GetEncoded(cert, null);
                    if (lista != null)
                        crls.AddRange(lista.Where(c => !crls.Any(x => x.SequenceEqual(c))));
                }
                if (certOption == CertificateOption.SIGNING_CERTIFICATE)
                    break;
            }
            if (ocsps.Count == 0 && crls.Count == 0)
                return false;
            validacao[Chave(signatureName)] = new KeyValuePair<List<byte[]>, List<byte[]>>(ocsps, crls);
            return true;
        }

        /// <summary>The VRI key: the SHA-1 of the signature's /Contents (of the bare token, for a document time stamp).</summary>
        private string Chave(string signatureName)
        {
            AcroFields.Assinatura a = stamper.AcroFields.Assinaturas.First(s => s.Nome == signatureName);
            byte[] bytes = a.SubFilter == PdfName.ETSI_RFC3161.Nome ? Asn1Object.FromByteArray(a.Contents).GetEncoded() : a.Contents;
            using (SHA1 sha1 = SHA1.Create())
                return Hex.ToHexString(sha1.ComputeHash(bytes)).ToUpperInvariant();
        }

        /// <summary>Writes the DSS, keeping what an earlier DSS of the document held.</summary>
        internal void Escrever(Atualizacao up)
        {
            if (validacao.Count == 0)
                return;
            PdfReader reader = stamper.Reader;
            UglyToad.PdfPig.Tokens.DictionaryToken antigo = reader.Item<UglyToad.PdfPig.Tokens.DictionaryToken>(reader.Catalogo, "DSS");
            PdfDictionary dss = PdfDictionary.De(antigo);
            PdfDictionary vri = PdfDictionary.De(reader.Item<UglyToad.PdfPig.Tokens.DictionaryToken>(antigo, "VRI"));
            Func<string, List<PdfObject>> existentes = nome =>
            {
                UglyToad.PdfPig.Tokens.ArrayToken a = reader.Item<UglyToad.PdfPig.Tokens.ArrayToken>(antigo, nome);
                return a == null ? new List<PdfObject>() : a.Data.Select(t => (PdfObject)new PdfToken(t)).ToList();
            };
            List<PdfObject> todosOcsps = existentes("OCSPs"), todosCrls = existentes("CRLs");
            Dictionary<string, PdfObject> escritos = new Dictionary<string, PdfObject>();
            Func<byte[], List<PdfObject>, PdfObject> escrever = (dados, todos) =>
            {
                string chave = Convert.ToBase64String(dados);
                if (!escritos.ContainsKey(chave))
                {
                    escritos[chave] = up.NovoStream(new PdfDictionary(), dados);
                    todos.Add(escritos[chave]);
                }
                return escritos[chave];
            };
            foreach (KeyValuePair<string, KeyValuePair<List<byte[]>, List<byte[]>>> v in validacao)
            {
                PdfDictionary entrada = new PdfDictionary();
                if (v.Value.Key.Count > 0)
                    entrada.Put("OCSP", new PdfArray(v.Value.Key.Select(o => escrever(o, todosOcsps))));
                if (v.Value.Value.Count > 0)
                    entrada.Put("CRL", new PdfArray(v.Value.Value.Select(c => escrever(c, todosCrls))));
                vri.Put(v.Key, entrada);
            }
            dss.Put("VRI", vri);
            if (todosOcsps.Count > 0)
                dss.Put("OCSPs", new PdfArray(todosOcsps));
            if (todosCrls.Count > 0)
                dss.Put("CRLs", new PdfArray(todosCrls));
            up.Catalogo.Put("DSS", up.Novo(dss));
            up.Extensao(PdfDeveloperExtension.ESIC_1_7_EXTENSIONLEVEL5);
        }
    }
}
