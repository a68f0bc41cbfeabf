using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Asn1.Nist;
using PkcsObjectIdentifiers = Org.BouncyCastle.Asn1.Pkcs.PkcsObjectIdentifiers;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.Utilities;
using sDocsSIG.CMS;

namespace sDocsSIG.CADES
{
	public static class CadesCore
	{

        /// <summary>
        /// Builds the signed-attribute set that the signer key signs; hash must already be the
        /// SHA-256 digest of the content, since it is placed as-is in the messageDigest attribute.
        /// </summary>
        public static DerSet GenerateCades(byte[] hash, X509Certificate2 cert, PoliticaAssinatura politica, byte[] certificadoAtributo = null)
        {
            try
            {                
                //Converte o certificado do tipo .NET X509Certificate2 para o tipo BouncyCastle.X509
                Org.BouncyCastle.X509.X509Certificate certificado = DotNetUtilities.FromX509Certificate(cert);
                //Cria uma um tipo Asn1Object do tipo SEQUENCE a partir do certificado InBytes
                Asn1Object seqCertificate = Asn1Object.FromByteArray(certificado.GetEncoded());

                #region ATRIBUTOS DO CADES - ETSI 101 733 V1.7.4 (2008-07)

                //Cria um vetor para o conjunto de atributos, q inclui o messageDigest, ESSCertId pro EPES e ESSCertIdV2 tb.
                Asn1EncodableVector cadesAttributes = new Asn1EncodableVector();
                // DerSet sorts its elements by their DER encoding, so the order of these Add calls
                // does not decide the encoded order.
                cadesAttributes.Add(AtributosCMS.GetContentType()); //1.2.840.113549.1.9.3 - OBRIGATORIO
                cadesAttributes.Add(AtributosCMS.GetTimeStamp()); //1.2.840.113549.1.9.5 - OBRIGATORIO
                cadesAttributes.Add(AtributosCMS.GetMessageDigest(hash)); //1.2.840.113549.1.9.4 - OBRIGATORIO

                cadesAttributes.Add(AtributosCMS.GetSignaturePolicyIdentifier(certificado, politica)); //1.2.840.113549.1.9.16.2.15 - OBRIGATORIO
                cadesAttributes.Add(AtributosCMS.GetSigningCertificate(certificado, cert)); //1.2.840.113549.1.9.16.2.12 - OBRIGATORIO

                // The signer-attribute entry is optional; a null or empty array leaves it out, so
                // the set then has five attributes.
                if (certificadoAtributo != null && certificadoAtributo.Length > 0)
                {
                    cadesAttributes.Add(AtributosCMS.GetSignerAttribute(certificadoAtributo)); //1.2.840.113549.1.9.16.2.13
                } 
                #endregion

                //Cria um conjunto ordenado de atributos, para o atributo detached signature
                DerSet cadesSet = DerSet.FromVector(cadesAttributes);

                return cadesSet;
            }
            catch (Exception)
            {                
                throw;
            }
        }

        /// <summary>
        /// Wraps an already computed signature over ds into a detached CMS SignedData; ds must be
        /// the same set whose encoding was signed, or verification fails.
        /// </summary>
        public static byte[] AttachSignatureToCades(DerSet ds, byte[] signature, X509Certificate2 cert, PoliticaAssinatura politica, byte[] hash)
        {
            try
            {
                //Converte o certificado do tipo .NET X509Certificate2 para o tipo BouncyCastle.X509
                Org.BouncyCastle.X509.X509Certificate certificado = DotNetUtilities.FromX509Certificate(cert);

                // The data content type is given with null content, which makes the signature
                // detached: the document must be supplied separately when verifying.
                ContentInfo contentInfo = new ContentInfo(CmsObjectIdentifiers.Data, null);

                // Always null here, so no unsigned attributes are written.
                Asn1EncodableVector unsignedAttributes = null;

                SignerInfo signerInfo = new SignerInfo(
                        new SignerIdentifier(new IssuerAndSerialNumber(certificado.IssuerDN, new DerInteger(certificado.SerialNumber))),
                        new AlgorithmIdentifier(NistObjectIdentifiers.IdSha256),
                        ds, //Atributos assinados
                        new AlgorithmIdentifier(PkcsObjectIdentifiers.Sha256WithRsaEncryption), //Algoritmo de assinatura
                        new DerOctetString(signature), //Assinatura HASH
                        unsignedAttributes != null ? DerSet.FromVector(unsignedAttributes) : null
                        ); //UNSIGNEDATTRIBUTES

                SignedData signedData = SignedDataSW.Generate(NistObjectIdentifiers.IdSha256.Id, contentInfo, certificado.GetEncoded(), signerInfo);

                // The outer ContentInfo is typed as signedData so standard CMS readers can decode
                // it.
                ContentInfo cms = new ContentInfo(CmsObjectIdentifiers.SignedData, signedData);

                return cms.GetEncoded("DER");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
