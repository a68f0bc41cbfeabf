/*
 * Builds the individual signed attributes of a CMS signature as BouncyCastle AttributePkcs
 * objects, each holding its value in a DER set of one element. The methods are independent and
 * stateless. A caller gathers their results into the signer's attribute table and supplies the
 * content hash, certificates and policy choice. Together they cover content type, signing time,
 * message digest, content hints, a signature policy chosen by enum, the ESS signing-certificate-v2
 * reference and a signer attribute built from an attribute certificate.
 */
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Esf;
using Org.BouncyCastle.Asn1.Ess;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Store;
using System;
using sDocsSIG.CADES;

namespace sDocsSIG.CMS
{
    public static class AtributosCMS
    {
        /// <summary>
        /// Declares the signed content as plain id-data, which is the same type the content-hint
        /// attribute below names.
        /// </summary>
        public static AttributePkcs GetContentType()
        {
            AttributePkcs attributePkcs = new AttributePkcs(
                PkcsObjectIdentifiers.Pkcs9AtContentType,
                new DerSet(PkcsObjectIdentifiers.Data));
            return attributePkcs;
        }

        /// <summary>
        /// Signing time is the current clock converted to UTC. DerUtcTime stores a two-digit year
        /// with second precision.
        /// </summary>
        public static AttributePkcs GetTimeStamp()
        {
            AttributePkcs attributePkcs = new AttributePkcs(
                PkcsObjectIdentifiers.Pkcs9AtSigningTime,
                new DerSet(new DerUtcTime(DateTime.Now.ToUniversalTime())));
            return attributePkcs;
        }

        /// <summary>
        /// The hash must be the digest of the signed content, computed by the caller with the
        /// digest algorithm the signer declares. It is stored unchanged in one octet string, and
        /// its length is not checked here.
        /// </summary>
        public static AttributePkcs GetMessageDigest(byte[] hash)
        {
            AttributePkcs attributePkcs = new AttributePkcs(
                PkcsObjectIdentifiers.Pkcs9AtMessageDigest,
                new DerSet(new DerOctetString(hash)));
            return attributePkcs;
        }

        public static AttributePkcs GetContentHint()
        {
            // The value is a ContentHints structure that names the content type, id-data.
            AttributePkcs attributePkcs = new AttributePkcs(
                PkcsObjectIdentifiers.IdAAContentHint,
                new DerSet(new DerSequence(PkcsObjectIdentifiers.Data)));
            return attributePkcs;
        }

        /// <summary>
        /// Maps the policy enum to an OID and the expected SHA-256 hash of that policy's document.
        /// It then nests them as a SignaturePolicyId inside a SignaturePolicyIdentifier, which is
        /// the explicit-policy form.
        /// </summary>
        public static AttributePkcs GetSignaturePolicyIdentifier(X509Certificate certificateBC, PoliticaAssinatura politica) 
        {
            string digest = "";
            string url = "";

            // Only the two listed values set the strings. Any other value leaves both of them
            // empty.
            switch (politica)
            {
                case PoliticaAssinatura.AD_RB:
                    url = "2.16.76.1.7.1.1.2.1";
                    digest = "DD57C98A4313BC1398CE6543D3802458957CF716AE3294EC4D8C26251291E6C1";
                    break;
                case PoliticaAssinatura.AD_RT:
                    url = "2.16.76.1.7.1.2.2.1";
                    digest = "217D8E68B5DAFCA6BC72FE610E3EC9F9CB9F7D75B099091C24106F48A6527A0F";
                    break;
            }

            // Each 64-character hex string becomes 32 bytes, which is the length of a SHA-256
            // digest and matches the algorithm identifier declared next.
            Byte[] digestValue = CadesUtil.HexStringToByteArray(digest);

            OtherHashAlgAndValue otherHashAlgAndValue = new OtherHashAlgAndValue(
                new AlgorithmIdentifier(NistObjectIdentifiers.IdSha256),
                new DerOctetString(digestValue));

            SignaturePolicyId signaturePolicyId = new SignaturePolicyId(
                new DerObjectIdentifier(url),
                otherHashAlgAndValue
            );

            SignaturePolicyIdentifier signaturePolicyIdentifier = new SignaturePolicyIdentifier(
                signaturePolicyId
            );

            AttributePkcs attributePkcs = new AttributePkcs(
                PkcsObjectIdentifiers.IdAAEtsSigPolicyID,
                new DerSet(signaturePolicyIdentifier));
            return attributePkcs;
        }

        /// <summary>
        /// Binds the signature to the signer's certificate. Verifiers compare the SHA-256 hash of
        /// the DER certificate and its issuer plus serial number with the certificate actually
        /// used, so a substituted certificate is detected.
        /// </summary>
        public static AttributePkcs GetSigningCertificate(Org.BouncyCastle.X509.X509Certificate x, System.Security.Cryptography.X509Certificates.X509Certificate2 cert)
        {
            // The constructor taking an X509Name makes a directory-name GeneralName, which
            // IssuerSerial pairs with the serial number.
            var genName = new GeneralName(x.IssuerDN);
            var genNames = new GeneralNames(genName);
            var issuerSerial = new IssuerSerial(genNames, new DerInteger(x.SerialNumber));

            byte[] bytes_certificate = x.GetEncoded();

            // The hash covers the full DER encoding, so any change to the certificate changes it.
            byte[] certHashSHA256 = Org.BouncyCastle.Security.DigestUtilities.CalculateDigest("SHA256", bytes_certificate);
            EssCertIDv2[] essCertIDv2 = { new EssCertIDv2(
                new AlgorithmIdentifier(NistObjectIdentifiers.IdSha256),
                certHashSHA256,
                issuerSerial
            )};

            SigningCertificateV2 signingCertificateV2 = new SigningCertificateV2(
                essCertIDv2
            );

            AttributePkcs attributePkcs = new AttributePkcs(
                PkcsObjectIdentifiers.IdAASigningCertificateV2,
                new DerSet(signingCertificateV2));
            return attributePkcs;
        }

        /// <summary>
        /// Parses the raw attribute certificate with the X509 wrapper and re-reads its encoding as
        /// the ASN.1 structure. It is then placed as the certified-attributes choice of the
        /// signer-attribute value.
        /// </summary>
        public static AttributePkcs GetSignerAttribute(byte[] attCert)
        {
            X509V2AttributeCertificate x509AttrCer = new X509V2AttributeCertificate(attCert);
            Org.BouncyCastle.Asn1.X509.AttributeCertificate attCertificate = Org.BouncyCastle.Asn1.X509.AttributeCertificate.GetInstance(x509AttrCer.GetEncoded());
            SignerAttribute signerAttribute = new SignerAttribute(attCertificate);

            AttributePkcs attributePkcs = new AttributePkcs(
                PkcsObjectIdentifiers.IdAAEtsSignerAttr,
                new DerSet(signerAttribute));
            return attributePkcs;
        }
    }
}
