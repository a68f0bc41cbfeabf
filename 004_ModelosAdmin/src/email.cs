/*
 * An email address tagged with a tipoEmail, which the only constructor requires up front.
 */
namespace ModelosAdmin
{
    public class Email
    {
        public string enderecoEmail { get; set; }

        public tipoEmail tipo { get; set; }

        public Email(tipoEmail tpEmail)
        {
            tipo = tpEmail;
        }

    }
}
