/*
 * Names the kinds of values a database field can be tagged with.
 */
using System;

namespace QuaneVia
{
    public enum tipoDadoBD
    {
        VarChar,
        Numeric,
        Integer,
        Boolean,
        Binary,
        DateTime,
        Xml
    }
}
