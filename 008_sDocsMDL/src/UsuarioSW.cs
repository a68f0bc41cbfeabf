/*
 * Describes a user: id, name, CPF, email, birth date as text, issuer, IndContador with its CRC,
 * and the last access time.
 */
using System;

namespace sDocsMDL
{
    public class UsuarioSW
    {
        public int IdUsuario { get; set; }
        public string Nome { get; set; }
        public string CPF { get; set; }
        public string Email { get; set; }
        public string DtNascimento { get; set; }
        public string Emissor { get; set; }
        public bool IndContador { get; set; }
        public string CRC { get; set; }
        public DateTime UltimoAcesso { get; set; }
    }
}
