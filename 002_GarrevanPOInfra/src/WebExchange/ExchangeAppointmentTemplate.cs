/*
 * Concrete appointment that hands its collected fields to the Exchange object. Cancelar passes the
 * stored Id and the current body.
 */
using Microsoft.Exchange.WebServices.Data;

namespace Garrevan.PO.Infra.WebExchange
{
    public class ExchangeAppointmentTemplate:ExchangeAppointment
    {
        internal ExchangeAppointmentTemplate(Exchange ex):base(ex) {         
        }
        public override ExchangeAppointment Enviar()
        {
            // Overwrites any Id set through UniqueID with the UniqueId the created appointment
            // returns.
            this.Id = ex.CriarCompromisso(AssuntoCompromisso, CorpoCompromisso, DataInicio, DataFim, LocalCompromisso, DestinatariosObrigatorios, DestinatariosOpcionais, this.Anexos).Id.UniqueId;
            return this;
        }
        public override ExchangeAppointment Cancelar()
        {
            ex.CancelarCompromisso(this.Id, this.CorpoCompromisso);
            return this;
        }
    }
}
