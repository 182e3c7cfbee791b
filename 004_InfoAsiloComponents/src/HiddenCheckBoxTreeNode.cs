using System.Windows.Forms;

namespace InfoAsiloComponents
{
    /// <summary>
    /// Nodo di un MixedCheckBoxesTreeView senza casella di spunta (usato per i nodi radice dei
    /// permessi): il suo stato non può essere cambiato dall'utente.
    /// </summary>
    public class HiddenCheckBoxTreeNode : TreeNode
    {
        public HiddenCheckBoxTreeNode(string text)
            : base(text)
        {
        }
    }
}
