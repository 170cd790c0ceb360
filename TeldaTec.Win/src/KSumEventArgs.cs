/*
 * Carries five double totals as event data; the constructor fills them once, but public setters
 * leave them writable afterwards, so one handler changing a value on a shared instance changes
 * what later handlers read.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using TeldaTec.Win;
using TeldaTec.Logik;



namespace TeldaTec.Win
{
    public class KSumEventArgs: EventArgs
    {
        /// <summary>
        /// These zero initializers never survive construction, because the only constructor
        /// overwrites every field.
        /// </summary>
        private double sumDBNetto = 0;
        private double sumDBProz = 0;
        private double sumEKNetto = 0;
        private double sumNetto = 0;
        private double sumBrutto = 0;
        /// <summary>
        /// Arguments are stored in parameter order, so positional callers must keep this sequence;
        /// swapping two doubles still compiles.
        /// </summary>
        public KSumEventArgs(double sumDBNetto,double sumDBProz,double sumEKNetto,double sumNetto,double sumBrutto)
        {
            this.sumDBNetto = sumDBNetto;
            this.sumDBProz = sumDBProz;
            this.sumEKNetto = sumEKNetto;
            this.sumNetto = sumNetto;
            this.sumBrutto = sumBrutto;
        }
        public double SumDBNetto
        { 
            get
            { return this.sumDBNetto;}
            set
            {this.sumDBNetto = value;}
        }
        public double SumDBProz
        {
            get
            { return this.sumDBProz; }
            set
            { this.sumDBProz = value; }
        }
        public double SumEKNetto
        {
            get
            { return this.sumEKNetto; }
            set
            { this.sumEKNetto = value; }
        }
        public double SumNetto
        {
            get
            { return this.sumNetto; }
            set
            { this.sumNetto = value; }
        }
        public double SumBrutto
        {
            get
            { return this.sumBrutto; }
            set
            { this.sumBrutto = value; }
        }
    }
}
