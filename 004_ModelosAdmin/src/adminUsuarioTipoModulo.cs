/*
 * Pairs a module code with a user-type code as two bare ints; nothing here rejects duplicate pairs
 * or codes that match no record.
 */
namespace ModelosAdmin
{
    public class adminUsuarioTipoModulo
    {
        private int _codAdminModulo;
        public int codAdminModulo
        {
            get { return _codAdminModulo; }
            set { _codAdminModulo = value; }
        }

        private int _codAdminUsuarioTipo;
        public int codAdminUsuarioTipo
        {
            get { return _codAdminUsuarioTipo; }
            set { _codAdminUsuarioTipo = value; }
        }
    }
}
