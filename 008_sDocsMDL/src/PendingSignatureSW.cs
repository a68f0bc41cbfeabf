/*
 * Describes a signature in progress: the document id, its hash and the hash algorithm name, the
 * file bytes, two signature byte arrays, and which PadraoAssinatura applies, numbered from 0.
 */
namespace sDocsMDL
{
    public enum PadraoAssinatura
    {
        Cades = 0,
        Pades = 1,
        RsaWithSha1 = 2
    }

    public class PendingSignatureSW
    {
        public int idDocumento { get; set; }
        public string DocumentHash { get; set; }
        public string NomeArquivo { get; set; }
        public byte[] CadesSignature { get; set; }
        public byte[] ComputedSignature { get; set; }
        public string HashAlgorithm { get; set; }
        public PadraoAssinatura PadraoAssinatura { get; set; }
        public byte[] FileBuffer { get; set; }
    }
}
