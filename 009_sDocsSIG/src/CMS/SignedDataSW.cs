using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Asn1.X509;

namespace sDocsSIG.CMS
{
    /// <summary>
    /// Monta o SignedData do CMS com um único assinante.
    /// </summary>
    public static class SignedDataSW
    {
        /// <summary>
        /// Gera o SignedData com o algoritmo de resumo, o conteúdo (nulo na assinatura destacada), o certificado do assinante e o seu SignerInfo.
        /// </summary>
        public static SignedData Generate(string digestOid, ContentInfo contentInfo, byte[] certificate, SignerInfo signerInfo)
        {
            return new SignedData(
                new DerSet(new AlgorithmIdentifier(new DerObjectIdentifier(digestOid))),
                contentInfo,
                new DerSet(X509CertificateStructure.GetInstance(Asn1Object.FromByteArray(certificate))),
                null,
                new DerSet(signerInfo));
        }
    }
}
