/*
 * Pairs a client (codCliente) with a project code, a CodigoSefaz value and an emission
 * environment, all plain ints that default to 0.
 */
namespace ModelosAdmin
{
    /// <summary>
    /// Representa o projeto do cliente na SEFAZ
    /// </summary>
    public class projetoCliente
    {
        private int _codProjeto;
        private int _codCliente;
        private int _codigoSefaz;
        private int _ambiente;

        public int codProjeto
        {
            get { return _codProjeto; }
            set { _codProjeto = value; }
        }

        public int codCliente
        {
            get { return _codCliente; }
            set { _codCliente = value; }
        }

        public int CodigoSefaz
        {
            get { return _codigoSefaz; }
            set { _codigoSefaz = value; }
        }

        /// <summary>
        /// AmbienteEmissao reads and writes _ambiente, and CodigoSefaz reads and writes
        /// _codigoSefaz; the property names differ from their fields.
        /// </summary>
        public int AmbienteEmissao
        {
            get { return _ambiente; }
            set { _ambiente = value; }
        }
    }
}
