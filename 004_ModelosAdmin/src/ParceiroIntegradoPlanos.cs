/*
 * Plan entry nested in ParceiroIntegrado.Planos that links codPlano to codAplicacao with a
 * FatorMultiplicacao and ValorPlano, all serialized as data members.
 */
using System;
using System.Runtime.Serialization;

namespace ModelosAdmin
{
    [Serializable]
    [DataContract]
    public class ParceiroIntegradoPlanos
    {
        [DataMember]
        public int codPlano { get; set; }
        [DataMember]
        public int codAplicacao { get; set; }
        [DataMember]
        public double FatorMultiplicacao { get; set; }
        [DataMember]
        public double ValorPlano { get; set; }
    }
}
