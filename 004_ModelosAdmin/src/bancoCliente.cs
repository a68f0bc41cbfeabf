/*
 * One database entry for a client, identified by codBancoCliente and tied to a cliente through
 * codCliente, described by tipo, stringConexao and provider text and an ativo flag.
 */
namespace ModelosAdmin
{
    public class bancoCliente
    {
        private int _codBancoCliente;

        public int codBancoCliente
        {
            get { return _codBancoCliente; }
            set { _codBancoCliente = value; }
        }
        private int _codCliente;

        public int codCliente
        {
            get { return _codCliente; }
            set { _codCliente = value; }
        }

        private string _tipo;

        public string tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }

        private string _stringConexao;

        public string stringConexao
        {
            get { return _stringConexao; }
            set { _stringConexao = value; }
        }

        /// <summary>
        /// Defaults to false, so an entry built without setting ativo reads as inactive.
        /// </summary>
        private bool _ativo;

        public bool ativo
        {
            get { return _ativo; }
            set { _ativo = value; }
        }

        private string _provider;

        public string provider
        {
            get { return _provider; }
            set { _provider = value; }
        }
    }
}
