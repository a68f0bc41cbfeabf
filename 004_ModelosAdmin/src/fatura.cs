/*
 * Invoice payload for one recipient: identity (codDestinatario, Cnpj, Nome), DiaVencimento and
 * AliquotaIss held as text, a produto array, a billing e-mail and a RetencaoImpostos flag. Three
 * int status fields, GerouNFSE, Autorizada and EmailEnviado, each pair with an Erro string of the
 * same suffix. IdClienteFatura and CobrancaAutomatica record how the charge was started.
 * listaFatura repeats most of these members as a flattened row.
 */
namespace ModelosAdmin
{
    public class fatura
    {
        private int _codDestinatario;

        public int codDestinatario
        {
            get { return _codDestinatario; }
            set { _codDestinatario = value; }
        }

        private string _Cnpj;
        
        public string Cnpj
        {
            get { return _Cnpj; }
            set { _Cnpj = value; }
        }

        private string _Nome;

        public string Nome
        {
            get { return _Nome; }
            set { _Nome = value; }
        }

        /// <summary>
        /// DiaVencimento and AliquotaIss are text, unlike the int and double settings in
        /// SistemaConfiguracao. Callers must convert them, and a non-numeric value passes through
        /// unchecked.
        /// </summary>
        private string _DiaVencimento;

        public string DiaVencimento
        {
            get { return _DiaVencimento; }
            set { _DiaVencimento = value; }
        }

        private string _AliquotaIss;

        public string AliquotaIss
        {
            get { return _AliquotaIss; }
            set { _AliquotaIss = value; }
        }

        /// <summary>
        /// Produtos is null until assigned, so iterate it only after a null check.
        /// </summary>
        private produto[] _Produtos;

        public produto[] Produtos
        {
            get { return _Produtos; }
            set { _Produtos = value; }
        }

        private string _EmailCobranca;

        public string EmailCobranca
        {
            get { return _EmailCobranca; }
            set { _EmailCobranca = value; }
        }

        /// <summary>
        /// This is the only auto-property in the class, and it reads false unless set.
        /// </summary>
        public bool RetencaoImpostos { get; set; }

        /// <summary>
        /// Each status int defaults to 0 and matches one Erro string (ErroGerouNFSE,
        /// ErroAutorizada, ErroEmailEnviado); keep the pairs in step when adding a stage.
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

        //propriedade para selecionar o codigo do cliente que será faturado
        private int _IdClienteFatura;
        /// <summary>
        /// Propriedade usada quando o arquivo que contém as cobranças é carregado e efetuado a cobrança de todos os clientes em um único arquivo
        /// </summary>
        public int IdClienteFatura
        {
            get { return _IdClienteFatura; }
            set { _IdClienteFatura = value; }
        }

        private bool _CobrancaAutomatica;
        /// <summary>
        /// Indica se a cobranca será sem usuario humano ... se fo a partir de um servico, seta-se true
        /// </summary>
        public bool CobrancaAutomatica
        {
            get { return _CobrancaAutomatica; }
            set { _CobrancaAutomatica = value; }
        }
    }
}
