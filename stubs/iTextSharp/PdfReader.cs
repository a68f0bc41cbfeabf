// Stand-in for iTextSharp 5 (not served): reads a PDF's structure through PdfPig (served).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using iTextSharp.text.pdf.security;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Tokens;

namespace iTextSharp.text.pdf
{
    public class PdfReader
    {
        internal readonly byte[] Dados;
        internal readonly PdfDocument Documento;
        private AcroFields campos;

        public PdfReader(byte[] pdfIn)
        {
            Dados = pdfIn;
            Documento = PdfDocument.Open(pdfIn, new ParsingOptions { UseLenientParsing = false, SkipMissingFonts = true });
        }

        public int NumberOfPages
        {
            get { return Documento.NumberOfPages; }
        }

        public AcroFields AcroFields
        {
            get { return campos ?? (campos = new AcroFields(this)); }
        }

        internal DictionaryToken Catalogo
        {
            get { return Documento.Structure.Catalog.CatalogDictionary; }
        }

        internal IndirectReference Raiz
        {
            get { return Documento.Structure.Trailer.Root; }
        }

        internal int Tamanho
        {
            get { return Documento.Structure.Trailer.Size; }
        }

        /// <summary>The offset after the last "startxref": the /Prev of an update.</summary>
        internal long UltimoXref
        {
            get
            {
                string fim = Encoding.ASCII.GetString(Dados, Math.Max(0, Dados.Length - 1024), Math.Min(1024, Dados.Length));
                int i = fim.LastIndexOf("startxref", StringComparison.Ordinal) + "startxref".Length;
                return long.Parse(new string(fim.Substring(i).Trim().TakeWhile(char.IsDigit).ToArray()));
            }
        }

        internal IToken Resolver(IToken token)
        {
            while (token is IndirectReferenceToken)
                token = Documento.Structure.GetObject(((IndirectReferenceToken)token).Data).Data;
            return token;
        }

        internal T Item<T>(DictionaryToken dic, string chave) where T : class, IToken
        {
            IToken valor;
            return dic != null && dic.Data.TryGetValue(chave, out valor) ? Resolver(valor) as T : null;
        }

        /// <summary>The reference of page n (1-based), walking the page tree.</summary>
        internal IndirectReference Pagina(int n)
        {
            List<IndirectReference> paginas = new List<IndirectReference>();
            Percorrer(((IndirectReferenceToken)Catalogo.Data["Pages"]).Data, paginas);
            return paginas[n - 1];
        }

        private void Percorrer(IndirectReference no, List<IndirectReference> paginas)
        {
            DictionaryToken dic = (DictionaryToken)Resolver(new IndirectReferenceToken(no));
            ArrayToken filhos = Item<ArrayToken>(dic, "Kids");
            if (filhos == null)
                paginas.Add(no);
            else
                foreach (IToken filho in filhos.Data)
                    Percorrer(((IndirectReferenceToken)filho).Data, paginas);
        }
    }

    /// <summary>The signature fields of the document that hold a signature, oldest first.</summary>
    public class AcroFields
    {
        internal class Assinatura
        {
            internal string Nome;
            internal byte[] Contents;
            internal long[] ByteRange;
            internal string SubFilter;
        }

        internal readonly List<Assinatura> Assinaturas = new List<Assinatura>();

        internal AcroFields(PdfReader reader)
        {
            DictionaryToken form = reader.Item<DictionaryToken>(reader.Catalogo, "AcroForm");
            ArrayToken fields = reader.Item<ArrayToken>(form, "Fields");
            if (fields != null)
                foreach (IToken f in fields.Data)
                    Ler(reader, f, null, null);
            Assinaturas.Sort((a, b) => (a.ByteRange[2] + a.ByteRange[3]).CompareTo(b.ByteRange[2] + b.ByteRange[3]));
        }

        private void Ler(PdfReader reader, IToken token, string pai, string tipoPai)
        {
            DictionaryToken campo = reader.Resolver(token) as DictionaryToken;
            if (campo == null)
                return;
            StringToken t = reader.Item<StringToken>(campo, "T");
            string nome = t == null ? pai : pai == null ? t.Data : pai + "." + t.Data;
            NameToken ft = reader.Item<NameToken>(campo, "FT");
            string tipo = ft != null ? ft.Data : tipoPai;
            ArrayToken filhos = reader.Item<ArrayToken>(campo, "Kids");
            if (filhos != null)
                foreach (IToken filho in filhos.Data)
                    Ler(reader, filho, nome, tipo);
            DictionaryToken v = reader.Item<DictionaryToken>(campo, "V");
            if (tipo != "Sig" || v == null)
                return;
            IToken contents = reader.Resolver(v.Data["Contents"]);
            NameToken sub = reader.Item<NameToken>(v, "SubFilter");
            Assinaturas.Add(new Assinatura
            {
                Nome = nome,
                Contents = contents is HexToken ? ((HexToken)contents).Bytes.ToArray() : ((StringToken)contents).GetBytes(),
                ByteRange = reader.Item<ArrayToken>(v, "ByteRange").Data.Select(n => ((NumericToken)reader.Resolver(n)).Long).ToArray(),
                SubFilter = sub == null ? null : sub.Data,
            });
        }

        public List<string> GetSignatureNames()
        {
            return Assinaturas.Select(a => a.Nome).ToList();
        }

        public PdfPKCS7 VerifySignature(string name)
        {
            // A name with no signed field makes First throw here, where iTextSharp's
            // VerifySignature returns null. The bytes in the byte range are never hashed either,
            // so the PdfPKCS7 returned cannot check the signature's integrity the way iTextSharp's
            // Verify does.
            Assinatura a = Assinaturas.First(s => s.Nome == name);
            return new PdfPKCS7(a.Contents, a.SubFilter == PdfName.ETSI_RFC3161.Nome);
        }
    }
}
