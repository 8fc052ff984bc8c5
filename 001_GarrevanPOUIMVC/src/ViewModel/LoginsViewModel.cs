/*
 * Holds login details: domain, user, password, two identifiers, a Logado flag and dates.
 * ListaLogins holds more instances of the same type, so one object can back both a single form and
 * a listing.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class LoginsViewModel
    {
        public int IdLogin { get; set; }

        public string Dominio { get; set; }
        public string Usuario { get; set; }
        public string Senha { get; set; }
        public string Racf { get; set; }
        public string Funcional { get; set; }
        public bool Logado { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public List<LoginsViewModel> ListaLogins { get; set; }
    }
}
