namespace Miritix.Backup.App
{
    partial class JobViewVer2
    {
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
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding1 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding2 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding3 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding4 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding5 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding6 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding7 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding8 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding9 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding10 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding11 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding12 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding13 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding14 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding15 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            Infralution.Controls.VirtualTree.ObjectCellBinding objectCellBinding16 = new Infralution.Controls.VirtualTree.ObjectCellBinding();
            this.columnName = new Infralution.Controls.VirtualTree.Column();
            this.columnType = new Infralution.Controls.VirtualTree.Column();
            this.columnExecutionStatus = new Infralution.Controls.VirtualTree.Column();
            this.columnSourceName = new Infralution.Controls.VirtualTree.Column();
            this.columnTargetName = new Infralution.Controls.VirtualTree.Column();
            this.columnNextSchedule = new Infralution.Controls.VirtualTree.Column();
            this.columnLastStart = new Infralution.Controls.VirtualTree.Column();
            this.columnLastEnd = new Infralution.Controls.VirtualTree.Column();
            this.columnLastElapsed = new Infralution.Controls.VirtualTree.Column();
            this.columnLastResult = new Infralution.Controls.VirtualTree.Column();
            this.columnLastSuccessStart = new Infralution.Controls.VirtualTree.Column();
            this.columnLastSuccessEnd = new Infralution.Controls.VirtualTree.Column();
            this.columnLastSuccessElapsed = new Infralution.Controls.VirtualTree.Column();
            this.columnLastContinuedFailCount = new Infralution.Controls.VirtualTree.Column();
            this.columnJobId = new Infralution.Controls.VirtualTree.Column();
            this.timerSelectionChanged = new System.Windows.Forms.Timer(this.components);
            this.jobVirtualTree = new JobVirtualTree();
            this.objectRowBindingFileBackupJob = new Infralution.Controls.VirtualTree.ObjectRowBinding();
            this.objectRowBindingJobGroup = new Infralution.Controls.VirtualTree.ObjectRowBinding();
            ((System.ComponentModel.ISupportInitialize)(this.jobVirtualTree)).BeginInit();
            this.SuspendLayout();
            // 
            // columnName
            // 
            this.columnName.Caption = "Name";
            this.columnName.Name = "columnName";
            this.columnName.Width = 350;
            // 
            // columnType
            // 
            this.columnType.Active = false;
            this.columnType.Caption = "Type";
            this.columnType.Name = "columnType";
            // 
            // columnExecutionStatus
            // 
            this.columnExecutionStatus.Active = false;
            this.columnExecutionStatus.Caption = "Status";
            this.columnExecutionStatus.Name = "columnExecutionStatus";
            // 
            // columnSourceName
            // 
            this.columnSourceName.Caption = "Source";
            this.columnSourceName.Name = "columnSourceName";
            this.columnSourceName.Width = 200;
            // 
            // columnTargetName
            // 
            this.columnTargetName.Caption = "Target";
            this.columnTargetName.Name = "columnTargetName";
            this.columnTargetName.Width = 200;
            // 
            // columnNextSchedule
            // 
            this.columnNextSchedule.Caption = "Next Schedule";
            this.columnNextSchedule.Name = "columnNextSchedule";
            this.columnNextSchedule.Width = 140;
            // 
            // columnLastStart
            // 
            this.columnLastStart.Caption = "Last Start";
            this.columnLastStart.Name = "columnLastStart";
            this.columnLastStart.Width = 140;
            // 
            // columnLastEnd
            // 
            this.columnLastEnd.Active = false;
            this.columnLastEnd.Caption = "Last End";
            this.columnLastEnd.Name = "columnLastEnd";
            this.columnLastEnd.Width = 140;
            // 
            // columnLastElapsed
            // 
            this.columnLastElapsed.Caption = "Last Elapsed";
            this.columnLastElapsed.Name = "columnLastElapsed";
            // 
            // columnLastResult
            // 
            this.columnLastResult.Caption = "Last Result";
            this.columnLastResult.Name = "columnLastResult";
            // 
            // columnLastSuccessStart
            // 
            this.columnLastSuccessStart.Active = false;
            this.columnLastSuccessStart.Caption = "Last Success Start";
            this.columnLastSuccessStart.Name = "columnLastSuccessStart";
            this.columnLastSuccessStart.Width = 140;
            // 
            // columnLastSuccessEnd
            // 
            this.columnLastSuccessEnd.Active = false;
            this.columnLastSuccessEnd.Caption = "Last Success End";
            this.columnLastSuccessEnd.Name = "columnLastSuccessEnd";
            this.columnLastSuccessEnd.Width = 140;
            // 
            // columnLastSuccessElapsed
            // 
            this.columnLastSuccessElapsed.Active = false;
            this.columnLastSuccessElapsed.Caption = "Last Success Elapsed";
            this.columnLastSuccessElapsed.Name = "columnLastSuccessElapsed";
            // 
            // columnLastContinuedFailCount
            // 
            this.columnLastContinuedFailCount.Caption = "Continued Fail#";
            this.columnLastContinuedFailCount.Name = "columnLastContinuedFailCount";
            // 
            // columnJobId
            // 
            this.columnJobId.Active = false;
            this.columnJobId.Caption = "Job Id";
            this.columnJobId.Name = "columnJobId";
            this.columnJobId.Width = 200;
            // 
            // timerSelectionChanged
            // 
            this.timerSelectionChanged.Interval = 300;
            this.timerSelectionChanged.Tick += new System.EventHandler(this.timerSelectionChanged_Tick);
            // 
            // jobVirtualTree
            // 
            this.jobVirtualTree.AllowDrop = true;
            this.jobVirtualTree.AllowIndividualRowResize = false;
            this.jobVirtualTree.AllowMultiSelect = false;
            this.jobVirtualTree.AllowRowResize = false;
            this.jobVirtualTree.Columns.Add(this.columnName);
            this.jobVirtualTree.Columns.Add(this.columnLastResult);
            this.jobVirtualTree.Columns.Add(this.columnNextSchedule);
            this.jobVirtualTree.Columns.Add(this.columnSourceName);
            this.jobVirtualTree.Columns.Add(this.columnTargetName);
            this.jobVirtualTree.Columns.Add(this.columnExecutionStatus);
            this.jobVirtualTree.Columns.Add(this.columnLastStart);
            this.jobVirtualTree.Columns.Add(this.columnLastEnd);
            this.jobVirtualTree.Columns.Add(this.columnLastElapsed);
            this.jobVirtualTree.Columns.Add(this.columnLastSuccessStart);
            this.jobVirtualTree.Columns.Add(this.columnLastSuccessEnd);
            this.jobVirtualTree.Columns.Add(this.columnLastSuccessElapsed);
            this.jobVirtualTree.Columns.Add(this.columnLastContinuedFailCount);
            this.jobVirtualTree.Columns.Add(this.columnType);
            this.jobVirtualTree.Columns.Add(this.columnJobId);
            this.jobVirtualTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jobVirtualTree.LineColor = System.Drawing.SystemColors.GrayText;
            this.jobVirtualTree.LineStyle = Infralution.Controls.VirtualTree.LineStyle.Solid;
            this.jobVirtualTree.Location = new System.Drawing.Point(0, 0);
            this.jobVirtualTree.MainColumn = this.columnName;
            this.jobVirtualTree.Name = "jobVirtualTree";
            this.jobVirtualTree.RowBindings.Add(this.objectRowBindingFileBackupJob);
            this.jobVirtualTree.RowBindings.Add(this.objectRowBindingJobGroup);
            this.jobVirtualTree.RowHeight = 20;
            this.jobVirtualTree.ShowRootRow = false;
            this.jobVirtualTree.Size = new System.Drawing.Size(429, 353);
            this.jobVirtualTree.TabIndex = 0;
            this.jobVirtualTree.GetAllowedRowDropLocations += new Infralution.Controls.VirtualTree.GetAllowedRowDropLocationsHandler(this.jobVirtualTree_GetAllowedRowDropLocations);
            this.jobVirtualTree.RowCollapse += new Infralution.Controls.VirtualTree.RowEventHandler(this.jobVirtualTree_RowCollapse);
            this.jobVirtualTree.DoubleClick += new System.EventHandler(this.jobVirtualTree_DoubleClick);
            this.jobVirtualTree.RowDrop += new Infralution.Controls.VirtualTree.RowDropHandler(this.jobVirtualTree_RowDrop);
            this.jobVirtualTree.SelectionChanged += new System.EventHandler(this.jobVirtualTree_SelectionChanged);
            this.jobVirtualTree.GetAllowRowDrag += new Infralution.Controls.VirtualTree.GetAllowRowDragHandler(this.jobVirtualTree_GetAllowRowDrag);
            this.jobVirtualTree.RowExpand += new Infralution.Controls.VirtualTree.RowEventHandler(this.jobVirtualTree_RowExpand);
            this.jobVirtualTree.GetRowDropEffect += new Infralution.Controls.VirtualTree.GetRowDropEffectHandler(this.jobVirtualTree_GetRowDropEffect);
            // 
            // objectRowBindingFileBackupJob
            // 
            this.objectRowBindingFileBackupJob.AllowDrag = true;
            this.objectRowBindingFileBackupJob.AllowDropAboveRow = true;
            this.objectRowBindingFileBackupJob.AllowDropBelowRow = true;
            this.objectRowBindingFileBackupJob.AllowDropOnRow = true;
            objectCellBinding1.Column = this.columnName;
            objectCellBinding1.Field = "Name";
            objectCellBinding2.Column = this.columnType;
            objectCellBinding2.Field = "JobTypeDisplay";
            objectCellBinding3.Column = this.columnExecutionStatus;
            objectCellBinding3.Field = "ExecutionStatusDisplay";
            objectCellBinding4.Column = this.columnSourceName;
            objectCellBinding4.Field = "SourceLocationName";
            objectCellBinding5.Column = this.columnTargetName;
            objectCellBinding5.Field = "TargetLocationName";
            objectCellBinding6.Column = this.columnNextSchedule;
            objectCellBinding6.Field = "NextSchedule";
            objectCellBinding7.Column = this.columnLastStart;
            objectCellBinding7.Field = "LastStartTime";
            objectCellBinding8.Column = this.columnLastEnd;
            objectCellBinding8.Field = "LastEndTime";
            objectCellBinding9.Column = this.columnLastElapsed;
            objectCellBinding9.Field = "LastElapsed";
            objectCellBinding10.Column = this.columnLastResult;
            objectCellBinding10.Field = "LastResult";
            objectCellBinding11.Column = this.columnLastSuccessStart;
            objectCellBinding11.Field = "LastSuccessStartTime";
            objectCellBinding12.Column = this.columnLastSuccessEnd;
            objectCellBinding12.Field = "LastSuccessEndTime";
            objectCellBinding13.Column = this.columnLastSuccessElapsed;
            objectCellBinding13.Field = "LastSuccessElapsed";
            objectCellBinding14.Column = this.columnLastContinuedFailCount;
            objectCellBinding14.Field = "LastContinuedFailCount";
            objectCellBinding15.Column = this.columnJobId;
            objectCellBinding15.Field = "JobId";
            this.objectRowBindingFileBackupJob.CellBindings.Add(objectCellBinding1);
            this.objectRowBindingFileBackupJob.CellBindings.Add(objectCellBinding2);
            this.objectRowBindingFileBackupJob.CellBindings.Add(objectCellBinding3);
            this.objectRowBindingFileBackupJob.CellBindings.Add(objectCellBinding4);
            this.objectRowBindingFileBackupJob.CellBindings.Add(objectCellBinding5);
            this.objectRowBindingFileBackupJob.CellBindings.Add(objectCellBinding6);
            this.objectRowBindingFileBackupJob.CellBindings.Add(objectCellBinding7);
            this.objectRowBindingFileBackupJob.CellBindings.Add(objectCellBinding8);
            this.objectRowBindingFileBackupJob.CellBindings.Add(objectCellBinding9);
            this.objectRowBindingFileBackupJob.CellBindings.Add(objectCellBinding10);
            this.objectRowBindingFileBackupJob.CellBindings.Add(objectCellBinding11);
            this.objectRowBindingFileBackupJob.CellBindings.Add(objectCellBinding12);
            this.objectRowBindingFileBackupJob.CellBindings.Add(objectCellBinding13);
            this.objectRowBindingFileBackupJob.CellBindings.Add(objectCellBinding14);
            this.objectRowBindingFileBackupJob.CellBindings.Add(objectCellBinding15);
            this.objectRowBindingFileBackupJob.Name = "objectRowBindingFileBackupJob";
            this.objectRowBindingFileBackupJob.ParentProperty = "Parent";
            this.objectRowBindingFileBackupJob.TypeName = "Miritix.Backup.Core.FileBackupJob, Miritix.Backup.Core";
            // 
            // objectRowBindingJobGroup
            // 
            this.objectRowBindingJobGroup.AllowDrag = true;
            this.objectRowBindingJobGroup.AllowDropAboveRow = true;
            this.objectRowBindingJobGroup.AllowDropBelowRow = true;
            this.objectRowBindingJobGroup.AllowDropOnRow = true;
            objectCellBinding16.Column = this.columnName;
            objectCellBinding16.Field = "Name";
            this.objectRowBindingJobGroup.CellBindings.Add(objectCellBinding16);
            this.objectRowBindingJobGroup.ChildProperty = "Childs";
            this.objectRowBindingJobGroup.Name = "objectRowBindingJobGroup";
            this.objectRowBindingJobGroup.ParentProperty = "Parent";
            this.objectRowBindingJobGroup.TypeName = "Miritix.Backup.Core.JobGroup, Miritix.Backup.Core";
            // 
            // JobViewVer2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.jobVirtualTree);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "JobViewVer2";
            this.Size = new System.Drawing.Size(429, 353);
            ((System.ComponentModel.ISupportInitialize)(this.jobVirtualTree)).EndInit();
            this.ResumeLayout(false);
        }

