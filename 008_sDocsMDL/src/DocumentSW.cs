/*
 * Describes a document in a signing request: identity, storage location, content bytes, hash and
 * MIME type, its requester, an optional SignatureSW, and the signer's id and name.
 */
using System;

namespace sDocsMDL
{
    public class DocumentSW
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Workspace { get; set; }
        public string Hash { get; set; }
        public string FilePath { get; set; }
        public string MimeType { get; set; }
        public byte[] Buffer { get; set; }
        public string NomeRequerente { get; set; }
        public string EmailRequerente { get; set; }

        public SignatureSW Signature { get; set; }

        public int idSignatario { get; set; }
        public string NomeSignatario { get; set; }
    }
}
