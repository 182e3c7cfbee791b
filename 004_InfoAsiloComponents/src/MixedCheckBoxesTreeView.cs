using System.Windows.Forms;

namespace InfoAsiloComponents
{
    /// <summary>
    /// TreeView con caselle di spunta in cui i nodi HiddenCheckBoxTreeNode non si possono
    /// spuntare dall'utente (il loro stato segue quello dei figli, impostato dal codice).
    /// </summary>
    public class MixedCheckBoxesTreeView : TreeView
    {
        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            if (e.Node is HiddenCheckBoxTreeNode && e.Action != TreeViewAction.Unknown)
                e.Cancel = true;
            base.OnBeforeCheck(e);
        }
    }
}
