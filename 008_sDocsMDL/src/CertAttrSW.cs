/*
 * Carries the attributes of a certificate as private fields, each exposed through a public
 * property whose name differs only in the case of its first letter.
 */
namespace sDocsMDL
{
    public class CertAttrSW
    {
        /// <summary>
        /// Start and end are kept as separate date and hour strings, so nothing is parsed or
        /// validated here; the value total is also stored as text.
        /// </summary>
        private string DtInicio;
        private string HrInicio;
        private string DtFim;
        private string HrFim;
        private string Nome_Credito;
        private string Doc_Credito;
        private string Nome_Debito;
        private string Doc_Debito;
        private string ValorTotal;
        private string Oid_Aplicacao;
        private string NotaFiscal;
        private string Produto;
        private string Operacao;
        /// <summary>
        /// Categoria is the only numeric field and reads 0 when never set.
        /// </summary>
        private int Categoria;
        /// <summary>
        /// Holds the raw certificate bytes.
        /// </summary>
        private byte[] Certificado;

        public string dtInicio { get { return DtInicio; } set { DtInicio = value; }}
        public string hrInicio { get { return HrInicio; } set { HrInicio = value; }}
        public string dtFim { get { return DtFim; } set { DtFim = value; }}
        public string hrFim { get { return HrFim; } set { HrFim = value; }}
        public string nome_Credito { get { return Nome_Credito; } set { Nome_Credito = value; }}
        public string doc_Credito { get { return Doc_Credito; } set { Doc_Credito = value; }}
        public string nome_Debito { get { return Nome_Debito; } set { Nome_Debito = value; }}
        public string doc_Debito { get { return Doc_Debito; } set { Doc_Debito = value; }}
        public string valorTotal { get { return ValorTotal; } set { ValorTotal = value; }}
        public string oid_Aplicacao { get { return Oid_Aplicacao; } set { Oid_Aplicacao = value; }}
        public string notaFiscal { get { return NotaFiscal; } set { NotaFiscal = value; }}
        public string produto { get { return Produto; } set { Produto = value; } }
        public string operacao { get { return Operacao; } set { Operacao = value; }}
        public int categoria { get { return Categoria; } set { Categoria = value; }}
        /// <summary>
        /// The getter returns the stored array itself, so a caller that changes its bytes changes
        /// what this object holds.
        /// </summary>
        public byte[] certificado { get { return Certificado; } set { Certificado = value; }}

    }
}
