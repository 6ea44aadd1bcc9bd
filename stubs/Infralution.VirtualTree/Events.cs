// Stand-in for the event arguments and handlers of Infralution.Controls.VirtualTree (commercial
// Virtual Tree library, not served): row expand/collapse and row drag and drop. Written from the
// GUI's calls.
using System;
using System.Windows.Forms;

namespace Infralution.Controls.VirtualTree
{
    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(Row row)
        {
            Row = row;
        }

        public Row Row { get; private set; }
    }

    public delegate void RowEventHandler(object sender, RowEventArgs e);

    public class GetAllowRowDragEventArgs : EventArgs
    {
        public GetAllowRowDragEventArgs(bool allowDrag)
        {
            AllowDrag = allowDrag;
        }

        public bool AllowDrag { get; set; }
    }

    public delegate void GetAllowRowDragHandler(object sender, GetAllowRowDragEventArgs e);

    public class GetAllowedRowDropLocationsEventArgs : EventArgs
    {
        public GetAllowedRowDropLocationsEventArgs(Row row, IDataObject data, RowDropLocation allowed)
        {
            Row = row;
            Data = data;
            AllowedDropLocations = allowed;
        }

        public Row Row { get; private set; }
        public IDataObject Data { get; private set; }
        public RowDropLocation AllowedDropLocations { get; set; }
    }

    public delegate void GetAllowedRowDropLocationsHandler(object sender, GetAllowedRowDropLocationsEventArgs e);

    public class GetRowDropEffectEventArgs : EventArgs
    {
        public GetRowDropEffectEventArgs(DragDropEffects effect)
        {
            DropEffect = effect;
        }

        public DragDropEffects DropEffect { get; set; }
    }

    public delegate void GetRowDropEffectHandler(object sender, GetRowDropEffectEventArgs e);

    public class RowDropEventArgs : EventArgs
    {
        public RowDropEventArgs(Row row, IDataObject data, RowDropLocation dropLocation)
        {
            Row = row;
            Data = data;
            DropLocation = dropLocation;
        }

        public Row Row { get; private set; }
        public IDataObject Data { get; private set; }
        public RowDropLocation DropLocation { get; private set; }
    }

    public delegate void RowDropHandler(object sender, RowDropEventArgs e);
}
