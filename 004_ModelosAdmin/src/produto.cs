/*
 * One billed item inside fatura.Produtos: Produto text, Descricao, ValorTotal as a string and an
 * int Quantidade.
 */
namespace ModelosAdmin
{
    public class produto
    {

        private string _Produto;

        public string Produto
        {
            get { return _Produto; }
            set { _Produto = value; }
        }

        private string _descricao;
        
        public string Descricao
        {
            get { return _descricao; }
            set { _descricao = value; }
        }

        /// <summary>
        /// ValorTotal is text and is not derived from Quantidade, so a row with Quantidade 2 keeps
        /// whatever total the producer wrote.
        /// </summary>
        private string _valorTotal;
        
        public string ValorTotal
        {
            get { return _valorTotal; }
            set { _valorTotal = value; }
        }

        private int _quantidade;
        
        public int Quantidade
        {
            get { return _quantidade; }
            set { _quantidade = value; }
        }
    }
}
