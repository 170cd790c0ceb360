/*
 * Carries five double totals as event data: the constructor fills all five fields, and each
 * property reads or overwrites one of them, so any handler holding the instance can change a
 * value.
 */
using System;

namespace TeldaTec.Win
{
    public class SumEventArgs : EventArgs
    {
        /// <summary>
        /// The zero initializers never show, because the only constructor assigns every field.
        /// </summary>
        private double sumDBNetto = 0;
        private double sumDBProz = 0;
        private double sumEKNetto = 0;
        private double sumNetto = 0;
        private double sumBrutto = 0;

        /// <summary>
        /// Arguments are stored unchecked, in parameter order; SumDBProz is kept as passed, not
        /// computed from the other sums.
        /// </summary>
        public SumEventArgs(double sumDBNetto, double sumDBProz, double sumEKNetto, double sumNetto, double sumBrutto)
        {
            this.sumDBNetto = sumDBNetto;
            this.sumDBProz = sumDBProz;
            this.sumEKNetto = sumEKNetto;
            this.sumNetto = sumNetto;
            this.sumBrutto = sumBrutto;
        }

        public double SumDBNetto
        {
            get { return sumDBNetto; }
            set { sumDBNetto = value; }
        }

        public double SumDBProz
        {
            get { return sumDBProz; }
            set { sumDBProz = value; }
        }

        public double SumEKNetto
        {
            get { return sumEKNetto; }
            set { sumEKNetto = value; }
        }

        public double SumNetto
        {
            get { return sumNetto; }
            set { sumNetto = value; }
        }

        /// <summary>
        /// Setting one total leaves the other four unchanged, since nothing here recomputes them.
        /// </summary>
        public double SumBrutto
        {
            get { return sumBrutto; }
            set { sumBrutto = value; }
        }
    }
}
