/*
 * Plain record linking a user id to a project id, with the inclusion date and user. The exclusion
 * date and user are nullable, so a row can lack them.
 */
using System;
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class IntegrantesProjetoViewModel
    {
        public Int32 IdIntegranteProjeto { get; set; }
        public Int32 IdProjeto { get; set; }
        public Int32 IdUsuarioIntegrante { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public Int32 IdUsuarioInclusao { get; set; }
        public Int32? IdUsuarioExclusao { get; set; }
    }
}
