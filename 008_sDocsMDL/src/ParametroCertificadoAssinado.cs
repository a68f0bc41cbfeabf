/*
 * Holds a signature image with its height, width and caption text, and separately a pair of
 * signature bytes and certificate bytes.
 */
namespace sDocsMDL
{
    public class ImagemAssinatura
    {
        public string Imagem { get; set; }
        public int Altura { get; set; }
        public int Largura { get; set; }
        public string Texto { get; set; }
    }

    public class ParametroCertificadoAssinado
    {
        public byte[] Assinatura { get; set; }
        public byte[] Certificado { get; set; }
    }
}
