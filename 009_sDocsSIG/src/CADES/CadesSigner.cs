/*
 * Turns input into a CAdES detached signature: Sign reduces the data to a SHA-256 digest unless it
 * is flagged as already hashed, then SignHash has CadesCore build the signed attribute set, signs
 * that set's DER encoding with the certificate's RSA key, and has CadesCore wrap set and signature
 * into encoded CMS SignedData.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.Utilities;
using sDocsSIG.CMS;

namespace sDocsSIG.CADES
{
    public static class CadesSigner
    {
        public static byte[] Sign(CadesSignParameters parameters) 
        {
            if (!parameters.isHash)
            {
                // Overwrites the caller's Data with its digest, and isHash stays false, so passing
                // the same parameters object again would hash the digest.
                parameters.Data = Methods.GetHashSHA256(parameters.Data);
            }

            // Retorno onde deve retornar o conjunto de atributos a serem assinados.
            return SignHash(parameters.Data, parameters.Certificado, parameters.Politica, parameters.CertificadoAtributo);
        }

        private static byte[] SignHash(byte[] hash, X509Certificate2 certificado, PoliticaAssinatura politica, byte[] certificadoAtributo)
        {
            try
            {
                //Gerar o CADES
                DerSet cadesSet = CadesCore.GenerateCades(hash, certificado, politica, certificadoAtributo);

                // GetRSAPrivateKey also serves keys held by a CNG provider.
                RSA rsa = certificado.GetRSAPrivateKey();
                try
                {
                    // Tries to copy the key into an RSACryptoServiceProvider; if the private key
                    // cannot be exported, the empty catch leaves rsa as returned by
                    // GetRSAPrivateKey.
                    RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
                    provider.ImportParameters(rsa.ExportParameters(true));
                    rsa = provider;
                }
                catch { }

                //Gerar a assinatura com atributos assinados (CAdES)
                byte[] signature = rsa.SignData(cadesSet.GetEncoded(), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);

                return CadesCore.AttachSignatureToCades(cadesSet, signature, certificado, politica, hash);
            }
            catch (System.Exception)
            {
                throw;
            }
        }
    }
}
