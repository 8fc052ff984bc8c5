using System;
using System.Data.Objects;
using System.Threading;

namespace Garrevan.PO.Common.Threads
{
    public class ThreadService
    {
        #region Atributos

        /// <summary>
        /// The timer is created only by Iniciar, so Parar or a callback before that throws on a
        /// null reference.
        /// </summary>
        Timer _Timer;        

        #endregion

        #region Propriedades
        TimeSpan _InicioProcessamento
        {
            get; set;
        }
        public ThreadService InicioProcessamento(TimeSpan dados)
        {
            this._InicioProcessamento = dados;
            return this;
        }

        TimeSpan _IntervaloProcessamento
        {
            get; set;
        }
        public ThreadService IntervaloProcessamento(TimeSpan dados)
        {
            this._IntervaloProcessamento = dados;
            return this;
        }

        public Action ProcessoExecucao;

        /// <summary>
        /// Stored only; the shown scheduling never reads the weekdays or the start time.
        /// </summary>
        DiasSemana[] _Dias
        {
            get;
            set;
        }
        public ThreadService Dias(params DiasSemana[] dados)
        {
            this._Dias = dados;
            return this;
        }
        

        #endregion

        #region Public

        public ThreadService Iniciar()
        {
            if (this.ProcessoExecucao != null)
            {
                // first time in 0 seconds; each time in interval
                this._Timer = new Timer(ExecutarProcedimento, null, new TimeSpan(0, 0, 0), this._IntervaloProcessamento);
            }
            return this;
        }

        public ThreadService Parar()
        {
            if (this.ProcessoExecucao != null)
            {
                //reset the Timer object, stop call method                
                this._Timer.Change(Timeout.Infinite, Timeout.Infinite);
            }
            return this;
        }

        #endregion

        #region Private

        private void ExecutarProcedimento(object o)
        {
            try
            {
                // The timer is stopped while the job runs so that runs never overlap; the finally
                // block restarts it even if the job throws, so the next run is one interval after
                // the previous one ends.
                this._Timer.Change(Timeout.Infinite, Timeout.Infinite);
                this.ProcessoExecucao();
            }
            finally
            {
                this._Timer.Change(this._IntervaloProcessamento, this._IntervaloProcessamento);
            }
        }

        #endregion

        public enum DiasSemana
        {
            Segunda,
            Terca,
            Quarta,
            Quinta,
            Sexta,
            Sabado,
            Domingo,
            TodosOsDias
        }
    }
}
