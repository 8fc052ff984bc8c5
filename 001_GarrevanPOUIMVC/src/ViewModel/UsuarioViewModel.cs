/*
 * User model for forms and lists. Nome, Funcional, Racf and Email are required, Email is typed for
 * email editor templates, and a per-user bool flag plus profile and area ids travel with each
 * record.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class UsuarioViewModel
    {
        public int IdUsuario { get; set; }

        [Required(ErrorMessage = "Nome obrigatório")]
        [DisplayName("Nome")]
        public string Nome { get; set; }

        [Required(ErrorMessage = "Funcional obrigatória")]
        [DisplayName("Funcional")]
        public string Funcional { get; set; }

        [Required(ErrorMessage = "Racf obrigatório")]
        [DisplayName("Racf")]
        public string Racf { get; set; }

        public bool Ativo { get; set; }
        public bool Master { get; set; }
        public string Telefone { get; set; }
        public string Cargo { get; set; }
        /// <summary>
        /// DataCriacao is nullable, but DataInclusao and DataAlteracao are not, so those two
        /// default to DateTime.MinValue when unset.
        /// </summary>
        public DateTime? DataCriacao { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime DataAlteracao { get; set; }

        /// <summary>
        /// DataType.EmailAddress only steers display and editor templates. It does not check the
        /// address format, so any non-empty string passes validation.
        /// </summary>
        [Required(ErrorMessage = "Email obrigatório")]
        [DisplayName("Email")]
        [DataTypeAttribute(DataType.EmailAddress)]
        public string Email { get; set; }
        public DateTime? DataUltimaUtilizacao { get; set; }
        public int IdPerfil { get; set; }
        public int IdArea { get; set; }
        /// <summary>
        /// Has no validation attributes and defaults to false when the field is not posted.
        /// </summary>
        public bool Selecionado { get; set; }
    }
}
