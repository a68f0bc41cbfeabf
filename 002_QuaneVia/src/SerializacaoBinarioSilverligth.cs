/*
 * Declares static Serialize and Deserialize methods between object and byte array; each returns
 * null.
 */
using System;

namespace QuaneVia
{
    public class SerializacaoBinarioSilverligth
    {
        public static byte[] Serialize(Object Object)
        {
            return null;
        }

        public static Object Deserialize(byte[] ByteArray)
        {
            return null;
        }
    }
}
