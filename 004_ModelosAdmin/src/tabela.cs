/*
 * A named table with an observation, identified by codTabela; contrato.codTabela holds the same
 * kind of code, matched by value with no link enforced here.
 */
namespace ModelosAdmin
{
    public class tabela
    {
        private int _codTabela;

        public int codTabela
        {
            get { return _codTabela; }
            set { _codTabela = value; }
        }
        private string _nome;

        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }
        private string _observacao;

        public string Observacao
        {
            get { return _observacao; }
            set { _observacao = value; }
        }
    }
}
