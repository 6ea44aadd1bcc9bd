// Stand-in for TSWizards.ShowStepEventArgs / ShowStepEventHandler (wizard framework, not served):
// raised on a step each time the wizard shows it. Written from the GUI's calls.
using System;

namespace TSWizards
{
    public class ShowStepEventArgs : EventArgs
    {
    }

    public delegate void ShowStepEventHandler(object sender, ShowStepEventArgs e);
}
