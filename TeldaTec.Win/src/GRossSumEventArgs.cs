/*
 * Carries five double totals as event data. The constructor stores each argument in its matching
 * field. Each public property reads and writes that field, so a handler receiving the object can
 * read the totals and also replace them.
 */
using System;
using System.Windows.Forms;

namespace TeldaTec.Win
{
   public class GRossSumEventArgs : EventArgs
    {
        /// <summary>
        /// The zero initializers are always overwritten by the single constructor, so each instance
        /// holds the caller's values.
        /// </summary>
        private double sumDBNetto = 0;
        private double sumDBProz = 0;
        private double sumEKNetto = 0;
        private double sumNetto = 0;
        private double sumBrutto = 0;

        /// <summary>
        /// Arguments are stored exactly as given, with no range or sign check.
        /// </summary>
        public GRossSumEventArgs(double sumDBNetto,double sumDBProz,double sumEKNetto,double sumNetto,double sumBrutto)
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
        public double SumBrutto
        {
            get { return sumBrutto; }
            set { sumBrutto = value; }
        }
    
    }


   
}
