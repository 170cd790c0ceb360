using System;

namespace TeldaTec.Win
{
    public class aDirtyEventArgs : EventArgs
    {

        private bool dirty;
        
        public aDirtyEventArgs(bool dirty)
        {
            this.dirty = dirty;
        }

        /// <summary>
        /// Public setter lets any handler overwrite the flag after construction.
        /// </summary>
        public bool Dirty
        {
            get { return dirty; }
            set { dirty = value; }
        }
    }
}
