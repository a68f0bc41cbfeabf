/*
 * Holds a user type as a numeric code and a name, each stored in a private field behind a plain
 * property.
 */
namespace ModelosAdmin
{
    public class adminUsuarioTipo
    {
        private int _codAdminUsuarioTipo;
        public int codAdminUsuarioTipo
        {
            get { return _codAdminUsuarioTipo; }
            set { _codAdminUsuarioTipo = value; }
        }

        private string _nome;
        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }
    }
}
