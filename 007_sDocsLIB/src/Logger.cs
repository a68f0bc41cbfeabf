/*
 * Records a code by creating or overwriting an empty .txt file named after it in a fixed
 * directory. The int and string overloads build the same path.
 */
using System;
using System.IO;

namespace sDocsLIB
{
    public static class Logger
    {
        public static void Logar(int codigo)
        {
            var caminho = @"c:\out\log rendato\" + codigo + ".txt";
            File.WriteAllText(caminho, String.Empty);
        }
        public static void Logar(string codigo)
        {
            var caminho = @"c:\out\log rendato\" + codigo + ".txt";
            File.WriteAllText(caminho, String.Empty);
        }
    }
}
