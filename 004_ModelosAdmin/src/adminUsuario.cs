/*
 * Holds an admin user record: numeric code, name, function, a thumbprint string, a user-type code
 * and a CPF string. Properties are plain pass-throughs to private fields, so no format is enforced
 * on Cpf or thumbPrint.
 */
namespace ModelosAdmin
{
    public class adminUsuario
    {
        private int _codAdminUsuario;
        public int codAdminUsuario
        {
            get { return _codAdminUsuario; }
            set { _codAdminUsuario = value; }
        }

        private string _nome;
        public string nome
        {
            get { return _nome; }
            set { _nome = value; }
        }

        private string _funcao;
        public string funcao
        {
            get { return _funcao; }
            set { _funcao = value; }
        }

        private string _thumbPrint;
        public string thumbPrint
        {
            get { return _thumbPrint; }
            set { _thumbPrint = value; }
        }

        /// <summary>
        /// Stores a type code as a bare int; no link to adminUsuarioTipo is enforced here.
        /// </summary>
        private int _codUsuarioTipo;
        public int codUsuarioTipo
        {
            get { return _codUsuarioTipo; }
            set { _codUsuarioTipo = value; }
        }

        private string _Cpf;
        public string Cpf
        {
            get { return _Cpf; }
            set { _Cpf = value; }
        }
    }
}
