namespace sDocsLIB
{
    public class SerializacaoBinario
    {
        /// <summary>
        /// Delegates to QuaneVia, and the output can only be read back through the matching
        /// Deserializa.
        /// </summary>
        public static byte[] Serializa(object objeto)
        {
            return QuaneVia.SerializacaoBinario.Serializa(objeto);
        }
        public static object Deserializa(byte[] data)
        {
            return QuaneVia.SerializacaoBinario.Deserializa(data);
        }
    }
}
