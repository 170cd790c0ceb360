/*
 * Carries five numeric totals from an event raiser to its handlers, with all five given to the
 * constructor and each one writable through its property.
 */
using System;

namespace TeldaTec.Win
{
    public class aSumEventArgs : EventArgs
    {
        /// <summary>
        /// The constructor assigns all five sum fields, so these zero initializers are always
        /// overwritten.
        /// </summary>
        private double sumDBNetto = 0;
        private double sumDBProz = 0;
        private double sumEKNetto = 0;
        private double sumNetto = 0;
        private double sumBrutto = 0;
        private string einheit = "";

        public aSumEventArgs(double sumDBNetto, double sumDBProz, double sumEKNetto, double sumNetto, double sumBrutto)
        {
            this.sumDBNetto = sumDBNetto;
            this.sumDBProz = sumDBProz;
            this.sumEKNetto = sumEKNetto;
            this.sumNetto = sumNetto;
            this.sumBrutto = sumBrutto;
        }

        /// <summary>
        /// A handler can replace a total through its setter; the raiser sees the change only if it
        /// reads the same instance back.
        /// </summary>
        public double SumDBNetto { get => sumDBNetto; set => sumDBNetto = value; }
        public double SumDBProz { get => sumDBProz; set => sumDBProz = value; }
        public double SumEKNetto { get => sumEKNetto; set => sumEKNetto = value; }
        public double SumNetto { get => sumNetto; set => sumNetto = value; }
        public double SumBrutto { get => sumBrutto; set => sumBrutto = value; }
    }


}
