/*
 * Carries five double totals with an event; the constructor sets all five, and public getters and
 * setters let any handler read or overwrite each one.
 */
using System;

namespace TeldaTec.Win
{
    public class lSumEventArgs : EventArgs{

        /// <summary>
        /// The 0.0 defaults are always replaced by the constructor.
        /// </summary>
        private double sumDBNetto = 0.0;
        private double sumDBProz = 0.0;
        private double sumEKNetto = 0.0;
        private double sumNetto = 0.0;
        private double sumBrutto = 0.0;
      
        /// <summary>
        /// Values are stored by position without checks, so swapped arguments still compile and
        /// land in the wrong totals.
        /// </summary>
        public lSumEventArgs(double sumDBNetto,double sumDBProz,double sumEKNetto, double sumNetto, double sumBrutto){
            this.sumDBNetto = sumDBNetto;
            this.sumDBProz = sumDBProz;
            this.sumEKNetto = sumEKNetto;
            this.sumNetto = sumNetto;
            this.sumBrutto = sumBrutto;

        }

        public double SumDBNetto {
            get { return this.sumDBNetto; }
            set { this.sumDBNetto = value; }
        }

        public double SumDBProz {
            get { return this.sumDBProz; }
            set { this.sumDBProz = value; }
        }

        public double SumEKNetto {
            get { return this.sumEKNetto; }
            set { this.sumEKNetto = value; }
        }

        public double SumNetto {
            get { return this.sumNetto; }
            set { this.sumNetto = value; }
        }

        /// <summary>
        /// Like the other four, this setter lets a handler change the value after construction.
        /// </summary>
        public double SumBrutto {
            get { return this.sumBrutto; }
            set { this.sumBrutto = value; }
        }

    }
}
