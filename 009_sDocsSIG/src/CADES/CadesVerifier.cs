/*
 * Checks detached CMS signatures, returning true only when both the content digest and the
 * signature verify, and on failure either false or the original exception, depending on
 * raiseException.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Ess;
using Org.BouncyCastle.Asn1.Tsp;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Store;
using sDocsSIG.CMS;

namespace sDocsSIG.CADES
{
    public static class CadesVerifier
    {
       public static bool Verify(byte[] data, byte[] signature, bool raiseException =  false)
        {
            try
            {
                ContentInfo contentInfo = new ContentInfo(data);
                // Detached mode: data is the signed content, and CheckHash compares its digest
                // with the signed messageDigest attribute.
                SignedCms signedCms = new SignedCms(contentInfo, true);
                signedCms.Decode(signature);
                signedCms.CheckHash();
                signedCms.CheckSignature(false);
                return true;
            }
            catch (Exception)
            {
                if (raiseException) throw;
                return false;
            }
        }

        public static bool VerifyHash(byte[] hash, byte[] signature, bool raiseException = false)
        {
            try
            {
                // The given hash bytes are themselves the detached content, tagged with the
                // messageDigest attribute OID, so CheckHash digests them again before comparing.
                ContentInfo contentInfo = new ContentInfo(new Oid("1.2.840.113549.1.9.4"), hash);                
                SignedCms signedCms = new SignedCms(contentInfo, true);
                signedCms.Decode(signature);
                signedCms.CheckHash();
                signedCms.CheckSignature(false);
                return true;
            }
            catch (Exception)
            {
                if (raiseException) throw;
                return false;
            }
        }
    }
}
