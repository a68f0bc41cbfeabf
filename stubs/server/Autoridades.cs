/*
 * Loads the TSA, PCA and two CA certificates and their PEM keys from the PKI directory when built,
 * taking the private half when the PEM holds a key pair, so a missing file fails construction.
 * Time-stamp tokens are signed by the TSA key with a random 64-bit serial. OCSP picks the signing
 * CA by the first request entry's issuer alone, marks every entry good for one day and echoes any
 * nonce; if no issuer matches, the answer is Unauthorized. CRLs are served only for names ending
 * in .crl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Ocsp;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Ocsp;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Store;

namespace StandInServer
{
    /// <summary>
    /// The test PKI's authorities: the TSA's RFC 3161 tokens, the CAs' OCSP answers and CRL files,
    /// and the attribute authority's X.509 v2 attribute certificates.
    /// </summary>
    public class Autoridades
    {
        private readonly string dir;
        private readonly SecureRandom random = new SecureRandom();
        public readonly X509Certificate Tsa, Pca;
        private readonly AsymmetricKeyParameter tsaKey, pcaKey;
        private readonly List<KeyValuePair<X509Certificate, AsymmetricKeyParameter>> cas = new List<KeyValuePair<X509Certificate, AsymmetricKeyParameter>>();

        public Autoridades(string pkiDir)
        {
            dir = pkiDir;
            Tsa = Certificado("tsa");
            tsaKey = Chave("tsa");
            Pca = Certificado("pca");
            pcaKey = Chave("pca");
            foreach (string ca in new[] { "raiz", "garnetix" })
                cas.Add(new KeyValuePair<X509Certificate, AsymmetricKeyParameter>(Certificado(ca), Chave(ca)));
        }

        public X509Certificate Certificado(string nome)
        {
            return new X509CertificateParser().ReadCertificate(File.ReadAllBytes(Path.Combine(dir, nome + ".cer")));
        }

        private AsymmetricKeyParameter Chave(string nome)
        {
            using (StreamReader sr = new StreamReader(Path.Combine(dir, nome + ".key.pem")))
            {
                object chave = new PemReader(sr).ReadObject();
                return chave is AsymmetricCipherKeyPair ? ((AsymmetricCipherKeyPair)chave).Private : (AsymmetricKeyParameter)chave;
            }
        }

        public byte[] Crl(string nome)
        {
            string caminho = Path.Combine(dir, Path.GetFileName(nome));
            return nome.EndsWith(".crl") && File.Exists(caminho) ? File.ReadAllBytes(caminho) : null;
        }

        /// <summary>An RFC 3161 request and the TSA's granted response for a SHA-256 hash.</summary>
        public TimeStampResponse Carimbar(byte[] hashSha256, out TimeStampRequest pedido)
        {
            TimeStampRequestGenerator reqGen = new TimeStampRequestGenerator();
            reqGen.SetCertReq(true);
            pedido = reqGen.Generate(TspAlgorithms.Sha256, hashSha256, BigInteger.ValueOf(DateTime.UtcNow.Ticks));

            TimeStampTokenGenerator tokGen = new TimeStampTokenGenerator(tsaKey, Tsa, TspAlgorithms.Sha256, "2.16.76.1.6.1");
            tokGen.SetCertificates(X509StoreFactory.Create("Certificate/Collection", new X509CollectionStoreParameters(new[] { Tsa })));
            TimeStampResponseGenerator respGen = new TimeStampResponseGenerator(tokGen, TspAlgorithms.Allowed);
            return respGen.Generate(pedido, new BigInteger(64, random), DateTime.UtcNow);
        }

        /// <summary>OCSP: every certificate a test CA issued is good; the answer is signed by that CA.</summary>
        public byte[] Ocsp(byte[] pedidoDer)
        {
            OcspReq pedido = new OcspReq(pedidoDer);
            Req[] requisicoes = pedido.GetRequestList();
            KeyValuePair<X509Certificate, AsymmetricKeyParameter> emissor = cas.Find(ca => requisicoes[0].GetCertID().MatchesIssuer(ca.Key));
            if (emissor.Key == null)
                return new OCSPRespGenerator().Generate(OcspRespStatus.Unauthorized, null).GetEncoded();

            BasicOcspRespGenerator gen = new BasicOcspRespGenerator(emissor.Key.GetPublicKey());
            foreach (Req r in requisicoes)
                gen.AddResponse(r.GetCertID(), CertificateStatus.Good, DateTime.UtcNow, DateTime.UtcNow.AddDays(1), null);
            X509Extension nonce = pedido.RequestExtensions == null ? null : pedido.RequestExtensions.GetExtension(OcspObjectIdentifiers.PkixOcspNonce);
            if (nonce != null)
                gen.SetResponseExtensions(new X509Extensions(new ArrayList { OcspObjectIdentifiers.PkixOcspNonce }, new ArrayList { nonce }));
            BasicOcspResp resposta = gen.Generate("SHA256WITHRSA", emissor.Value, new[] { emissor.Key }, DateTime.UtcNow);
            return new OCSPRespGenerator().Generate(OcspRespStatus.Successful, resposta).GetEncoded();
        }

        /// <summary>An attribute certificate of the PCA for the holder, with the attribute oid.</summary>
        public byte[] CertificadoAtributo(string titular, string oid, string nome, DateTime validade)
        {
            X509V2AttributeCertificateGenerator gen = new X509V2AttributeCertificateGenerator();
            gen.SetHolder(new AttributeCertificateHolder(new X509Name(titular)));
            gen.SetIssuer(new AttributeCertificateIssuer(Pca.SubjectDN));
            gen.SetSerialNumber(new BigInteger(64, random));
            gen.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            gen.SetNotAfter(validade);
            gen.SetSignatureAlgorithm("SHA256WithRSAEncryption");
            gen.AddAttribute(new X509Attribute(oid, new DerUtf8String(nome)));
            return gen.Generate(pcaKey).GetEncoded();
        }
    }
}
