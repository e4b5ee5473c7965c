using System.Windows.Forms.Integration;

namespace System.Windows.Controls
{
    /// <summary>
    /// The Windows Forms property grid hosted in WPF: it lists the public properties of
    /// <see cref="SelectedObject"/> and edits them.
    /// </summary>
    public class PropertyGrid : WindowsFormsHost
    {
        readonly Forms.PropertyGrid _grid = new Forms.PropertyGrid();

        public PropertyGrid()
        {
            Child = _grid;
        }

        public object SelectedObject
        {
            get { return _grid.SelectedObject; }
            set { _grid.SelectedObject = value; }
        }
    }
}
