/*
 * One plan row: a name plus Qtde, Valor and ValorExcedente held as strings, tied by
 * codTabelaAplicacao and listed in aplicacaoPlanos.Planos.
 */
namespace ModelosAdmin
{
    public class plano
    {
        private int _codPlano;

        public int codPlano
        {
            get { return _codPlano; }
            set { _codPlano = value; }
        }
        private int _codTabelaAplicacao;

        public int codTabelaAplicacao
        {
            get { return _codTabelaAplicacao; }
            set { _codTabelaAplicacao = value; }
        }

        private string _Nome;

        public string Nome
        {
            get { return _Nome; }
            set { _Nome = value; }
        }

        /// <summary>
        /// Quantities and prices are text, so any numeric use must parse them with a culture the
        /// caller picks; null when unset.
        /// </summary>
        private string _Qtde;

        public string Qtde
        {
            get { return _Qtde; }
            set { _Qtde = value; }
        }

        private string _Valor;

        public string Valor
        {
            get { return _Valor; }
            set { _Valor = value; }
        }

        private string _ValorExcedente;

        public string ValorExcedente
        {
            get { return _ValorExcedente; }
            set { _ValorExcedente = value; }
        }
    }
}
