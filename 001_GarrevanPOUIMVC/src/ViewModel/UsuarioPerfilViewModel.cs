/*
 * Join record linking an IdUsuario to an IdPerfil. It keeps creator and last-changer ids,
 * timestamps and IP strings for auditing.
 */
using System;
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class UsuarioPerfilViewModel
    {
        public int IdUsuarioPerfil { get; set; }
        public int IdUsuario { get; set; }
        public int IdPerfil { get; set; }
        public DateTime DataCriacao { get; set; }
        /// <summary>
        /// Nullable ids allow a row with no recorded creator or changer. DataCriacao is required.
        /// </summary>
        public int? IdUsuarioCriacao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public int? IdUsuarioAlteracao { get; set; }
        public string IPCriacao { get; set; }
        public string IPAlteracao { get; set; }
    }
}
