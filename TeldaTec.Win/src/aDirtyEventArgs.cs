/*
 * Carries one yes/no flag from an event raiser to its handlers; the flag is given at construction
 * and can be changed afterwards.
 */
using System;

namespace TeldaTec.Win
{
    public class DirtyEventArgs : EventArgs
    {

        private bool dirty;
        
        public DirtyEventArgs(bool dirty)
        {
            this.dirty = dirty;
        }

        public bool Dirty
        {
            get { return dirty; }
            set { dirty = value; }
        }
    }
}
