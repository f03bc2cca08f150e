using System.Windows.Forms;

namespace ListViewCALRALIXControl;

/// <summary>
/// One row of the reconciliation list view.
/// </summary>
public class LVSItems : ListViewItem
{
}
