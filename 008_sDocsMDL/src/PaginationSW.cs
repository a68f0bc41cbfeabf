/*
 * Represents one numbered page entry; GetList builds the whole list.
 */
using System;
using System.Collections.Generic;

namespace sDocsMDL
{
    public class PaginationSW
    {
        public int Pagina { get; set; }
        public bool Selected { get; set; }


        /// <summary>
        /// Pages are numbered from 1, while selectedPageIndex counts from 0: GetList(3, 1) gives
        /// pages 1, 2 and 3 with page 2 selected. A count of 0 or less gives an empty list, and an
        /// index outside the range selects none.
        /// </summary>
        public static List<PaginationSW> GetList(int numeroPaginas, int selectedPageIndex = 0)
        {
            List<PaginationSW> lstPaginacao = null;

            try
            {
                lstPaginacao = new List<PaginationSW>();

               
                for (int i = 0; i < numeroPaginas; i++)
                {
                    PaginationSW paginacaoSW = new PaginationSW();
                    paginacaoSW.Pagina = i + 1;
                    paginacaoSW.Selected = i == selectedPageIndex;

                    lstPaginacao.Add(paginacaoSW);
                }

             
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return lstPaginacao;
        }

    }
}
