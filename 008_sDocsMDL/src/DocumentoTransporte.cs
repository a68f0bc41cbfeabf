/*
 * Carries a document's id, name, content bytes and MIME type between layers.
 */
using System;

namespace sDocsMDL
{
    public class DocumentoTransporte
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public byte[] Buffer { get; set; }

        public string MimeType { get; set; }
    }
}
