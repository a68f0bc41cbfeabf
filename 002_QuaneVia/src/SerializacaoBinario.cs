/*
 * Converts objects to and from byte arrays with BinaryFormatter. Every failure is wrapped in an
 * EvbeRen that keeps the original exception as inner and adds a short explanatory text. One
 * Deserializa overload installs a binder that rewrites a namespace inside each type name before
 * resolving it. That lets data written with types in one namespace be read into types in another
 * namespace.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace QuaneVia
{
    /// <summary>
    /// Classe que trata os insumos passados em forma de Objeto e Byte[]
    /// </summary>
    public class SerializacaoBinario
    {
        /// <summary>
        /// Serializa o objeto passado em um array de bytes
        /// </summary>
        /// <param name="obj">Objeto a ser serializado</param>        
        /// <returns>Array de bytes serializado</returns>
        public static byte[] Serializa(object obj)
        {
            try
            {               
                // Every object in the graph must be marked serializable; otherwise Serialize
                // throws, and the error is rethrown as EvbeRen.
                BinaryFormatter bf = new BinaryFormatter();
                MemoryStream ms = new MemoryStream();
                bf.Serialize(ms, obj);
                // ToArray copies the entire stream contents, whatever the stream's current
                // position.
                return ms.ToArray();
            }
            catch (Exception exp)
            {
                throw new EvbeRen("Erro em QuaneVia.SerializacaoBinario.Serializa(): " + exp.Message, exp, "Não foi possível serializar o objeto.", "", "");
            }
        }

        /// <summary>
        /// Devolve o objeto d serializado
        /// </summary>
        /// <param name="b">Array de bytes binario a ser deserializado</param>        
        /// <returns>Obeto deserializado</returns>
        public static object Deserializa(byte[] b)
        {
            try
            {
                // A null array returns null instead of throwing. An empty array still reaches
                // Deserialize, fails there and is wrapped in EvbeRen.
                if (b != null)
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    object obj = bf.Deserialize(new MemoryStream(b));
                    return obj;
                }
                else return null;
            }
            catch (Exception exp)
            {
                throw new EvbeRen("Erro em QuaneVia.SerializacaoBinario.Deserializa(): " + exp.Message, exp, "Não foi possível deserializar o objeto.", "", "");
            }
        }

        public static T Deserializa<T>(byte[] b)
        {
            try
            {
                // Null input yields default(T): null for reference types, zero or an empty struct
                // for value types.
                if (b != null)
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // If the stored object is not a T, the cast throws InvalidCastException, which
                    // is also wrapped in EvbeRen.
                    var obj = (T)bf.Deserialize(new MemoryStream(b));
                    return obj;
                }
                else
                    return default(T);
            }
            catch (Exception exp)
            {
                throw new EvbeRen("Erro em QuaneVia.SerializacaoBinario.Deserializa(): " + exp.Message, exp, "Não foi possível deserializar o objeto.", "", "");
            }
        }
        
        /// <summary>
        /// Devolve o objeto deserializado, trocando o namespace
        /// </summary>
        /// <param name="b">Array de bytes binario a ser deserializado</param>        
        /// <returns>Obeto deserializado</returns>
        public static object Deserializa(byte[] b, string namespaceV1, string namespaceV2)
        {
            try
            {
                if (b != null)
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // The binder is consulted for each type named in the stream, not only the root
                    // object's type.
                    bf.Binder = new VersaoNamespace_DeserializationBinder(namespaceV1, namespaceV2);

                    object obj = bf.Deserialize(new MemoryStream(b));
                    return obj;
                }
                else return null;
            }
            catch (Exception exp)
            {
                throw new EvbeRen("Erro em QuaneVia.SerializacaoBinario.Deserializa(): " + exp.Message, exp, "Não foi possível deserializar o objeto.", "", "");
            }
        }

        private static string encrypts(string dado)
        {
            return dado;
        }

        private static string decrypts(string dado)
        {
            return dado;
        }

        /// <summary>
        /// Classe utilizada para trocar o namespace da classe que esta sendo serializada
        /// </summary>
        private sealed class VersaoNamespace_DeserializationBinder : System.Runtime.Serialization.SerializationBinder
        {
            private string namespaceOld = null;
            private string namespaceNew = null;

            /// <summary>
            /// Both namespaces are stored exactly as given; BindToType uses them for plain
            /// substring replacement.
            /// </summary>
            public VersaoNamespace_DeserializationBinder(string nsV1, string nsV2)
            {
                namespaceOld = nsV1;
                namespaceNew = nsV2;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Every occurrence of the old namespace in the type name is replaced, including
                // occurrences inside generic arguments. For example, with "A.V1" to "A.V2",
                // "A.V1.Nota" becomes "A.V2.Nota". A null or empty old namespace makes Replace
                // throw.
                typeName = typeName.Replace(namespaceOld, namespaceNew);

                // The type is resolved by the new name in the assembly the stream recorded.
                // Type.GetType returns null when no such type exists.
                return Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));
            }
        }
    }
}
