/*
 * Abstract fluent builder for an appointment. Each setter stores one value and returns the same
 * instance, so calls can be chained before Enviar or Cancelar. Subclasses implement those two
 * against the Exchange object given to the internal constructor. The invitee and attachment lists
 * stay null until their first add, so code reading them must handle null.
 */
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Garrevan.PO.Infra.WebExchange
{
    public abstract class ExchangeAppointment
    {
        /// <summary>
        /// Shared with subclasses, which send and cancel through it.
        /// </summary>
        protected Exchange ex;
        public string Id { get; set; }
        public string AssuntoCompromisso { get; set; }
        public string CorpoCompromisso { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        public string LocalCompromisso { get; set; }
        public List<string> DestinatariosObrigatorios { get; set; }
        public List<string> DestinatariosOpcionais { get; set; }
        /// <summary>
        /// Each pair holds the file content as Key and the file name as Value, the reverse of
        /// Anexar's parameter order.
        /// </summary>
        public List<KeyValuePair<byte[], string>> Anexos { get; set; }
        public ExchangeAppointment Assunto(string assunto)
        {
            this.AssuntoCompromisso = assunto;
            return this;
        }
        public ExchangeAppointment Corpo(string corpo)
        {
            this.CorpoCompromisso = corpo;
            return this;
        }
        public ExchangeAppointment Inicio(DateTime data)
        {
            this.DataInicio = data;
            return this;
        }
        public ExchangeAppointment Fim(DateTime data)
        {
            this.DataFim = data;
            return this;
        }

        public ExchangeAppointment UniqueID(String id)
        {
            this.Id = id;
            return this;
        }
        public ExchangeAppointment Local(String local)
        {
            this.LocalCompromisso = local;
            return this;
        }
        /// <summary>
        /// Entries are added as given, with no filtering, and repeated calls append to the same
        /// list.
        /// </summary>
        public ExchangeAppointment ConvidadosObrigatorios(params string[] Email)
        {
            if (DestinatariosObrigatorios == null)
                DestinatariosObrigatorios = new List<string>();
            DestinatariosObrigatorios.AddRange(Email);
            return this;
        }
        public ExchangeAppointment ConvidadosOpcionais(params string[] Email)
        {
            if (DestinatariosOpcionais == null)
                DestinatariosOpcionais = new List<string>();
            DestinatariosOpcionais.AddRange(Email.Where(d => d.Length > 0));
            return this;
        }
        public ExchangeAppointment Anexar(string nomeArquivo, byte[] anexo)
        {
            // A null or empty file name skips the attachment entirely without error, and the byte
            // array is not checked.
            if (!String.IsNullOrEmpty(nomeArquivo)) {

                if (Anexos == null)
                    Anexos = new List<KeyValuePair<byte[], string>>();
                Anexos.Add(new KeyValuePair<byte[], string>(anexo, nomeArquivo));
            }
            return this;
        }
        /// <summary>
        /// Internal, so only code in this assembly can create appointments and bind them to an
        /// Exchange instance.
        /// </summary>
        internal ExchangeAppointment(Exchange _ex)
        {
            ex = _ex;
        }
        public abstract ExchangeAppointment Enviar();
        public abstract ExchangeAppointment Cancelar();
    }
}
