/*
 * Describes an aplicacao and, through aplicacaoPlanos, pairs one aplicacao with its array of plano
 * entries.
 */
namespace ModelosAdmin
{
    public class aplicacao
    {
        private int _codAplicacao;

        public int codAplicacao
        {
            get { return _codAplicacao; }
            set { _codAplicacao = value; }
        }
        private string _nome;

        public string nome
        {
            get { return _nome; }
            set { _nome = value; }
        }

        private string _endereco;

        public string endereco
        {
            get { return _endereco; }
            set { _endereco = value; }
        }

        private string _identificacao;

        public string identificacao
        {
            get { return _identificacao; }
            set { _identificacao = value; }
        }

        private string _id;

        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _descricao;

        public string Descricao
        {
            get { return _descricao; }
            set { _descricao = value; }
        }

        
        
    }

    public class aplicacaoPlanos
    {
        private aplicacao _Produto;
        private plano[] _Planos;

        /// <summary>
        /// Produto starts as a fresh empty aplicacao, so callers can set its fields without a null
        /// check; Planos gets no such default and stays null until assigned.
        /// </summary>
        public aplicacaoPlanos()
        {
            _Produto = new aplicacao();
        }

        public aplicacao Produto
        {
            get { return _Produto; }
            set { _Produto = value; }
        }

        /// <summary>
        /// Returns the stored array itself, so changes a caller makes to its elements are seen by
        /// every holder of this object.
        /// </summary>
        public plano[] Planos
        {
            get { return _Planos; }
            set { _Planos = value; }
        }
    }
}
