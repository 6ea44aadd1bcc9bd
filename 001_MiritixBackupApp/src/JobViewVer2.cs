/*
 * Shows backup jobs and folders as a tree and keeps that tree in step with JobFactory. Only
 * root-level items live in listData, which is the tree's data source; nested items are reached
 * through each folder's Childs and each job's Parent. The Added, Modified and Deleted handlers
 * each send a request through CommandFactory, then update listData or the parent and call
 * UpdateRows. The commands for new, modify, delete, new folder and drag-and-drop hand their
 * changes to JobFactory. Callers add jobs with parents before children, then call
 * LoadRowExpandStatus, and at teardown call SaveRowExpandStatus and SaveColumnSetting; selection
 * changes reach listeners only after a 300 ms timer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Windows.Forms;
using GalraVex;
using Miritix.Backup.Core;
using Miritix.Backup.Core.Servers;

namespace Miritix.Backup.App
{
    public partial class JobViewVer2 : UserControl
    {
        /// <summary>
        /// Raised from the selection timer's Tick, not from SelectionChanged, so a quick run of
        /// selection changes produces one event.
        /// </summary>
        public event EventHandler SelectedDataChanged;
        /// <summary>
        /// Raised on a double click whenever an item is selected, folders included, after any edit
        /// dialog for a plain job has closed.
        /// </summary>
        public event EventHandler SelectedDataDoubleClick;

        /// <summary>
        /// Updated at once on each selection change, so SelectedData already holds the new item
        /// while SelectedDataChanged is still waiting on the timer.
        /// </summary>
        private object selectedData;
        public object SelectedData
        {
            get { return selectedData; }
        }

        /// <summary>
        /// Holds root-level jobs and folders only; nested jobs are never stored here, so every
        /// search starts from these roots and walks down.
        /// </summary>
        private System.Collections.ArrayList listData;

        /// <summary>
        /// Forwards to the inner tree, because the tree fills the control and a menu set on the
        /// UserControl itself would never show over the rows.
        /// </summary>
        public override ContextMenuStrip ContextMenuStrip
        {
            get { return jobVirtualTree.ContextMenuStrip; }
            set { jobVirtualTree.ContextMenuStrip = value; }
        }

        /// <summary>
        /// Order matters: InitializeComponent must create the columns before LoadColumnSetting can
        /// look them up by name.
        /// </summary>
        public JobViewVer2()
        {
            InitializeComponent();

            this.LoadColumnSetting();

            this.listData = new System.Collections.ArrayList();
            // The tree reads this same ArrayList, so changes to it appear only after UpdateRows.
            jobVirtualTree.DataSource = this.listData;

            // These handlers stay attached until SaveRowExpandStatus removes them.
            JobFactory.Added += new JobFactoryHandler(JobFactory_Added);
            // JobFactory is used through its type name, so these subscriptions keep this control
            // referenced until they are removed.
            JobFactory.Modified += new JobFactoryHandler(JobFactory_Modified);
            JobFactory.Deleted += new JobFactoryHandler(JobFactory_Deleted);
        }

        /// <summary>
        /// A job with no ParentJobId becomes a root item; otherwise it is linked to the job found
        /// by that id, and that parent's children are re-sorted.
        /// </summary>
        private void JobFactory_Added(Job job)
        {
            // The request is sent before the view changes, so it goes out even if a later step
            // throws.
            CommandFactory.SendJobAddedRequest(job.JobId);

            if (string.IsNullOrEmpty(job.ParentJobId))
            {
                this.listData.Add(job);
            }
            else
            {
                Job p = FindJobById(job.ParentJobId);
                job.Parent = p;
                job.Parent.Sort();
            }
            // ArrayList.Sort uses the items' own comparison, so the root order depends on how Job
            // compares.
            this.listData.Sort();

            // UpdateRows must run before FindRow, or the row for the new job would not exist yet.
            jobVirtualTree.UpdateRows();
            Infralution.Controls.VirtualTree.Row row = this.jobVirtualTree.FindRow(job);
            row.EnsureVisible();
            this.jobVirtualTree.SelectedItem = job;
        }

        /// <summary>
        /// Both the root list and the job's parent are re-sorted, because an edit such as a rename
        /// can move the job among its siblings.
        /// </summary>
        private void JobFactory_Modified(Job job)
        {
            CommandFactory.SendJobModifiedRequest(job.JobId);

            this.listData.Sort();
            if (job.Parent != null)
            {
                job.Parent.Sort();
            }

            jobVirtualTree.UpdateRows();
            // The edited job is scrolled into view and selected again after the rebuild.
            Infralution.Controls.VirtualTree.Row row = this.jobVirtualTree.FindRow(job);
            row.EnsureVisible();
            this.jobVirtualTree.SelectedItem = job;
        }

        /// <summary>
        /// Root jobs are removed from listData and a neighbour is selected; nested jobs are removed
        /// from their parent, which becomes the selection.
        /// </summary>
        private void JobFactory_Deleted(Job job)
        {
            CommandFactory.SendJobDeletedRequest(job.JobId);

            if (job.Parent == null)
            {
                // The index is read before Remove, so it is the slot the job held; ListUtil then
                // picks the new selection from that slot and the shorter count.
                int removingIndex = this.listData.IndexOf(job);
                this.listData.Remove(job);

                jobVirtualTree.UpdateRows();

                int nextSelectIndex = ListUtil.GetNextSelectedIndex(removingIndex, this.listData.Count);
                // -1 means nothing is selected, for example when the last root item was deleted.
                if (nextSelectIndex != -1)
                {
                    jobVirtualTree.SelectedItem = this.listData[nextSelectIndex];
                }
            }
            else
            {
                job.Parent.Remove(job);
                jobVirtualTree.SelectedItem = job.Parent;
                jobVirtualTree.UpdateRows();
            }
        }

        private void jobVirtualTree_SelectionChanged(object sender, EventArgs e)
        {
            this.selectedData = jobVirtualTree.SelectedItem;
            // Turning the timer off and on restarts its 300 ms interval: three changes 100 ms
            // apart produce a single Tick 300 ms after the last one.
            this.timerSelectionChanged.Enabled = false;
            this.timerSelectionChanged.Enabled = true;
        }

        private void timerSelectionChanged_Tick(object sender, EventArgs e)
        {
            // Stopped first so the event fires once per burst and not every 300 ms.
            this.timerSelectionChanged.Enabled = false;
            EventUtil.FireEvent(SelectedDataChanged, new object[] { this, null });
        }

        /// <summary>
        /// Parents must be added before their children: a child is attached by searching the jobs
        /// already present, and the method throws if its parent is not there yet.
        /// </summary>
        public void Add(Job[] jobs)
        {
            foreach (Job job in jobs)
            {
                if (job.ParentJobId == null)
                {
                    this.listData.Add(job);
                    // The list is re-sorted after each root insert, not once at the end.
                    this.listData.Sort();
                }
                else
                {
                    Job parent = FindJobById(job.ParentJobId);
                    if (parent == null)
                    {
                        throw new Exception("Internal error: unable to find parent. parent JobId=" + job.ParentJobId);
                    }
                    parent.Add(job);
                    parent.Sort();
                }
            }
            // One UpdateRows for the whole batch; rows for these jobs cannot be looked up before
            // this call.
            jobVirtualTree.UpdateRows();
        }

        /// <summary>
        /// Expands the row of each folder whose Expanded flag is set, then recurses into child
        /// folders; rows are only ever expanded here, never collapsed.
        /// </summary>
        private void  ExpandRow(Job g)
        {
 	        if (!(g is JobGroup))
            {
                return;
            }

            //set expand/collapse for itself
            if (g.Expanded)
            {
                // FindRow needs the row to exist, so this runs only after UpdateRows has built the
                // tree.
                jobVirtualTree.FindRow(g).Expand();
            }

            //set expand/collapse for its children
            if (g.Childs.Count > 0)
            {
                foreach (Job child in g.Childs)
                {
                    if (child is JobGroup)
                    {
                        ExpandRow(child);
                    }
                }
            }
        }

        /// <summary>
        /// With bReverse false, copies the stored ExpandedStatus into Expanded. With bReverse true,
        /// copies Expanded back into ExpandedStatus, and only when the two differ. It applies to
        /// the folder and, recursively, to every folder below it.
        /// </summary>
        private void ExpandStatusToExpanded(Job g, bool bReverse, bool updateDb)
        {
            if (!(g is JobGroup))
            {
                return;
            }

            //set expanded status
            if (!bReverse)
            {
                g.Expanded = g.ExpandedStatus;
            }
            else if (g.ExpandedStatus!= g.Expanded)
            {
                g.ExpandedStatus = g.Expanded;
                if (updateDb)
                {
                    // Only folders whose state changed are written: of three folders with one
                    // toggled, only that one reaches UpdateJob.
                    JobFactory.UpdateJob(g);
                }
            }

            //set expanded status for its children
            if (g.Childs.Count > 0)
            {
                foreach (object temp in g.Childs)
                {
                    if (temp is Job)
                    {
                        Job child = (Job)temp;
                        if (child is JobGroup)
                        {
                            ExpandStatusToExpanded(child, bReverse, updateDb);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Call after Add and UpdateRows, because ExpandRow looks up rows that must already exist.
        /// </summary>
        public void LoadRowExpandStatus()
        {
            foreach (object temp in listData)
            {
                if (temp is Job)
                {
                    Job row = (Job)temp;
                    if (row is JobGroup)
                    {
                        // Expanded is set from the stored state before ExpandRow reads it.
                        ExpandStatusToExpanded(row, false, false);
                        ExpandRow(row);
                    }
                }
            }

            // force the first item to be visible
            foreach (object temp in this.listData)
            {
                if (temp is Job)
                {
                    Infralution.Controls.VirtualTree.Row row = jobVirtualTree.FindRow(temp);
                    row.EnsureVisible();
                    break;
                }
            }
        }

        /// <summary>
        /// Meant for teardown: once the handlers are removed, this view stops following JobFactory
        /// changes.
        /// </summary>
        public void SaveRowExpandStatus()
        {
            // Removal works with a new delegate because delegates compare equal when they have the
            // same target and method.
            JobFactory.Added -= new JobFactoryHandler(JobFactory_Added);
            JobFactory.Modified -= new JobFactoryHandler(JobFactory_Modified);
            JobFactory.Deleted -= new JobFactoryHandler(JobFactory_Deleted);

            // Writes the current Expanded state of every folder to storage, which
            // LoadRowExpandStatus restores next time.
            foreach (object temp in this.listData)
            {
                if (temp is Job)
                {
                    Job row = (Job)temp;
                    if (row is JobGroup)
                    {
                        ExpandStatusToExpanded(row, true, true);
                    }
                }
            }
        }

        public void Add(Job job)
        {
            Add(new Job[] { job });
        }

        /// <summary>
        /// Applies the saved column names and widths: listed columns become active with their saved
        /// width and take the order they are listed in, and all other columns are hidden.
        /// </summary>
        private void LoadColumnSetting()
        {
            string[] visibleColumnNames = AppOptions.Appearance.JobViewVisibleColumnNames;
            int[] visibleColumnWidths = AppOptions.Appearance.JobViewVisibleColumnWidths;

            //before apply the visible column settings, we have to make sure the columns are valid.
            LoadColumnRetrieveVisibleColumn(ref visibleColumnNames, ref visibleColumnWidths);

            if (visibleColumnWidths == null
                || visibleColumnNames == null
                || visibleColumnNames.Length == 0
                || visibleColumnWidths.Length == 0)
            {
                // With no usable saved settings, the designer's columns, widths and order stay as
                // they are.
                return;
            }

            // LoadColumnRetrieveVisibleColumn leaves the arrays untouched when their lengths
            // differ, so that case is caught here and the designer defaults stay.
            if (visibleColumnNames.Length != visibleColumnWidths.Length)
            {
                return;
            }

            //prepare for the dictionary
            Dictionary<string, int> dicColumnWidth = new Dictionary<string, int>();
            Dictionary<string, int> dicColumnDisplayIndex = new Dictionary<string, int>();
            Dictionary<string, Infralution.Controls.VirtualTree.Column> dicNameColumn = new Dictionary<string, Infralution.Controls.VirtualTree.Column>();
            // Dictionary.Add throws ArgumentException on a duplicate name, so a saved list that
            // repeats a column stops here.
            for (int i = 0; i < visibleColumnNames.Length; i++)
            {
                dicColumnWidth.Add(visibleColumnNames[i], visibleColumnWidths[i]);
            }
            for (int i = 0; i < visibleColumnNames.Length; i++)
            {
                dicColumnDisplayIndex.Add(visibleColumnNames[i], i);
            }
            //set visible columns
            foreach (Infralution.Controls.VirtualTree.Column col in jobVirtualTree.Columns)
            {
                if (dicColumnWidth.ContainsKey(col.Name))
                {
                    col.Active = true;
                    col.Width = dicColumnWidth[col.Name];
                    dicNameColumn.Add(col.Name, col);
                }
                else
                {
                    col.Active = false;
                }
            }

            //set display order
            for (int i = 0; i < visibleColumnNames.Length; i++)
            {
                string colName = visibleColumnNames[i];
                if (dicNameColumn.ContainsKey(colName))
                {
                    // Each listed column is moved to its position in the saved list, so in the
                    // example columnName goes to index 0 and columnLastResult to index 1.
                    jobVirtualTree.Columns.SetIndexOf(dicNameColumn[colName], dicColumnDisplayIndex[colName]);
                }
            }
        }

        //we have to do this to filter invalid columns
        //for example, if the application has version 1.1 installed, the column setup is saved in the database.
        //if later user downgrade the application to 1.0, we need to skip the columns that 1.0 does not have.
        public void LoadColumnRetrieveVisibleColumn(ref string[] visibleColNames, ref int[] visibleColWidths)
        {
            // Null arrays or arrays of different lengths are returned unchanged; the caller checks
            // for those cases itself.
            if (visibleColNames == null || visibleColWidths == null || visibleColNames.Length != visibleColWidths.Length)
            {
                return;
            }

            List<string> tempColNames = new List<string>();
            List<int> tempColWidths = new List<int>();

            //get all qualifed columns
            Dictionary<string, Infralution.Controls.VirtualTree.Column> dicNameColumn = new Dictionary<string, Infralution.Controls.VirtualTree.Column>();
            // Keyed by column Name, not Caption, because the saved settings store names.
            foreach (Infralution.Controls.VirtualTree.Column col in jobVirtualTree.Columns)
            {
                dicNameColumn.Add(col.Name, col);
            }

            //remove invalid columns
            for (int i = 0; i < visibleColNames.Length; i++)
            {
                string colName = visibleColNames[i];
                int colWidth = visibleColWidths[i];
                if (dicNameColumn.ContainsKey(colName))
                {
                    tempColNames.Add(colName);
                    tempColWidths.Add(colWidth);
                }
            }

            //set back to the parameters
            visibleColNames = tempColNames.ToArray();
            visibleColWidths = tempColWidths.ToArray();
        }

        /// <summary>
        /// Stores active columns in their current collection order, which is the order
        /// LoadColumnSetting uses to place them again; hidden columns are not stored.
        /// </summary>
        public void SaveColumnSetting()
        {
            List<string> listColumnNames = new List<string>();
            List<int> listColumnWidth = new List<int>();

            foreach (Infralution.Controls.VirtualTree.Column col in jobVirtualTree.Columns)
            {
                if (col.Active)
                {
                    listColumnNames.Add(col.Name);
                    listColumnWidth.Add(col.Width);
                }
            }

            AppOptions.Appearance.JobViewVisibleColumnNames = listColumnNames.ToArray();
            AppOptions.Appearance.JobViewVisibleColumnWidths = listColumnWidth.ToArray();

            OptionFactory.UpdateOption(AppOptions.Appearance);
        }

        /// <summary>
        /// Returns the same set and order as GetAllColumns.
        /// </summary>
        public JobViewColumnEntry[] GetDefaultColumns()
        {
            return GetAllColumns();
        }

        /// <summary>
        /// DisplayIndex is each column's position in the collection, and the result is sorted by
        /// it, so the columns come back in the order they are displayed.
        /// </summary>
        public JobViewColumnEntry[] GetVisibleColumns()
        {
            List<JobViewColumnEntry> listVisibleCols = new List<JobViewColumnEntry>();
            JobViewColumnEntry centry;
            foreach (Infralution.Controls.VirtualTree.Column col in jobVirtualTree.Columns.GetVisibleColumns())
            {
                centry = new JobViewColumnEntry();
                centry.Name = col.Name;
                centry.Text = col.Caption;
                centry.Width = col.Width;
                centry.DisplayIndex = jobVirtualTree.Columns.IndexOf(col);
                listVisibleCols.Add(centry);
            }
            listVisibleCols.Sort(compareDisplayColumnIndex);

            return listVisibleCols.ToArray();
        }

        /// <summary>
        /// Sorts ascending by DisplayIndex; equal indexes compare as 0.
        /// </summary>
        private int compareDisplayColumnIndex(JobViewColumnEntry ch1, JobViewColumnEntry ch2)
        {
            if (ch1.DisplayIndex > ch2.DisplayIndex)
            {
                return 1;
            }
            else if (ch1.DisplayIndex < ch2.DisplayIndex)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Includes inactive columns, each with its current width and collection position.
        /// </summary>
        public JobViewColumnEntry[] GetAllColumns()
        {
            List<JobViewColumnEntry> listCols = new List<JobViewColumnEntry>();
            JobViewColumnEntry centry;
            foreach (Infralution.Controls.VirtualTree.Column col in jobVirtualTree.Columns)
            {
                centry = new JobViewColumnEntry();
                centry.Name = col.Name;
                centry.Text = col.Caption;
                centry.Width = col.Width;
                centry.DisplayIndex = jobVirtualTree.Columns.IndexOf(col);
                listCols.Add(centry);
            }
            listCols.Sort(compareDisplayColumnIndex);

            return listCols.ToArray();
        }

        /// <summary>
        /// The dialog receives the visible, all and default columns; settings are saved and
        /// re-applied only when it returns OK and reports a change.
        /// </summary>
        public void ManageColumns()
        {
            JobViewColumnManageForm form = new JobViewColumnManageForm();
            form.VisibleColumns = this.GetVisibleColumns();
            form.AllColumns = this.GetAllColumns();
            form.DefaultColumns = this.GetDefaultColumns();

            if (form.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                if (form.VisibleColumnChanged)
                {
                    AppOptions.Appearance.JobViewVisibleColumnNames = form.NewVisibleColumnNames;
                    AppOptions.Appearance.JobViewVisibleColumnWidths = form.NewVisibleColumnWidths;

                    OptionFactory.UpdateOption(AppOptions.Appearance);

                    //reload settings
                    LoadColumnSetting();
                }
            }
        }

        private void jobVirtualTree_DoubleClick(object sender, EventArgs e)
        {
            if (jobVirtualTree.SelectedItem != null)
            {
                // Only plain jobs open the edit dialog; folders are renamed through the menu, not
                // by double click.
                if (jobVirtualTree.SelectedItem is Job
                    && !(jobVirtualTree.SelectedItem is JobGroup))
                {
                    DoModify();
                }
                
                EventUtil.FireEventSync(SelectedDataDoubleClick, new object[] { this, null });
            }
        }

        public void DoNew()
        {
            newProc();
        }

        /// <summary>
        /// Folders go to the rename dialog and all other jobs to the job editor.
        /// </summary>
        public void DoModify()
        {
            Job job = (Job)jobVirtualTree.SelectedItem;
            if (job is JobGroup)
            {
                ModifyJobGroup();
                return;
            }

            modifyJobProc(job);
        }

        /// <summary>
        /// Folders go through DeleteJobGroup, which deletes only empty folders; other jobs are
        /// confirmed and deleted by id.
        /// </summary>
        public void DoDelete()
        {
            Job job = (Job)jobVirtualTree.SelectedItem;
            if (job is JobGroup)
            {
                DeleteJobGroup();
                return;
            }
            deleteProc(job);
        }

        /// <summary>
        /// Always creates a FileBackup job. It is handed to JobFactory.AddJob only when the dialog
        /// returns OK, and the method returns that job, or null if the dialog is cancelled.
        /// </summary>
        private object newProc()
        {
            JobType jobType = JobType.FileBackup;
            Job job = JobFactory.CreateNewJob(jobType);

            FileBackupJobForm form = new FileBackupJobForm();
            form.JobData = (FileBackupJob)job;

            if (form.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                JobFactory.AddJob(job);
                return job;
            }

            return null;
        }

        private bool modifyJobProc(object o)
        {
            Job job = (Job)o;

            FileBackupJobForm form = new FileBackupJobForm();
            // The form edits the job object itself, which is why a transaction is opened around
            // the dialog.
            form.JobData = (FileBackupJob)job;

            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowInTaskbar = false;

            // Begun before the dialog so that edits made in the form can be undone on cancel.
            job.BeginTransaction();

            if (form.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                // Committed before UpdateJob, so the stored job holds the accepted values.
                job.CommitTransaction();
                JobFactory.UpdateJob(job);
            }
            else
            {
                job.RollbackTransaction();
            }
            return false;
        }

        /// <summary>
        /// Returns true when the user confirmed and the delete was requested, false when they
        /// declined.
        /// </summary>
        private bool deleteProc(object o)
        {
            Job job = (Job)o;
            if (MessageBox.Show("Would you like to delete job: " + job.Name + "?", "Contirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                JobFactory.DeleteJob(job.JobId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Plain root jobs are compared directly; folders are searched, themselves included,
        /// through FindJob. The first match wins, and null is returned when no job has the id.
        /// </summary>
        private Job FindJobById(string jobId)
        {
            foreach (object temp in this.listData)
            {
                if (temp is Job && !(temp is JobGroup))
                {
                    Job job = (Job)temp;
                    // string.Equals compares ordinally, so ids must match exactly, case included.
                    if (job.JobId.Equals(jobId))
                    {
                        return job;
                    }
                }
                else if (temp is JobGroup)
                {
                    Job job = FindJob((JobGroup)temp, jobId);
                    if (job != null)
                    {
                        return job;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Depth-first search that tests the start node before its children, so a folder can match
        /// its own id.
        /// </summary>
        private Job FindJob(Job start, string jobId)
        {
            if (start == null)
            {
                throw new Exception("Start search node cannot be null");
            }

            if (start.JobId.Equals(jobId))
            {
                return start;
            }

            if (start.Childs.Count > 0)
            {
                foreach (Job child in start.Childs)
                {
                    Job job = FindJob(child, jobId);
                    if (job != null)
                    {
                        return job;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns quietly after the update; an unknown id shows an error box and does not throw.
        /// </summary>
        public void SetJobStatus(string jobId, JobExecutionStatus status)
        {
            Job job = FindJobById(jobId);
            if (job != null)
            {
                job.ExecutionStatus = status;
                Infralution.Controls.VirtualTree.Row row = jobVirtualTree.FindRow(job);

                if (status == JobExecutionStatus.Stopped)
                {
                    //refresh the job from database in case the job has been deleted and recreated with the same job id.
                    JobFactory.RefreshJob(job);
                    // Both refreshes run before the row is redrawn, so the row shows the reloaded
                    // values.
                    JobFactory.RefreshJobStat(job);
                }

                // Redraws only this job's row instead of rebuilding the whole tree.
                jobVirtualTree.UpdateRowData(row);
            }
            else
            {
                MessageBox.Show("Job not found and thus unable to update status. JobId:" + jobId, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void jobVirtualTree_GetRowDropEffect(object sender, Infralution.Controls.VirtualTree.GetRowDropEffectEventArgs e)
        {
            // Every drop is a move, never a copy.
            e.DropEffect = DragDropEffects.Move;
        }

        private void jobVirtualTree_GetAllowRowDrag(object sender, Infralution.Controls.VirtualTree.GetAllowRowDragEventArgs e)
        {
            // Every row may be dragged; where it can land is limited in
            // GetAllowedRowDropLocations.
            e.AllowDrag = true;
        }

        /// <summary>
        /// Reparents the dragged job and hands it to JobFactory.UpdateJob; this handler does not
        /// call UpdateRows itself.
        /// </summary>
        private void jobVirtualTree_RowDrop(object sender, Infralution.Controls.VirtualTree.RowDropEventArgs e)
        {
            Infralution.Controls.VirtualTree.Row[] rows = (Infralution.Controls.VirtualTree.Row[])e.Data.GetData(typeof(Infralution.Controls.VirtualTree.Row[]));
            if (rows != null && rows.Length > 0)
            {
                // Multi-select is off in the designer, so the first row is the only dragged row.
                Infralution.Controls.VirtualTree.Row row = rows[0];
                if (row.Item is Job && e.Row.Item is Job)
                {
                    Job dropJob = (Job)e.Row.Item;
                    Job draggingJob = (Job)row.Item;
                    if (dropJob is JobGroup)
                    {
                        if (e.DropLocation == Infralution.Controls.VirtualTree.RowDropLocation.OnRow)
                        {
                            if (draggingJob.Parent == null)
                            {
                                // A root job leaves listData before it is moved, because nested
                                // jobs are reached only through their parent.
                                listData.Remove(draggingJob);
                            }

                            // Dropping on a folder makes the dragged job its child; ParentJobId is
                            // set too, so the stored job points at the new parent.
                            draggingJob.Parent = dropJob;
                            draggingJob.ParentJobId = dropJob.JobId;
                            JobFactory.UpdateJob(draggingJob);
                        }
                        else if (e.DropLocation == Infralution.Controls.VirtualTree.RowDropLocation.AboveRow
                            || e.DropLocation == Infralution.Controls.VirtualTree.RowDropLocation.BelowRow)
                        {
                            if (draggingJob.Parent == null)
                            {
                                listData.Remove(draggingJob);
                            }

                            // Dropping above or below a folder makes the dragged job that folder's
                            // sibling, taking the folder's parent.
                            draggingJob.Parent = dropJob.Parent;
                            if (dropJob.Parent != null)
                            {
                                draggingJob.ParentJobId = dropJob.Parent.JobId;
                                draggingJob.Parent = dropJob.Parent;
                            }
                            else //we are going to insert it between root jobs
                            {
                                draggingJob.ParentJobId = null;
                                draggingJob.Parent = null;
                                // Root jobs are reached only through listData, so a job moved to
                                // the root must be added back; it is appended, with no sort in
                                // this handler.
                                listData.Add(draggingJob);
                            }

                            JobFactory.UpdateJob(draggingJob);
                        }
                        else
                        {
                            throw new Exception("Internal error: DropLocation=" + e.DropLocation);
                        }
                    }
                    else
                    {
                        if (e.DropLocation == Infralution.Controls.VirtualTree.RowDropLocation.OnRow)
                        {
                            throw new Exception("Internal error: only JobGroup can accept drops");
                        }
                        else if (e.DropLocation == Infralution.Controls.VirtualTree.RowDropLocation.AboveRow
                            || e.DropLocation == Infralution.Controls.VirtualTree.RowDropLocation.BelowRow)
                        {
                            if (draggingJob.Parent == null)
                            {
                                listData.Remove(draggingJob);
                            }

                            // Dropping next to a plain job makes the dragged job that job's
                            // sibling, with the same root or parent handling as for folders.
                            draggingJob.Parent = dropJob.Parent;
                            if (dropJob.Parent != null)
                            {
                                draggingJob.ParentJobId = dropJob.Parent.JobId;
                            }
                            else
                            {
                                listData.Add(draggingJob);
                                draggingJob.ParentJobId = null;
                            }

                            JobFactory.UpdateJob(draggingJob);
                        }
                        else
                        {
                            throw new Exception("Internal error: DropLocation=" + e.DropLocation);
                        }
                    }
                }
            }
        }

        private void jobVirtualTree_GetAllowedRowDropLocations(object sender, Infralution.Controls.VirtualTree.GetAllowedRowDropLocationsEventArgs e)
        {
            Infralution.Controls.VirtualTree.Row[] rows = (Infralution.Controls.VirtualTree.Row[])e.Data.GetData(typeof(Infralution.Controls.VirtualTree.Row[]));
            if (rows != null && rows.Length > 0)
            {
                Infralution.Controls.VirtualTree.Row row = rows[0];
                if (row.Item is Job && e.Row.Item is Job)
                {
                    Job dropJob = (Job)e.Row.Item;
                    Job draggingJob = (Job)row.Item;

                    // A row cannot be dropped onto itself or onto anything inside it. Folders accept
                    // drops on the row or above it, plain jobs only above, so the OnRow throw in
                    // RowDrop is not reached for plain jobs.
                    Job ancestor = dropJob.Parent;
                    // Walks up from the target to look for the dragged job. If folder A is dragged
                    // onto C, whose parent is B, whose parent is A, the walk goes C.Parent = B,
                    // B.Parent = A, stops at A, and the drop is refused.
                    while (ancestor != null && !Object.ReferenceEquals(draggingJob, ancestor))
                    {
                        ancestor = ancestor.Parent;
                    }
                    if (Object.ReferenceEquals(draggingJob, dropJob))
                    {
                        e.AllowedDropLocations = Infralution.Controls.VirtualTree.RowDropLocation.None;
                    }
                    else if (ancestor != null)
                    {
                        e.AllowedDropLocations = Infralution.Controls.VirtualTree.RowDropLocation.None;
                    }
                    else if (dropJob.IsJobGroup)
                    {
                        e.AllowedDropLocations = Infralution.Controls.VirtualTree.RowDropLocation.OnRow | Infralution.Controls.VirtualTree.RowDropLocation.AboveRow;
                    }
                    else
                    {
                        e.AllowedDropLocations = Infralution.Controls.VirtualTree.RowDropLocation.AboveRow;
                    }
                }
                else
                {
                    // Rows that are not jobs accept no drops.
                    e.AllowedDropLocations = Infralution.Controls.VirtualTree.RowDropLocation.None;
                }
            }
            else
            {
                e.AllowedDropLocations = Infralution.Controls.VirtualTree.RowDropLocation.None;
            }
        }

        /// <summary>
        /// A new folder is nested inside the selected folder; if nothing is selected or the
        /// selection is a plain job, it goes at the root.
        /// </summary>
        public void NewJobGroup()
        {
            JobGroupForm frm = new JobGroupForm();
            frm.Text = "New folder...";
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                JobGroup p = (JobGroup)JobFactory.CreateNewJob(JobType.Group);
                p.CustomizedName = frm.FolderName;
                
                if (jobVirtualTree.SelectedItem != null
                    && jobVirtualTree.SelectedItem is JobGroup)
                {
                    JobGroup parent = (JobGroup)jobVirtualTree.SelectedItem;
                    // Only ParentJobId is set here; in this view, JobFactory_Added is the code
                    // that turns that id into a Parent link.
                    p.ParentJobId = parent.JobId;
                }

                JobFactory.AddJob(p);
            }
        }

        
        /// <summary>
        /// Renames the selected folder; the name is set after the dialog returns OK, and the
        /// transaction is rolled back on cancel.
        /// </summary>
        public void ModifyJobGroup()
        {
            if (jobVirtualTree.SelectedItem != null
                && jobVirtualTree.SelectedItem is JobGroup)
            {
                JobGroup parent = (JobGroup)jobVirtualTree.SelectedItem;

                JobGroupForm frm = new JobGroupForm();
                frm.Text = "Rename folder...";
                frm.FolderName = parent.CustomizedName;

                parent.BeginTransaction();

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    parent.CustomizedName = frm.FolderName;
                    parent.CommitTransaction();
                    JobFactory.UpdateJob(parent);
                }
                else
                {
                    parent.RollbackTransaction();
                }
            }
        }

        /// <summary>
        /// An empty folder is deleted without a confirmation prompt; a folder that still has
        /// children is kept and a warning is shown.
        /// </summary>
        public void DeleteJobGroup()
        {
            if (jobVirtualTree.SelectedItem != null
                && jobVirtualTree.SelectedItem is JobGroup)
            {
                JobGroup p = (JobGroup)jobVirtualTree.SelectedItem;

                if (p.Childs.Count == 0)
                {
                    JobFactory.DeleteJob(p.JobId);
                }
                else
                {
                    MessageBox.Show("The folder is not empty. Please delete all of its contents and try again.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Keeps Expanded in step with the tree so SaveRowExpandStatus stores what the user left
        /// open.
        /// </summary>
        private void jobVirtualTree_RowExpand(object sender, Infralution.Controls.VirtualTree.RowEventArgs e)
        {
            if (e.Row.Item != null
                && e.Row.Item is JobGroup)
            {
                JobGroup p = (JobGroup)e.Row.Item;
                p.Expanded = true;
            }
        }

        /// <summary>
        /// Mirrors RowExpand, so a collapsed folder is saved as collapsed.
        /// </summary>
        private void jobVirtualTree_RowCollapse(object sender, Infralution.Controls.VirtualTree.RowEventArgs e)
        {
            if (e.Row.Item != null
                && e.Row.Item is JobGroup)
            {
                JobGroup p = (JobGroup)e.Row.Item;
                p.Expanded = false;
            }
        }
    }
}
