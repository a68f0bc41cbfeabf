/*
 * Join row pairing one codTabela with one codAplicacao under its own codTabelaAplicacao key. All
 * three are ints that read 0 until set, and nothing here prevents duplicate pairs.
 */
namespace ModelosAdmin
{
    public class tabelaAplicacao
    {
        private int _codTabelaAplicacao;
        private int _codTabela;
        private int _codAplicacao;

        public int codTabelaAplicacao
        {
            get { return _codTabelaAplicacao; }
            set { _codTabelaAplicacao = value; }
        }
        public int codTabela
        {
            get { return _codTabela; }
            set { _codTabela = value; }
        }
        public int codAplicacao
        {
            get { return _codAplicacao; }
            set { _codAplicacao = value; }
        }
    }
}
