/*
 * A WinForms combo box whose selection-change events can be muted by setting a flag, and which
 * raises none of those events, nor DropDownClosed, in design mode. Each override checks design
 * mode first, then the flag, and only when both allow it calls the base method that raises the
 * event.
 */
using System;
using System.Windows.Forms;

namespace NorreLix
{
    public class ComboBoxEx : System.Windows.Forms.ComboBox
    {
        /// <summary>
        /// Created in InitializeComponent and disposed with the control when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();            
        }

        public ComboBoxEx()
        {
            InitializeComponent();
        }

        bool bSuspendSelectedChangedEvent = false;
        /// <summary>
        /// While true, SelectedIndexChanged, SelectedValueChanged, SelectedItemChanged and
        /// SelectionChangeCommitted are dropped, not queued, so setting it back to false does not
        /// replay them.
        /// </summary>
        public bool SuspendSelectedChangedEvent
        {
            get { return this.bSuspendSelectedChangedEvent; }
            set { this.bSuspendSelectedChangedEvent = value; }
        }

        /// <summary>
        /// In design mode the event is never raised, whatever the flag says.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            if (!this.bSuspendSelectedChangedEvent)
            {
                base.OnSelectedIndexChanged(e);  //Fire if not Suspended
            }
        }

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            if (!this.bSuspendSelectedChangedEvent)
            {
                base.OnSelectedValueChanged(e);  //Fire if not Suspended
            }
        }

        protected override void OnSelectedItemChanged(EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            if (!this.bSuspendSelectedChangedEvent)
            {
                base.OnSelectedItemChanged(e);  //Fire if not Suspended
            }
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            if (!this.bSuspendSelectedChangedEvent)
            {
                base.OnSelectionChangeCommitted(e);  //Fire if not Suspended
            }
        }

        /// <summary>
        /// Only design mode blocks this event; the suspend flag does not apply here.
        /// </summary>
        protected override void OnDropDownClosed(EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            base.OnDropDownClosed(e);
        }

    }
}
