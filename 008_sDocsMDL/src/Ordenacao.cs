/*
 * Holds grid paging state (current page, row count, total, sort order, rows as untyped objects,
 * filter text) and a Filtro with a name, a main value and an alternative value.
 */
using System.Collections.Generic;

namespace sDocsMDL
{
    public class OrdenacaoGrid
    {
        public int current { get; set; }
        public string OrderBy { get; set; }
        public int rowCount { get; set; }
        public List<object> rows { get; set; }
        public int total { get; set; }
        public string filtro { get; set; }

    }

    public class Filtro
    {
        public string NomeFitro { get; set; }
        public string ValorCampoPrincipal { get; set; }
        public string ValorCampoAlternativo { get; set; }

    }
}
