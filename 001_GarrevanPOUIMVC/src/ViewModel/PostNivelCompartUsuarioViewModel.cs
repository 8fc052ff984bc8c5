/*
 * Join record pairing an IdPost with an IdNivelCompartilhamento under its own id.
 */
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class PostNivelCompartUsuarioViewModel
    {
        public int IdPostNivelCompartilhamento { get; set; }
        public int IdPost { get; set; }
        public int IdNivelCompartilhamento { get; set; }
    }
}
