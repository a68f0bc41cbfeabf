/*
 * Link record that ties a codCliente to a webServiceSafeWeb entry through codWebServiceSafeWeb,
 * under its own codAcessoWebServiceSafeWeb key. All three are ints that read 0 until set.
 */
namespace ModelosAdmin
{
    public class acessoWebServiceSafeWeb
    {
        private int _codAcessoWebServiceSafeWeb;

        public int codAcessoWebServiceSafeWeb
        {
            get { return _codAcessoWebServiceSafeWeb; }
            set { _codAcessoWebServiceSafeWeb = value; }
        }
        private int _codCliente;
        public int codCliente
        {
            get { return _codCliente; }
            set { _codCliente = value; }
        }
        private int _codWebServiceSafeWeb;
        public int codWebServiceSafeWeb
        {
            get { return _codWebServiceSafeWeb; }
            set { _codWebServiceSafeWeb = value; }
        }
    }
}
