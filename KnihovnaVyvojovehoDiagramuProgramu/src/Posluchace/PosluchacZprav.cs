/*
 * Tracks whether a listener is running and announces each change. Start and Stop set the running
 * flag first and only then raise the started or stopped event, so handlers already see the new
 * Bezi value. The virtual On methods invoke an event only when at least one handler is attached,
 * and subclasses may override them or Start and Stop.
 */
using System;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.Posluchace
{
    /// <summary>
    /// Carries no data, so a handler learns only that the listener stopped.
    /// </summary>
    public class PosluchacZastavenEventArgs : EventArgs
    {
        public PosluchacZastavenEventArgs()
        {
        }
    }
    class PosluchacZprav : IPosluchacZprav
    {
        bool bezi;

        public virtual void Start()
        {
            this.bezi = true;

            this.OnPosluchacSpusten(new PosluchacSpustenEventArgs());
        }

        public virtual void Stop()
        {
            this.bezi = false;

            this.OnPosluchacZastaven(new PosluchacZastavenEventArgs());
        }

        public bool Bezi
        {
            get { return this.bezi; }
        }

        public event PosluchacSpustenEventHandler PosluchacSpusten;
        public event PosluchacZastavenEventHandler PosluchacZastaven;

        //
        //Protected Methods
        //
        protected virtual void OnPosluchacSpusten(PosluchacSpustenEventArgs e)
        {
            if (PosluchacSpusten != null)
            {
                PosluchacSpusten(this, e);
            }
        }

        protected virtual void OnPosluchacZastaven(PosluchacZastavenEventArgs e)
        {
            if (PosluchacZastaven != null)
            {
                PosluchacZastaven(this, e);
            }
        }
    }
}
