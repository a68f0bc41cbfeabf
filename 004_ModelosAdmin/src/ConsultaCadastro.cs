/*
 * Plain data holders for schema, sefaz and prefeitura web service catalogues. Each class is only
 * get/set properties with no logic or validation, so unset ints read 0 and unset strings read
 * null. The classes never hold references to one another. They link only by equal integer codes,
 * such as codWebServiceSefaz in sefaz, webServiceSefaz and webService, or codSchema in
 * schemaArquivo and sefaz against schema. Nothing here enforces those links, so code that joins
 * the lists must handle a code with no match.
 */
namespace ModelosAdmin
{
    /// <summary>
    /// dataValidade is text, not DateTime, so parsing it or comparing it with a date is left to the
    /// caller.
    /// </summary>
    public class schema
    {
        private int _codSchema;

        public int codSchema
        {
            get { return _codSchema; }
            set { _codSchema = value; }
        }
        private string _nomeSchema;

        public string nomeSchema
        {
            get { return _nomeSchema; }
            set { _nomeSchema = value; }
        }
        private string _versaoSchema;

        public string versaoSchema
        {
            get { return _versaoSchema; }
            set { _versaoSchema = value; }
        }
        private string _dataValidade;

        public string dataValidade
        {
            get { return _dataValidade; }
            set { _dataValidade = value; }
        }

    }

    /// <summary>
    /// One file of a schema, linked by codSchema, so several entries can share one schema;
    /// versaoArquivo is not compared with schema.versaoSchema here.
    /// </summary>
    public class schemaArquivo
    {
        private int _codSchemaArquivo;

        public int codSchemaArquivo
        {
            get { return _codSchemaArquivo; }
            set { _codSchemaArquivo = value; }
        }
        private int _codSchema;

        public int codSchema
        {
            get { return _codSchema; }
            set { _codSchema = value; }
        }
        private string _nomeArquivo;

        public string nomeArquivo
        {
            get { return _nomeArquivo; }
            set { _nomeArquivo = value; }
        }
        private string _versaoArquivo;

        public string versaoArquivo
        {
            get { return _versaoArquivo; }
            set { _versaoArquivo = value; }
        }
    }

    /// <summary>
    /// Each int here matches by value a code of the same name in another class: codSchema in
    /// schema, codUF in UF, and codWebServiceSefaz in webServiceSefaz, whose webService entries
    /// hold the endpoints.
    /// </summary>
    public class sefaz
    {
        private int _codSefaz;

        public int codSefaz
        {
            get { return _codSefaz; }
            set { _codSefaz = value; }
        }

        /// <summary>
        /// nomeSefaz reads and writes _nome, so reflection over fields sees _nome, not nomeSefaz.
        /// </summary>
        private string _nome;
        public string nomeSefaz
        {
            get { return _nome; }
            set { _nome = value; }
        }

        private int _codSchema;
        

        public int codSchema
        {
            get { return _codSchema; }
            set { _codSchema = value; }
        }
      

     

        private int _codUF;

    

        public int codUF
        {
            get { return _codUF; }
            set { _codUF = value; }
        }
        private int _codWebServiceSefaz;

        
        public int codWebServiceSefaz
        {
            get { return _codWebServiceSefaz; }
            set { _codWebServiceSefaz = value; }
        }
    }

    /// <summary>
    /// Groups endpoints: webService entries with the same codWebServiceSefaz value belong to it.
    /// </summary>
    public class webServiceSefaz 
    {
        private int _codWebServiceSefaz;

     
        public int codWebServiceSefaz
        {
            get { return _codWebServiceSefaz; }
            set { _codWebServiceSefaz = value; }
        }
     
        private string _nome;


        public string nome
        {
            get { return _nome; }
            set { _nome = value; }
        }
       
    }

    /// <summary>
    /// One endpoint with a production and a homologacao address, plus classe and webMethod as text;
    /// choosing which address to use is left to the caller.
    /// </summary>
    public class webService
    {
        private int _codWebService;

     
        public int codWebService
        {
            get { return _codWebService; }
            set { _codWebService = value; }
        }
     
        private string _nome;
      

     
        public string nome
        {
            get { return _nome; }
            set { _nome = value; }
        }
     
