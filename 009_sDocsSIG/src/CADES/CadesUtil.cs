/*
 * Reads a detached CMS signature back into a SignatureSW: GetSignatureInfo decodes it against the
 * signed content, gathers each signer's certificate, takes signing time and issuer from any
 * signature timestamp attribute, and records whether the digest and signature checks pass instead
 * of throwing on failure. HexStringToByteArray converts hex text into bytes.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Tsp;
using sDocsMDL;

namespace sDocsSIG.CADES
{
    public static class CadesUtil
    {
        public static SignatureSW GetSignatureInfo(SignatureSW signature, byte[] dataContent)
        {
            try
            {
                //Content info, com o conteudo assinado
                ContentInfo ci = new ContentInfo(dataContent);


                // Detached mode means the content comes from dataContent, not from inside the
                // encoded signature, so the checks below digest dataContent.
                SignedCms signedCms = new SignedCms(ci, true);

                signedCms.Decode(signature.Signature);

                //Extrair os certificados
                signature.Certificates = new List<X509Certificate2>();

                if ((signedCms.SignerInfos != null) && (signedCms.SignerInfos.Count > 0))
                {
                    SignerInfoEnumerator se = signedCms.SignerInfos.GetEnumerator();
                    while (se.MoveNext())
                    {
                        SignerInfo sin = se.Current;

                        signature.Certificates.Add(sin.Certificate);
                    }
                }

                SignerInfoEnumerator en = signedCms.SignerInfos.GetEnumerator();
                while (en.MoveNext())
                {
                    SignerInfo si = en.Current;

                    // The signature timestamp is an unsigned attribute.
                    CryptographicAttributeObjectEnumerator caoe = si.UnsignedAttributes.GetEnumerator();
                    while (caoe.MoveNext())
                    {
                        CryptographicAttributeObject cao = caoe.Current;

                        // When several timestamp attributes occur, each one overwrites TimeStamp,
                        // so the last one read wins; only its first value is parsed.
                        if (string.Compare(cao.Oid.Value, Org.BouncyCastle.Asn1.Pkcs.PkcsObjectIdentifiers.IdAASignatureTimeStampToken.Id) == 0)
                        {
                            signature.TimeStamp = new TimeStamp();

                            // Its value is the timestamp token itself, not a response.
                            TimeStampToken tst = new TimeStampToken(new Org.BouncyCastle.Cms.CmsSignedData(cao.Values[0].RawData));

                            // GenTime is converted to the machine's local time zone before it is
                            // stored.
                            signature.TimeStamp.Time = tst.TimeStampInfo.GenTime.ToLocalTime();
                            if (tst.SignerID.Issuer != null) signature.TimeStamp.IssuerName = tst.SignerID.Issuer.ToString();
                        }
                    }
                }

                //Verificar a validade das assinaturas
                try
                {
                    signedCms.CheckHash();
                    // With false, certificate validation runs along with the signature check; a
                    // failure in either call only sets isValidSignature to false.
                    signedCms.CheckSignature(false);

                    signature.isValidSignature = true;
                }
                catch (Exception)
                {
                    signature.isValidSignature = false;
                }

                return signature;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public static byte[] HexStringToByteArray(string hex)
        {
            int numChars = hex.Length;

            byte[] bytes = new byte[numChars / 2];
            // Two characters make one byte, e.g. "0aFF" gives {0x0A, 0xFF}; with an odd length the
            // last Substring call throws ArgumentOutOfRangeException.
            for (int i = 0; i < numChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }
    }
}
