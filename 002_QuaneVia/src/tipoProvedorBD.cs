/*
 * Lists supported database providers; each member's Description attribute carries a provider name
 * string that code can read back through reflection.
 */
namespace QuaneVia
{
    public enum tipoProvedorBD
    {
        [System.ComponentModel.Description("System.Data.SqlClient")]
        SQLServer,
        [System.ComponentModel.Description("FirebirdSql.Data.FirebirdClient")]
        Firebird,
        [System.ComponentModel.Description("Oracle.DataAccess.Client")]
        Oracle,
        [System.ComponentModel.Description("MySql.Data.MySqlClient")]
        MySQL,
        [System.ComponentModel.Description("PostgreSql.Data.Client")]
        PostgreSql
    }
}