        private int _codWebServiceSefaz;


   
        public int codWebServiceSefaz
        {
            get { return _codWebServiceSefaz; }
            set { _codWebServiceSefaz = value; }
        }
      

        /// <summary>
        /// Returned as stored, with no address check, so a null or malformed value only fails where
        /// it is used.
        /// </summary>
        private string _enderecoProducao;
        
        public string enderecoProducao
        {
            get { return _enderecoProducao; }
            set { _enderecoProducao = value; }
        }
      
        private string _enderecoHomologacao;
      
        public string enderecoHomologacao
        {
            get { return _enderecoHomologacao; }
            set { _enderecoHomologacao = value; }
        }
       

        /// <summary>
        /// classe and webMethod are unchecked text; a misspelling shows up only when something uses
        /// them.
        /// </summary>
        private string _classe;

    
        public string classe
        {
            get { return _classe; }
            set { _classe = value; }
        }

        private string _webMethod;


        public string webMethod
        {
            get { return _webMethod; }
            set { _webMethod = value; }
        }
        
    }

    /// <summary>
    /// Like schema but with its own code, codSchemaAbrasf; its name and version properties sit on
    /// fields named _nomeSchema and _versaoSchema.
    /// </summary>
    public class schemaAbrasf
    {
        public int codSchemaAbrasf { get; set; }

        private string _nomeSchema;

        public string nomeSchemaAbrasf
        {
            get { return _nomeSchema; }
            set { _nomeSchema = value; }
        }

        private string _versaoSchema;

        public string versaoSchemaAbrasf
        {
            get { return _versaoSchema; }
            set { _versaoSchema = value; }
        }

        private string _dataValidade;
        
        public string dataValidade
        {
            get { return _dataValidade; }
            set { _dataValidade = value; }
        }

    }

    /// <summary>
    /// A file of a schemaAbrasf, linked by codSchemaAbrasf; it adds NameSpace, free text stored
    /// without any check.
    /// </summary>
    public class schemaAbrasfArquivo
    {
        public int codSchemaAbrasfArquivo { get; set; }

        public int codSchemaAbrasf { get; set; }

        private string _nomeArquivo;

        public string nomeArquivo
        {
            get { return _nomeArquivo; }
            set { _nomeArquivo = value; }
        }
     
        private string _versaoArquivo;

  
        public string versaoArquivo
        {
            get { return _versaoArquivo; }
            set { _versaoArquivo = value; }
        }

        private string _nameSpace;

        public string NameSpace
        {
            get { return _nameSpace; }
            set { _nameSpace = value; }
        }

    }

    /// <summary>
    /// Mirrors sefaz at the prefeitura level: codMunicipio matches Municipio.codMunicipio and
    /// codWebServicePrefeitura matches webServicePrefeitura, both by value only.
    /// </summary>
    public class prefeitura
    {
        public int codPrefeitura { get; set; }

        public string nome { get; set; }

        public int codSchema { get; set; }

        public int codMunicipio { get; set; }

        public int codWebServicePrefeitura { get; set; }
    }

    public class webServicePrefeitura
    {
        public int codWebServicePrefeitura { get; set; }

        public string nome { get; set; }
    }

    /// <summary>
    /// Same shape as webService, but grouped by codWebServicePrefeitura instead of
    /// codWebServiceSefaz; the two share no base type, so a change to one does not reach the other.
    /// </summary>
    public class webServicePrefeituraEndereco
    {
        private int _codWebService;

        public int codWebService
        {
            get { return _codWebService; }
            set { _codWebService = value; }
        }

        private string _nome;

        public string nome
        {
            get { return _nome; }
            set { _nome = value; }
        }

        public int codWebServicePrefeitura { get; set; }

        private string _enderecoProducao;

        public string enderecoProducao
        {
            get { return _enderecoProducao; }
            set { _enderecoProducao = value; }
        }

        private string _enderecoHomologacao;

        public string enderecoHomologacao
        {
            get { return _enderecoHomologacao; }
            set { _enderecoHomologacao = value; }
        }


        private string _classe;


        public string classe
        {
            get { return _classe; }
            set { _classe = value; }
        }

        private string _webMethod;


        public string webMethod
        {
            get { return _webMethod; }
            set { _webMethod = value; }
        }

    }

}