        private JobVirtualTree jobVirtualTree;
        private Infralution.Controls.VirtualTree.Column columnName;
        private Infralution.Controls.VirtualTree.Column columnType;
        private Infralution.Controls.VirtualTree.Column columnExecutionStatus;
        private Infralution.Controls.VirtualTree.Column columnSourceName;
        private Infralution.Controls.VirtualTree.Column columnTargetName;
        private Infralution.Controls.VirtualTree.Column columnLastStart;
        private Infralution.Controls.VirtualTree.Column columnLastEnd;
        private Infralution.Controls.VirtualTree.Column columnLastElapsed;
        private Infralution.Controls.VirtualTree.Column columnLastResult;
        private Infralution.Controls.VirtualTree.Column columnLastSuccessStart;
        private Infralution.Controls.VirtualTree.Column columnLastSuccessEnd;
        private Infralution.Controls.VirtualTree.Column columnLastSuccessElapsed;
        private Infralution.Controls.VirtualTree.Column columnLastContinuedFailCount;
        private Infralution.Controls.VirtualTree.ObjectRowBinding objectRowBindingFileBackupJob;
        private Infralution.Controls.VirtualTree.Column columnNextSchedule;
        private System.Windows.Forms.Timer timerSelectionChanged;
        private Infralution.Controls.VirtualTree.Column columnJobId;
        private Infralution.Controls.VirtualTree.ObjectRowBinding objectRowBindingJobGroup;
    }
}
