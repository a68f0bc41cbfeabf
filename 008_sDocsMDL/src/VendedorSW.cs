/*
 * Holds a numeric id with a CPF and a name as text.
 */
using System;

namespace sDocsMDL
{
    public class VendedorSW
    {
        public int idVendedor { get; set; }
        public String CPF { get; set; }
        public String Nome { get; set; }
    }
}
