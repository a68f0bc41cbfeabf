/*
 * Flattened row for an invoice listing: an Indice, client and partner keys, recipient CNPJ and
 * name, and Produtos, Dia_Vencto, Retenção and Valor_NFe, all kept as strings. It shares the
 * status trio, the Erro texts, IdClienteFatura and CobrancaAutomatica with fatura, but holds
 * products as one string instead of a produto array. Moving data between the two types therefore
 * needs an explicit conversion.
 */
namespace ModelosAdmin
{
    public class listaFatura
    {
        /// <summary>
        /// Indice is a plain int set by whoever builds the list; nothing here keeps it unique or in
        /// sequence.
        /// </summary>
        private int _Indice;

        public int Indice
        {
            get { return _Indice; }
            set { _Indice = value; }
        }

        private int _codCliente;

        public int codCliente
        {
            get { return _codCliente; }
            set { _codCliente = value; }
        }

        private int _codParceiro;

        public int codParceiro
        {
            get { return _codParceiro; }
            set { _codParceiro = value; }
        }

        private string _CNPJ_Destinatario;

        public string CNPJ_Destinatario
        {
            get { return _CNPJ_Destinatario; }
            set { _CNPJ_Destinatario = value; }
        }
        
        private string _Nome_Destinatario;

        public string Nome_Destinatario
        {
            get { return _Nome_Destinatario; }
            set { _Nome_Destinatario = value; }
        }

        /// <summary>
        /// Produtos is a single string here while fatura.Produtos is produto[]; how items are
        /// joined is decided by the code that fills it.
        /// </summary>
        private string _Produtos;

        public string Produtos
        {
            get { return _Produtos; }
            set { _Produtos = value; }
        }

        private string _Dia_Vencto;

        public string Dia_Vencto
        {
            get { return _Dia_Vencto; }
            set { _Dia_Vencto = value; }
        }

        /// <summary>
        /// The property name Retenção has accented letters while its field is _Retencao, so
        /// name-based binding must use the accented spelling. It is text, whereas
        /// fatura.RetencaoImpostos is bool.
        /// </summary>
        private string _Retencao;

        public string Retenção
        {
            get { return _Retencao; }
            set { _Retencao = value; }
        }

        /// <summary>
        /// Valor_NFe is a string, so no rounding or number format is applied here.
        /// </summary>
        private string _Valor_NFe;

        public string Valor_NFe
        {
            get { return _Valor_NFe; }
            set { _Valor_NFe = value; }
        }

        private string _Cidade;

        public string Cidade
        {
            get { return _Cidade; }
            set { _Cidade = value; }
        }

        private string _EmailCobranca;

        public string EmailCobranca
        {
            get { return _EmailCobranca; }
            set { _EmailCobranca = value; }
        }

        /// <summary>
        /// Same status trio as fatura: each int defaults to 0 and pairs with its Erro string below.
        /// </summary>
        private int _GerouNFSE;
        public int GerouNFSE
        {
            get { return _GerouNFSE; }
            set { _GerouNFSE = value; }
        }
        private int _Autorizada;
        public int Autorizada
        {
            get { return _Autorizada; }
            set { _Autorizada = value; }
        }
        private int _EmailEnviado;
        public int EmailEnviado
        {
            get { return _EmailEnviado; }
            set { _EmailEnviado = value; }
        }
        private string _ErroGerouNFSE;
        public string ErroGerouNFSE
        {
            get { return _ErroGerouNFSE; }
            set { _ErroGerouNFSE = value; }
        }
        private string _ErroAutorizada;
        public string ErroAutorizada
        {
            get { return _ErroAutorizada; }
            set { _ErroAutorizada = value; }
        }
        private string _ErroEmailEnviado;
        public string ErroEmailEnviado
        {
            get { return _ErroEmailEnviado; }
            set { _ErroEmailEnviado = value; }
        }

        private int _IdClienteFatura;
        /// <summary>
        /// Propriedade usada quando o arquivo que contém as cobranças é carregado e efetuado a cobrança de todos os clientes em um único arquivo
        /// </summary>
        public int IdClienteFatura
        {
            get { return _IdClienteFatura; }
            set { _IdClienteFatura = value; }
        }
        private bool _cobrancaAutomatica;
        /// <summary>
        /// Indica se a cobranca foi automatica ou não - faz parte do Servico NFSe
        /// </summary>
        public bool CobrancaAutomatica
        {
            get { return _cobrancaAutomatica; }
            set { _cobrancaAutomatica = value; }
        }
    }
}
