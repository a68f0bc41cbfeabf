using System.Security.Cryptography.X509Certificates;

namespace MonitorLIB
{
    public class X509CertificateSW
    {
        /// <summary>
        /// Bytes que representam o ckID do certificado
        /// </summary>
        public byte[] ckID;
        /// <summary>
        /// Certificate read from the token, paired with its ckID.
        /// </summary>
        public X509Certificate2 certificado;
    }
}
