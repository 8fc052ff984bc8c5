/*
 * User account with login fields, contact data, three flags and activity dates, plus links to an
 * Area, a Perfil and an optional parent Usuario.
 */
using System;

namespace Garrevan.PO.Domain.Entities
{
    public class Usuario
    {
        public int IdUsuario { get; set; }
        public string Nome { get; set; }
        public int Funcional { get; set; }
        public string RACF { get; set; }
        public string Senha { get; set; }
        public string Email { get; set; }
        public string Telefone { get; set; }
        public string Cargo { get; set; }
        
        /// <summary>
        /// Nullable self-reference: for a user with no parent this stays null, and so does
        /// UsuarioPai.
        /// </summary>
        public int? IdUsuarioPai { get; set; }
        public virtual Usuario UsuarioPai { get; set; }

        public bool Ativo { get; set; }
        public bool Master { get; set; }
        public bool Terceiro { get; set; }

        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime? DataUltimaUtilizacao { get; set; }

        /// <summary>
        /// The area and profile ids are non-nullable, so each user needs both.
        /// </summary>
        public int IdArea { get; set; }
        public virtual Area Area { get; set; }

        public int IdPerfil { get; set; }
        public virtual Perfil Perfil { get; set; }
    }
}
