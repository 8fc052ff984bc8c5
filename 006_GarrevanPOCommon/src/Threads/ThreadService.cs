using System;
using System.Data.Objects;
using System.Threading;

namespace Garrevan.PO.Common.Threads
{
    public class ThreadService
    {
        #region Atributos

        /// <summary>
        /// The timer is created only by Iniciar; Parar before that does nothing.
        /// </summary>
        Timer _Timer;        

        /// <summary>
        /// Set by Parar and cleared by Iniciar, under _Trava, so that a run in progress does not
        /// restart the timer once stopped.
        /// </summary>
        bool _Parado;
        readonly object _Trava = new object();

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
                lock (this._Trava)
                {
                    this._Parado = false;
                    this._Timer?.Dispose();
                    // created stopped, so the callback never sees _Timer unassigned; then first
                    // time in 0 seconds; each time in interval
                    this._Timer = new Timer(ExecutarProcedimento, null, Timeout.InfiniteTimeSpan, this._IntervaloProcessamento);
                    this._Timer.Change(new TimeSpan(0, 0, 0), this._IntervaloProcessamento);
                }
            }
            return this;
        }

        public ThreadService Parar()
        {
            if (this.ProcessoExecucao != null)
            {
                //reset the Timer object, stop call method                
                lock (this._Trava)
                {
                    this._Parado = true;
                    this._Timer?.Change(Timeout.Infinite, Timeout.Infinite);
                }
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
                // block restarts it even if the job throws, unless Parar was called meanwhile, so
                // the next run is one interval after the previous one ends.
                this._Timer.Change(Timeout.Infinite, Timeout.Infinite);
                this.ProcessoExecucao();
            }
            finally
            {
                lock (this._Trava)
                {
                    if (!this._Parado) this._Timer.Change(this._IntervaloProcessamento, this._IntervaloProcessamento);
                }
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
