// Stand-in for iTextSharp 5 (not served): the PDF objects the project builds, written as PDF
// syntax. Text is kept one char per byte (Latin-1) until it is written out.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UglyToad.PdfPig.Tokens;
using UglyToad.PdfPig.Writer;

namespace iTextSharp.text.pdf
{
    public abstract class PdfObject
    {
        internal abstract void Escrever(StringBuilder pdf);

        internal static string Latin1(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder(bytes.Length);
            foreach (byte b in bytes)
                sb.Append((char)b);
            return sb.ToString();
        }

        internal static byte[] Bytes(string latin1)
        {
            return latin1.Select(c => (byte)c).ToArray();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            Escrever(sb);
            return sb.ToString();
        }
    }

    public class PdfName : PdfObject
    {
        public static readonly PdfName CONTENTS = new PdfName("Contents");
        public static readonly PdfName ADOBE_PPKLITE = new PdfName("Adobe.PPKLite");
        public static readonly PdfName ETSI_CADES_DETACHED = new PdfName("ETSI.CAdES.detached");
        public static readonly PdfName ETSI_RFC3161 = new PdfName("ETSI.RFC3161");
        public static readonly PdfName TYPE = new PdfName("Type");
        public static readonly PdfName DOCTIMESTAMP = new PdfName("DocTimeStamp");

        internal readonly string Nome;

        /// <summary>
        /// Names of any length are accepted here, whereas iTextSharp's PdfName(string) throws when
        /// the name is longer than 127 characters.
        /// </summary>
        public PdfName(string name)
        {
            Nome = name;
        }

        internal override void Escrever(StringBuilder pdf)
        {
            pdf.Append('/');
            foreach (char c in Nome)
            {
                if (c < 0x21 || c > 0x7e || "#()<>[]{}/%".IndexOf(c) >= 0)
                    pdf.Append('#').Append(((int)c).ToString("X2"));
                else
                    pdf.Append(c);
            }
        }

        public override bool Equals(object obj)
        {
            return obj is PdfName && ((PdfName)obj).Nome == Nome;
        }

        public override int GetHashCode()
        {
            return Nome.GetHashCode();
        }
    }

    public class PdfString : PdfObject
    {
        internal readonly byte[] Dados;
        private bool hex;

        public PdfString(byte[] bytes)
        {
            Dados = bytes;
        }

        /// <summary>Text: PDFDocEncoding when it fits in Latin-1, else UTF-16BE with its mark.</summary>
        public PdfString(string value)
        {
            // Each character below 0x100 is stored as its own byte, with no PDFDocEncoding table.
            // Characters 0x80–0x9F therefore land on bytes that PDFDocEncoding reads as other
            // glyphs, where iTextSharp would fall back to UTF-16BE. Characters that PDFDocEncoding
            // holds above 0xFF, such as the bullet or the em dash, become UTF-16BE here, where
            // iTextSharp writes them as one byte.
            Dados = value.All(c => c < 0x100) ? Bytes(value) : new byte[] { 0xFE, 0xFF }.Concat(Encoding.BigEndianUnicode.GetBytes(value)).ToArray();
        }

        public PdfString SetHexWriting(bool hexWriting)
        {
            hex = hexWriting;
            return this;
        }

        internal override void Escrever(StringBuilder pdf)
        {
            if (hex)
            {
                pdf.Append('<');
                foreach (byte b in Dados)
                    pdf.Append(b.ToString("X2"));
                pdf.Append('>');
                return;
            }
            pdf.Append('(');
            foreach (byte b in Dados)
            {
                // Only parentheses, backslash, CR and LF are escaped here. iTextSharp also escapes
                // tab, backspace and form feed, which this stub writes out as raw bytes.
                if (b == '(' || b == ')' || b == '\\')
                    pdf.Append('\\').Append((char)b);
                else if (b == '\r')
                    pdf.Append("\\r");
                else if (b == '\n')
                    pdf.Append("\\n");
                else
                    pdf.Append((char)b);
            }
            pdf.Append(')');
        }
    }

    public class PdfDate : PdfString
    {
        public PdfDate(DateTime d) : base(Formatar(d))
        {
        }

