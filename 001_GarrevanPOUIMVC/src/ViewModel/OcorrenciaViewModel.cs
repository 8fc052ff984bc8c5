/*
 * Holds only an id, with no other fields and no validation.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class OcorrenciaViewModel
    {
        public int IdOcorrencia { get; set; }

    }
}
