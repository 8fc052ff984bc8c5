/*
 * Project document record with a FluxoPaliativo flag and audit fields. The inclusion date and user
 * are required values. The alteration and exclusion dates and users are nullable, so they stay
 * null until set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class ProjetoDocumentoViewModel
    {
        public Int32 IdProjetoDocumento { get; set; }
        public Int32 IdProjeto { get; set; }
        public bool FluxoPaliativo { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public int IdUsuarioInclusao { get; set; }
        public int? IdUsuarioExclusao { get; set; }
        public int? IdUsuarioAlteracao { get; set; }

    }
}