        private static string Formatar(DateTime d)
        {
            TimeSpan fuso = TimeZoneInfo.Local.GetUtcOffset(d);
            return "D:" + d.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)
                + (fuso < TimeSpan.Zero ? "-" : "+") + fuso.Duration().Hours.ToString("00") + "'" + fuso.Duration().Minutes.ToString("00") + "'";
        }
    }

    public class PdfDictionary : PdfObject
    {
        internal readonly List<KeyValuePair<PdfName, PdfObject>> Itens = new List<KeyValuePair<PdfName, PdfObject>>();

        public void Put(PdfName key, PdfObject value)
        {
            Itens.RemoveAll(i => i.Key.Equals(key));
            if (value != null)
                Itens.Add(new KeyValuePair<PdfName, PdfObject>(key, value));
        }

        internal void Put(string key, PdfObject value)
        {
            Put(new PdfName(key), value);
        }

        internal PdfObject Get(string key)
        {
            return Itens.Where(i => i.Key.Nome == key).Select(i => i.Value).FirstOrDefault();
        }

        /// <summary>A dictionary read from the document, its entries kept as they are.</summary>
        internal static PdfDictionary De(DictionaryToken token)
        {
            PdfDictionary d = new PdfDictionary();
            if (token != null)
                foreach (KeyValuePair<string, IToken> kv in token.Data)
                    d.Put(kv.Key, new PdfToken(kv.Value));
            return d;
        }

        internal override void Escrever(StringBuilder pdf)
        {
            pdf.Append("<<");
            foreach (KeyValuePair<PdfName, PdfObject> i in Itens)
            {
                i.Key.Escrever(pdf);
                pdf.Append(' ');
                i.Value.Escrever(pdf);
            }
            pdf.Append(">>");
        }
    }

    public class PdfSignature : PdfDictionary
    {
        public PdfSignature(PdfName filter, PdfName subFilter)
        {
            Put(PdfName.TYPE, new PdfName("Sig"));
            Put("Filter", filter);
            Put("SubFilter", subFilter);
        }

        public string Reason { set { Put("Reason", value == null ? null : new PdfString(value)); } }
        public string Location { set { Put("Location", value == null ? null : new PdfString(value)); } }
        public string Contact { set { Put("ContactInfo", value == null ? null : new PdfString(value)); } }
        public PdfDate Date { set { Put("M", value); } }

        public string SignatureCreator
        {
            set
            {
                if (value == null)
                    return;
                PdfDictionary app = new PdfDictionary();
                app.Put("Name", new PdfName(value));
                PdfDictionary build = new PdfDictionary();
                build.Put("App", app);
                Put("Prop_Build", build);
            }
        }
    }

    internal class PdfArray : PdfObject
    {
        internal readonly List<PdfObject> Itens = new List<PdfObject>();

        internal PdfArray(IEnumerable<PdfObject> itens)
        {
            Itens.AddRange(itens);
        }

        internal override void Escrever(StringBuilder pdf)
        {
            pdf.Append('[');
            for (int i = 0; i < Itens.Count; i++)
            {
                if (i > 0)
                    pdf.Append(' ');
                Itens[i].Escrever(pdf);
            }
            pdf.Append(']');
        }
    }

    /// <summary>Numbers, references and other text written as it is.</summary>
    internal class PdfLiteral : PdfObject
    {
        private readonly string texto;

        internal PdfLiteral(string texto)
        {
            this.texto = texto;
        }

        internal static PdfLiteral Numero(double n)
        {
            return new PdfLiteral(n.ToString("0.####", CultureInfo.InvariantCulture));
        }

        internal static PdfLiteral Ref(long numero, int geracao = 0)
        {
            return new PdfLiteral(numero + " " + geracao + " R");
        }

        internal override void Escrever(StringBuilder pdf)
        {
            pdf.Append(texto);
        }
    }

    /// <summary>An object as PdfPig read it from the document, written back as it was.</summary>
    internal class PdfToken : PdfObject
    {
        internal readonly IToken Token;

        internal PdfToken(IToken token)
        {
            Token = token;
        }

        internal override void Escrever(StringBuilder pdf)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                TokenWriter.Instance.WriteToken(Token, ms);
                pdf.Append(Latin1(ms.ToArray()));
            }
        }
    }

    public class PdfDeveloperExtension
    {
        public static readonly PdfDeveloperExtension ESIC_1_7_EXTENSIONLEVEL2 = new PdfDeveloperExtension("ESIC", "1.7", 2);
        public static readonly PdfDeveloperExtension ESIC_1_7_EXTENSIONLEVEL5 = new PdfDeveloperExtension("ESIC", "1.7", 5);

        internal readonly string Prefixo, Versao;
        internal readonly int Nivel;

        private PdfDeveloperExtension(string prefixo, string versao, int nivel)
        {
            Prefixo = prefixo;
            Versao = versao;
            Nivel = nivel;
        }
    }

    public class PdfEncryption
    {
        /// <summary>A new, unique 16-byte document id.</summary>
        public static byte[] CreateDocumentId()
        {
            using (MD5 md5 = MD5.Create())
                return md5.ComputeHash(Encoding.ASCII.GetBytes(Guid.NewGuid().ToString() + DateTime.Now.Ticks));
        }
    }
}
