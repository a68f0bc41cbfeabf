/*
 * Reports a processing outcome: an id, a status, error text and result bytes.
 */
namespace sDocsMDL
{
    public enum StatusProcessamentoAssinatura
    {
        Pendente = 1,
        /// <summary>
        /// Numbering continues from Pendente, so Concluido is 2, Erro 3 and Concluido_Atencao 4.
        /// </summary>
        Concluido,
        Erro,
        Concluido_Atencao
    }

    public class RetornoProcessamento
    {
        public int Id { get; set; }
        public StatusProcessamentoAssinatura Status { get; set; }
        public string Erro { get; set; }
        public byte[] Resultado { get; set; }
    }
}
