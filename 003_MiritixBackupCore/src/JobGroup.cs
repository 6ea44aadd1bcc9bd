/*
 * A Job subclass that reports itself as a group and gives each new instance a numbered default
 * name.
 */
using System;

namespace Miritix.Backup.Core
{
    public class JobGroup:Job
    {
        private static int UntitledJobGroupCounter = 0;

        public JobGroup() : base()
        {
            EnableCustomizedName = true;
            // The counter is pre-incremented and shared by all instances, so the first group is
            // "New Folder1".
            CustomizedName = "New Folder" + (++UntitledJobGroupCounter);
        }

        public override Boolean IsJobGroup
        {
            get { return true; }
        }


    }
}
