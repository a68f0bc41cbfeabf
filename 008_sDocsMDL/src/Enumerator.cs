/*
 * Defines operation and environment codes; TipoOperacao and AmbienteEnum set explicit numbers, and
 * AmbienteEnum jumps from 3 to 6.
 */
namespace sDocsMDL
{
    public enum TipoOperacao
    {
        Assinatura = 1,
        Guarda = 2
    }

    /// <summary>
    /// No values are given, so members number 0 to 5 in declaration order.
    /// </summary>
    public enum Operation {
        GenerateObjectToSign,
        AppendSignatureToObject,
        GenerateDebitAttributeCertificate,
        AppendSignatureToAttributeCertificate,
        WithdrawFromWallet,
        FinishSignature
    };

    public enum AmbienteEnum
    {
        Garnetix = 1,
        Tabelionato = 2,
        GarnetixHomologacao = 3,
        Prirarex = 6
    }
}
