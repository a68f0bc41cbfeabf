/*
 * Describes an attribute: code, name, OID, description, issuing entity code and name, and the
 * attribute certificate's raw bytes.
 */
using System;

namespace sDocsMDL
{
    public class AtributoParam
    {
        public int CodAtributo { get; set; }
        public String Nome { get; set; }
        public String Oid { get; set; }
        public String Descricao { get; set; }
        public int CodEntidadeEmissora { get; set; }
        public String NomeEntidadeEmissora { get; set; }
        public byte[] CertificadoAtributo { get; set; }
    }
}
