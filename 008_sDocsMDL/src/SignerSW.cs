/*
 * Describes one signer: identity, email, a public key as text, whether credits were received, and
 * an attribute OID with its name.
 */
namespace sDocsMDL
{
    public class SignerSW
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string CPFCNPJ { get; set; }
        public string Email { get; set; }
        public string PublicKey { get; set; }
        public bool RecebeuCreditos { get; set; }
        public string OidAtributo { get; set; }
        public string NomeAtributo { get; set; }
    }
}
