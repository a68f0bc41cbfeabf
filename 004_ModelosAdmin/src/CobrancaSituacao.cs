/*
 * Three enums with explicit integer values for billing state, contract state and email kind; the
 * explicit numbers stay fixed if members are reordered.
 */
using System;

namespace ModelosAdmin
{
    [Serializable]
    public enum cobrancaSituacao
    {
        NãoGerarCobranca = 0,
        GerarCobranca = 1,
        AguardandoEmissao = 2,
        GerarCobrancaOutraEmpresa = 3
    }

    [Serializable]
    public enum contratoSituacao
    {
        Bloqueado = 0,
        Ativo = 1,
        Distrato = 2
    }

    public enum tipoEmail
    {
        Admin1 = 0,
        Admin2 = 1,
        Cobranca = 2,
        NFe = 3
    }

}
