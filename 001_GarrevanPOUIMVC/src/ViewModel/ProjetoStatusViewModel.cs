/*
 * Plain record for a project status entry: description text, an inclusion date and user, and
 * nullable alteration fields.
 */
using System;
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class ProjetoStatusViewModel
    {
        public Int32 IdProjetoStatus { get; set; }
        public string DescricaoProjetoStatus { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public Int32 IdUsuarioInclusao { get; set; }
        public Int32? IdUsuarioAlteracao { get; set; }
    }
}
