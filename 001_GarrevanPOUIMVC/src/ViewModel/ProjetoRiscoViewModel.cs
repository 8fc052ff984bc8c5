/*
 * Plain record for a project risk entry: description text, an inclusion date and user, and
 * nullable alteration and exclusion fields.
 */
using System;
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class ProjetoRiscoViewModel
    {
        public Int32 IdProjetoRisco { get; set; }
        public string DescricaoProjetoRisco { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public Int32 IdUsuarioInclusao { get; set; }
        public Int32? IdUsuarioAlteracao { get; set; }
        public Int32? IdUsuarioExclusao { get; set; }
    }
}
