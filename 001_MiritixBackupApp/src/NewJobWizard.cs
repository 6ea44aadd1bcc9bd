/*
 * Wizard form whose public Job field holds the job being built; the designer layout starts it at
 * the SELECT_JOB_TYPE_PAGE step.
 */
using System;
using System.Windows.Forms;

using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    public partial class NewJobWizard : TSWizards.BaseWizard
    {
        public Job Job;

        public NewJobWizard()
        {
            InitializeComponent();
        }

        private void panelStep_Paint(object sender, PaintEventArgs e)
        {

        }

        private void NewJobWizard_Load(object sender, EventArgs e)
        {

        }

    }
}
