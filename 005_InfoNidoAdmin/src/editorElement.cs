/*
 * Builds a tree of fields that can be dragged into a print template, and rewrites picture blocks
 * inside RTF text. setTreeViewElement clears the tree and refills it for one category and print
 * type. Each leaf node gets a Tag holding a relative path to a .iap file, and the shared nodes
 * from setGlobale come after the category's own nodes. Dragging a tagged leaf starts a
 * drag-and-drop that carries that path inside a DragElement. imageAdjust parses an RTF string with
 * NRtfTree. For each \pict group directly under the document's outer group, it asks GlobaleStamp,
 * then the Stamp class for the category and type, for a replacement tree, and splices in the first
 * non-empty one. setTipoAsilo must run before the Bambini, Contratti or Sezioni trees are built,
 * because those builders read the value it stores.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Net.Sgoliver.NRtfTree.Core;
using InfoAsiloStamp;

namespace InfoNido_Admin
{
	/// <summary>
	/// Description of editorElement.
	/// </summary>
	public class editorElement : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// The only child control. It fills the whole user control, and every set* builder in this
        /// class adds to its root Nodes collection and looks nodes up again by key.
        /// </summary>
        private TreeView treeView;
        /// <summary>
        /// Designer container that Dispose releases. InitializeComponent never assigns it, so it
        /// can stay null, and the null check in Dispose covers that case.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only builds the empty docked tree. No nodes exist until setTreeViewElement is called,
        /// and the asilo type stays unset until setTipoAsilo is called.
        /// </summary>
        public editorElement()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
	        // Managed components are released only on an explicit Dispose (disposing true), not
	        // when the finalizer runs, following the standard Windows Forms dispose pattern.
	        if( disposing ) {
		        if(components != null){
			        components.Dispose();
		        }
	        }
	        // Always chained so that UserControl can release the window handle and the child
	        // controls, including treeView, which sits in Controls.
	        base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the docked TreeView and wires its ItemDrag event to treeView_ItemDrag, which is
        /// the only way this control starts a drag. HideSelection is false, so the node highlighted
        /// at drag start stays visible after focus moves to the drop target. Layout is suspended
        /// while properties are set, and ResumeLayout(false) skips an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(259, 398);
            this.treeView.TabIndex = 3;
            this.treeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_ItemDrag);
            // 
            // adultoElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.Name = "adultoElement";
            this.Size = new System.Drawing.Size(259, 398);
            this.ResumeLayout(false);
        }
        
        //********************************************************************
        #region Variabili d'uso
        string asiloString;

        #endregion

        //********************************************************************
        #region Gestione dei dati dell'Asilo

        public void setTipoAsilo(string tipoAsilo)
        {
            // Stored without checks. The Bambino, Contratto and Sezione builders compare this
            // value with "Materna" through CompareTo, so calling them before this setter has run
            // throws a NullReferenceException. Any value other than "Materna", including an empty
            // string, takes the non-Materna branch in those builders.
            asiloString = tipoAsilo;
        }

        #endregion

        //********************************************************************
        #region Gestione della treeView

        public void setTreeViewElement(String categoria, String tipo)
        {
            // Clearing first is required. TreeNodeCollection's string indexer returns the first
            // node with a matching key, so without the clear a second call would add duplicate
            // top-level nodes, and lookups such as Nodes["padre"] would hang the new children
            // under the old nodes.
            this.treeView.Nodes.Clear();

            // A null or unrecognised categoria matches no case and leaves the tree empty after the
            // clear. The same happens when categoria matches but tipo is not one of the strings
            // tested for it. A null tipo throws once a case is matched, because CompareTo is
            // called on it.
            switch (categoria)
            {
                case "Adulti":
                    // Only "Stampa singola" is recognised for Adulti. CompareTo is a
                    // culture-sensitive comparison, so the string must match exactly apart from
                    // what the current culture treats as equal.
                    if (tipo.CompareTo("Stampa singola") == 0)
                    {
                        this.setAdulto_StampaSingola();
                        // setGlobale always runs after the category builder, so the shared header,
                        // date and asilo groups appear below the category's own nodes in every
                        // populated tree.
                        this.setGlobale();
                    }
                    break;

                case "Bambini":
                    // Bambini supports two types, tested by separate ifs. Because tipo cannot
                    // equal both strings, at most one builder runs and setGlobale is appended
                    // once.
                    if (tipo.CompareTo("Elenco") == 0)
                    {
                        this.setBambini_Elenco();
                        this.setGlobale();
                    }
                    // The single-print layout for Bambini is the largest tree: child, father,
                    // mother and signatures. It depends on asiloString, so setTipoAsilo must have
                    // been called.
                    if (tipo.CompareTo("Stampa singola") == 0)
                    {
                        this.setBambino_StampaSingola();
                        this.setGlobale();
                    }
                    break;

                case "Contratti":
                    // The contract tree also reads asiloString for the child's section or group
                    // node. imageAdjust accepts a second type, "Riepilogo pagamenti", for this
                    // category, but this switch builds no tree for it.
                    if (tipo.CompareTo("Stampa singola") == 0)
                    {
                        this.setContratto_StampaSingola();
                        this.setGlobale();
                    }
                    break;

                case "DocFiscali":
                    // imageAdjust also handles "Stampa singola" for DocFiscali, while this switch
                    // builds a tree only for the summary print.
                    if (tipo.CompareTo("Stampa riepilogativa") == 0)
                    {
                        this.setDocFiscali_StampaRiepilogativa();
                        this.setGlobale();
                    }
                    break;

                case "Pagamenti":
                    // Only the summary print of payments has a tree. It holds the payment tables,
                    // filter fields, and child and parent data.
                    if (tipo.CompareTo("Stampa riepilogativa") == 0)
                    {
                        this.setPagamenti_StampaRiepilogativa();
                        this.setGlobale();
                    }
                    break;

                case "Ricariche":
                    // Only the summary print of top-ups has a tree. It holds the summary fields
                    // plus a flat list of child fields.
                    if (tipo.CompareTo("Stampa riepilogativa") == 0)
                    {
                        this.setRicariche_StampaRiepilogativa();
                        this.setGlobale();
                    }
                    break;

                case "PrimaNota":
                    // Only the summary print has a tree. It holds period, operations table and
                    // cost-centre table nodes.
                    if (tipo.CompareTo("Stampa riepilogativa") == 0)
                    {
                        this.setPrimaNota_StampaRiepilogativa();
                        this.setGlobale();
                    }
                    break;

                case "Sezioni":
                    // The section builder branches on asiloString between teacher and educator
                    // nodes, so setTipoAsilo must run before this case is reached.
                    if (tipo.CompareTo("Stampa singola") == 0)
                    {
                        this.setSezione_StampaSingola();
                        this.setGlobale();
                    }
                    break;

                case "Cucina":
                    // Cucina recognises "Stampa menu" instead of the "Stampa singola"/"Stampa
                    // riepilogativa" pair used by the other categories.
                    if (tipo.CompareTo("Stampa menu") == 0)
                    {
                        this.setCucina_StampaMenu();
                        this.setGlobale();
                    }
                    break;

                // Both attendance types share the PresBambiniIcon folder, but they build different
                // trees. The two ifs are exclusive because tipo cannot equal both strings.
                case "PresBambini":
                    if (tipo.CompareTo("Stampa singola") == 0)
                    {
                        this.setPresBambini_StampaSingola();
                        this.setGlobale();
                    }
                    if (tipo.CompareTo("Stampa riepilogativa") == 0)
                    {
                        this.setPresBambini_StampaRiepilogativa();
                        this.setGlobale();
                    }
                    break;

                case "PresDipendenti":
                    // Staff attendance has only a summary print, whose single leaf points into the
                    // FoglioPresDipIcon folder.
                    if (tipo.CompareTo("Stampa riepilogativa") == 0)
                    {
                        this.setPresDipendenti_StampaRiepilogativa();
                        this.setGlobale();
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the RTF text with picture blocks replaced by the trees the Stamp classes return.
        /// It walks only the direct children of RootNode.FirstChild, the outer group of the
        /// document. For each group whose first child has key "pict", it scans that group's
        /// children for Text nodes and uses each Text node's NodeKey (its text) as the lookup key.
        /// GlobaleStamp is tried first, then the Stamp class for the category and type, and the
        /// first tree with non-empty Rtf replaces the whole pict group. Pictures nested deeper than
        /// that outer group are not visited.
        /// </summary>
        public string imageAdjust(string categoria, string tipo, string rtf)
        {

            // carico l'rtf da editare
            RtfTree masterTree = new RtfTree();
            // Holds the most recent lookup result. It is reassigned from GlobaleStamp for each
            // Text node before the category switch runs, so a category that matches no case is
            // tested against the global result, and that result has already been found empty at
            // that point.
            RtfTree replaceTree = new RtfTree();
            // Parses the input into a node tree. Both loops below index into
            // RootNode.FirstChild.ChildNodes, so the text is expected to parse with an outer group
            // as the root's first child.
            masterTree.LoadRtfText(rtf);

            // per ogni RtfTreeNode nella rootNode dell'editor
            for (int pictIndex = 0; pictIndex < masterTree.RootNode.FirstChild.ChildNodes.Count; pictIndex++)
            {

                // prendo un RtfTreeNode
                RtfTreeNode editNode = masterTree.RootNode.FirstChild.ChildNodes[pictIndex];

                // se l'RtfTreeNode è di tipo Group
                if (editNode.NodeType == RtfNodeType.Group)
                {

                    // se l'RtfTreeNode gruppo rappresenta un pictureBlock
                    if (editNode.FirstChild.NodeKey.CompareTo("pict") == 0)
                    {

                        // per ogni RtfTreeNode nel gruppo pict
                        for (int leafIndex = 0; leafIndex < editNode.ChildNodes.Count; leafIndex++)
                        {

                            // prendo un RtfTreeNode
                            RtfTreeNode leafNode = editNode.ChildNodes[leafIndex];

                            // se l'RtfTreeNode è di tipo Text
                            if (leafNode.NodeType == RtfNodeType.Text)
                            {
                                // Global fields such as headers, dates and asilo data take
                                // priority. If GlobaleStamp returns a tree for this key, the
                                // category-specific classes are never consulted for this picture.
                                replaceTree = GlobaleStamp.getImageTree(leafNode.NodeKey);

                                // An empty Rtf string is how the code tells "no match" from a
                                // usable replacement, so a Stamp class must return a tree whose
                                // Rtf is empty when it does not recognise the key.
                                if (replaceTree.Rtf.Length > 0)
                                {
                                    // Puts the replacement tree's root node in the slot of the
                                    // pict group at the same index. The child count is unchanged,
                                    // and the outer loop then moves to pictIndex + 1, so the
                                    // inserted node is not inspected again.
                                    masterTree.RootNode.FirstChild.ChildNodes[pictIndex] = replaceTree.RootNode;
                                    // Leaves the inner loop after the first successful
                                    // replacement. Without it, the loop would keep reading
                                    // ChildNodes of editNode, which is no longer in the document.
                                    break;
                                }

                                // Mirrors the categories of setTreeViewElement, so each template
                                // is resolved by the Stamp class that matches the tree the user
                                // dragged fields from. A category or type with no case here leaves
                                // only the GlobaleStamp lookup for its pictures.
                                switch (categoria)
                                {
                                    case "Adulti":
                                        if (tipo.CompareTo("Stampa singola") == 0)
                                            replaceTree = AdultoStamp.getImageTree(leafNode.NodeKey);
                                        break;

                                    case "Bambini":
                                        if (tipo.CompareTo("Elenco") == 0)
                                            replaceTree = ElencoBambiniStamp.getImageTree(leafNode.NodeKey);
                                        if (tipo.CompareTo("Stampa singola") == 0)
                                            replaceTree = BambinoStamp.getImageTree(leafNode.NodeKey);
                                        break;

                                    case "Contratti":
                                        // Both the single contract print and "Riepilogo pagamenti"
                                        // resolve through ContrattoStamp, although
                                        // setTreeViewElement offers a tree only for the single
                                        // print.
                                        if (tipo.CompareTo("Stampa singola") == 0 || tipo.CompareTo("Riepilogo pagamenti") == 0)
                                            replaceTree = ContrattoStamp.getImageTree(leafNode.NodeKey);
                                        break;

                                    case "DocFiscali":
                                        // Single and summary fiscal-document prints both resolve
                                        // through DocFiscaleStamp.
                                        if (tipo.CompareTo("Stampa singola") == 0 || tipo.CompareTo("Stampa riepilogativa") == 0)
                                            replaceTree = DocFiscaleStamp.getImageTree(leafNode.NodeKey);
                                        break;

                                    case "Pagamenti":
                                        if (tipo.CompareTo("Stampa riepilogativa") == 0)
                                            replaceTree = PagamentiStamp.getImageTree(leafNode.NodeKey);
                                        break;

                                    case "Ricariche":
                                        if (tipo.CompareTo("Stampa riepilogativa") == 0)
                                            replaceTree = RicaricheStamp.getImageTree(leafNode.NodeKey);
                                        break;

                                    case "PrimaNota":
                                        if (tipo.CompareTo("Stampa riepilogativa") == 0)
                                            replaceTree = PrimaNotaStamp.getImageTree(leafNode.NodeKey);
                                        break;

                                    case "Sezioni":
                                        if (tipo.CompareTo("Stampa singola") == 0)
                                            replaceTree = SezioneStamp.getImageTree(leafNode.NodeKey);
                                        break;

                                    case "Cucina":
                                        if (tipo.CompareTo("Stampa menu") == 0)
                                            replaceTree = MenuStamp.getImageTree(leafNode.NodeKey);
                                        break;

                                    case "PresBambini":
                                        // Both attendance types go through PresBambiniStamp. This
                                        // matches setTreeViewElement, where both trees use the
                                        // PresBambiniIcon folder, with the summary leaf at 1003
                                        // and the single-print leaves at 1001, 1002 and 1004.
                                        if (tipo.CompareTo("Stampa singola") == 0)
                                            replaceTree = PresBambiniStamp.getImageTree(leafNode.NodeKey);
                                        if (tipo.CompareTo("Stampa riepilogativa") == 0)
                                            replaceTree = PresBambiniStamp.getImageTree(leafNode.NodeKey);
                                        break;

                                    case "PresDipendenti":
                                        // Staff attendance resolves through FoglioPresDipStamp,
                                        // matching the FoglioPresDipIcon folder used by
                                        // setPresDipendenti_StampaRiepilogativa.
                                        if (tipo.CompareTo("Stampa riepilogativa") == 0)
                                            replaceTree = FoglioPresDipStamp.getImageTree(leafNode.NodeKey);
                                        break;
                                }

                                // The same non-empty test as the global lookup. When it fails, the
                                // inner loop goes on to later Text nodes in the same pict group,
                                // and the group is left unchanged if none of them match.
                                if (replaceTree.Rtf.Length > 0)
                                {
                                    masterTree.RootNode.FirstChild.ChildNodes[pictIndex] = replaceTree.RootNode;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Regenerates RTF text from the possibly modified node tree, so the result is
            // serialised by NRtfTree even when no picture was replaced.
            return masterTree.Rtf;
        }

        /// <summary>
        /// Builds the adult single-print tree: six top-level groups of personal, document,
        /// residence, contact, job and access fields. Each leaf's Tag is the relative path of a
        /// numbered .iap file in AdultoIcon\Pict, and only nodes with a Tag can be dragged.
        /// </summary>
        void setAdulto_StampaSingola()
        {
            // The path is relative and starts with a backslash. treeView_ItemDrag passes it on
            // unchanged inside a DragElement, so whatever handles the drop resolves it.
            string path = "\\Stamp\\AdultoIcon\\Pict\\";

            // Each group node is added first and then looked up by key to add its children, so Add
            // must come before any Nodes["key"] lookup that uses the key. Group nodes get no Tag
            // and so are not draggable.
            treeView.Nodes.Add("datiPersonali", "Dati personali");
            treeView.Nodes["datiPersonali"].Nodes.Add("cognome", "Cognome");
            treeView.Nodes["datiPersonali"].Nodes["cognome"].Tag = path + "0002.iap";
            treeView.Nodes["datiPersonali"].Nodes.Add("nome", "Nome");
            treeView.Nodes["datiPersonali"].Nodes["nome"].Tag = path + "0001.iap";
            treeView.Nodes["datiPersonali"].Nodes.Add("sesso", "Sesso");
            treeView.Nodes["datiPersonali"].Nodes["sesso"].Tag = path + "0021.iap";
            treeView.Nodes["datiPersonali"].Nodes.Add("cittadinanza", "Cittadinanza");
            treeView.Nodes["datiPersonali"].Nodes["cittadinanza"].Tag = path + "0007.iap";
            treeView.Nodes["datiPersonali"].Nodes.Add("dataNascita", "Data di nascita");
            treeView.Nodes["datiPersonali"].Nodes["dataNascita"].Tag = path + "0017.iap";
            treeView.Nodes["datiPersonali"].Nodes.Add("cittaNascita", "Città di nascita");
            treeView.Nodes["datiPersonali"].Nodes["cittaNascita"].Tag = path + "0018.iap";
            treeView.Nodes["datiPersonali"].Nodes.Add("provNascita", "Provincia di nascita");
            treeView.Nodes["datiPersonali"].Nodes["provNascita"].Tag = path + "0019.iap";

            // The tax code sits under Documenti here, but under the child's Dati personali in the
            // child trees. The file numbers follow the folder, not the tree position.
            treeView.Nodes.Add("documenti", "Documenti");
            treeView.Nodes["documenti"].Nodes.Add("codFiscale", "Codice fiscale");
            treeView.Nodes["documenti"].Nodes["codFiscale"].Tag = path + "0020.iap";
            treeView.Nodes["documenti"].Nodes.Add("tipoDocumento", "Tipo documento");
            treeView.Nodes["documenti"].Nodes["tipoDocumento"].Tag = path + "0009.iap";
            treeView.Nodes["documenti"].Nodes.Add("numDocumento", "Numero del documento");
            treeView.Nodes["documenti"].Nodes["numDocumento"].Tag = path + "0008.iap";

            treeView.Nodes.Add("residenza", "Residenza");
            treeView.Nodes["residenza"].Nodes.Add("indirizzo", "Indirizzo");
            treeView.Nodes["residenza"].Nodes["indirizzo"].Tag = path + "0003.iap";
            treeView.Nodes["residenza"].Nodes.Add("citta", "Città");
            treeView.Nodes["residenza"].Nodes["citta"].Tag = path + "0004.iap";
            treeView.Nodes["residenza"].Nodes.Add("cap", "CAP");
            treeView.Nodes["residenza"].Nodes["cap"].Tag = path + "0005.iap";
            treeView.Nodes["residenza"].Nodes.Add("provincia", "Provincia");
            treeView.Nodes["residenza"].Nodes["provincia"].Tag = path + "0006.iap";
            treeView.Nodes["residenza"].Nodes.Add("indirizzoPostale", "Indirizzo postale");
            // Indirizzo postale appears only in this adult residence group. The parents' residence
            // groups in the other trees stop at Provincia.
            treeView.Nodes["residenza"].Nodes["indirizzoPostale"].Tag = path + "0023.iap";

            treeView.Nodes.Add("recapiti", "Recapiti");
            treeView.Nodes["recapiti"].Nodes.Add("telCasa", "Telefono abitazione");
            treeView.Nodes["recapiti"].Nodes["telCasa"].Tag = path + "0010.iap";
            treeView.Nodes["recapiti"].Nodes.Add("telLavoro", "Telefono lavoro");
            treeView.Nodes["recapiti"].Nodes["telLavoro"].Tag = path + "0011.iap";
            treeView.Nodes["recapiti"].Nodes.Add("cellulare", "Cellulare");
            treeView.Nodes["recapiti"].Nodes["cellulare"].Tag = path + "0012.iap";
            treeView.Nodes["recapiti"].Nodes.Add("eMail", "E-mail");
            treeView.Nodes["recapiti"].Nodes["eMail"].Tag = path + "0022.iap";

            treeView.Nodes.Add("occupazione", "Occupazione");
            treeView.Nodes["occupazione"].Nodes.Add("condLav", "Condizione");
            treeView.Nodes["occupazione"].Nodes["condLav"].Tag = path + "0013.iap";
            treeView.Nodes["occupazione"].Nodes.Add("professione", "Professione");
            treeView.Nodes["occupazione"].Nodes["professione"].Tag = path + "0014.iap";

            // Username and password leaves also appear for both parents in the child and contract
            // trees, with the same numbering scheme. The payment summary tree leaves them out.
            treeView.Nodes.Add("datiAccesso", "Dati di accesso al sistema");
            treeView.Nodes["datiAccesso"].Nodes.Add("username", "Username");
            treeView.Nodes["datiAccesso"].Nodes["username"].Tag = path + "0015.iap";
            treeView.Nodes["datiAccesso"].Nodes.Add("password", "Password");
            treeView.Nodes["datiAccesso"].Nodes["password"].Tag = path + "0016.iap";
        }

        /// <summary>
        /// The shortest category tree: one group with a single draggable leaf for the list, from
        /// the ElencoBambiniIcon folder.
        /// </summary>
        void setBambini_Elenco()
        {
            string path = "\\Stamp\\ElencoBambiniIcon\\Pict\\";

            treeView.Nodes.Add("elenchi", "Elenchi");
            treeView.Nodes["elenchi"].Nodes.Add("elenco", "Elenco");
            treeView.Nodes["elenchi"].Nodes["elenco"].Tag = path + "0001.iap";
        }

        /// <summary>
        /// Builds the child single-print tree with four top-level groups: child, father, mother and
        /// signatures. Every leaf points into BambinoIcon\Pict. Each person uses its own numbering
        /// range: father 0001–0022, mother 0050–0071, child 0150–0178, signatures 0250–0251. The
        /// files therefore stay distinct within one tree, even though the field keys repeat under
        /// each person.
        /// </summary>
        void setBambino_StampaSingola()
        {
            string path = "\\Stamp\\BambinoIcon\\Pict\\";

            // "bimbo" is the only top-level node with nested groups for the child. The Ricariche
            // and PresBambini trees instead list the child fields flat under their "bimbo" node.
            treeView.Nodes.Add("bimbo", "Bambino");

            treeView.Nodes["bimbo"].Nodes.Add("datiPersonali", "Dati personali");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("cognome", "Cognome");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["cognome"].Tag = path + "0151.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("nome", "Nome");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["nome"].Tag = path + "0150.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("sesso", "Sesso");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["sesso"].Tag = path + "0175.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("cittadinanza", "Cittadinanza");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["cittadinanza"].Tag = path + "0156.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("dataNascita", "Data di nascita");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["dataNascita"].Tag = path + "0166.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("cittaNascita", "Città di nascita");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["cittaNascita"].Tag = path + "0167.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("provNascita", "Provincia di nascita");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["provNascita"].Tag = path + "0168.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("codFiscale", "Codice fiscale");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["codFiscale"].Tag = path + "0170.iap";

            treeView.Nodes["bimbo"].Nodes.Add("residenza", "Residenza");
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes.Add("indirizzo", "Indirizzo");
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes["indirizzo"].Tag = path + "0152.iap";
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes.Add("citta", "Città");
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes["citta"].Tag = path + "0153.iap";
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes.Add("cap", "CAP");
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes["cap"].Tag = path + "0154.iap";
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes.Add("provincia", "Provincia");
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes["provincia"].Tag = path + "0155.iap";

            treeView.Nodes["bimbo"].Nodes.Add("domicilio", "Domicilio");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes.Add("indirizzo", "Indirizzo");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes["indirizzo"].Tag = path + "0159.iap";
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes.Add("citta", "Città");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes["citta"].Tag = path + "0160.iap";
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes.Add("cap", "CAP");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes["cap"].Tag = path + "0161.iap";
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes.Add("provincia", "Provincia");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes["provincia"].Tag = path + "0162.iap";
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes.Add("datiDom", "Dati domicilio");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes["datiDom"].Tag = path + "0163.iap";

            treeView.Nodes["bimbo"].Nodes.Add("info", "Altre informazioni");
            // Materna asili get a Sezione leaf (0157). Any other value, including an empty string,
            // gets a Gruppo leaf (0158). Exactly one of the two is added, so the drop target never
            // sees both.
            if (asiloString.CompareTo("Materna") == 0)
            {
                treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("sezione", "Sezione");
                treeView.Nodes["bimbo"].Nodes["info"].Nodes["sezione"].Tag = path + "0157.iap";
            }
            else
            {
                treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("gruppo", "Gruppo");
                treeView.Nodes["bimbo"].Nodes["info"].Nodes["gruppo"].Tag = path + "0158.iap";
            }
            // The leaves after the branch are added in the same order for both asilo types. The
            // file numbers are not in tree order: Consenso foto (0174) comes after the access
            // tables 0177 and 0178.
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("tabNucleoFam", "Nucleo familiare");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["tabNucleoFam"].Tag = path + "0164.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("tabRecapiti", "Recapiti di riferimento");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["tabRecapiti"].Tag = path + "0165.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("gruppoSang", "Gruppo sanguigno");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["gruppoSang"].Tag = path + "0169.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("tabVaccinazioni", "Vaccinazioni");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["tabVaccinazioni"].Tag = path + "0171.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("tabIntAlim", "Intolleranze alimentari");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["tabIntAlim"].Tag = path + "0172.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("noteLibere", "Note libere");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["noteLibere"].Tag = path + "0173.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("tabAccoAut", "Tabella accomp. autorizzati");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["tabAccoAut"].Tag = path + "0177.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("tabAutAccessoWeb", "Tabella aut. accesso web");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["tabAutAccessoWeb"].Tag = path + "0178.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("consensoFoto", "Consenso foto");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["consensoFoto"].Tag = path + "0174.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("datiPediatra", "Dati pediatra");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["datiPediatra"].Tag = path + "0176.iap";

            // The father block has the same keys and file numbers as the adult tree (0001–0022),
            // but it is read from BambinoIcon, because path is local to this method.
            treeView.Nodes.Add("padre", "Padre");
            treeView.Nodes["padre"].Nodes.Add("datiPersonali", "Dati personali");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("cognome", "Cognome");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["cognome"].Tag = path + "0002.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("nome", "Nome");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["nome"].Tag = path + "0001.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("sesso", "Sesso");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["sesso"].Tag = path + "0021.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("cittadinanza", "Cittadinanza");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["cittadinanza"].Tag = path + "0007.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("dataNascita", "Data di nascita");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["dataNascita"].Tag = path + "0017.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("cittaNascita", "Città di nascita");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["cittaNascita"].Tag = path + "0018.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("provNascita", "Provincia di nascita");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["provNascita"].Tag = path + "0019.iap";

            treeView.Nodes["padre"].Nodes.Add("documenti", "Documenti");
            treeView.Nodes["padre"].Nodes["documenti"].Nodes.Add("codFiscale", "Codice fiscale");
            treeView.Nodes["padre"].Nodes["documenti"].Nodes["codFiscale"].Tag = path + "0020.iap";
            treeView.Nodes["padre"].Nodes["documenti"].Nodes.Add("tipoDocumento", "Tipo documento");
            treeView.Nodes["padre"].Nodes["documenti"].Nodes["tipoDocumento"].Tag = path + "0009.iap";
            treeView.Nodes["padre"].Nodes["documenti"].Nodes.Add("numDocumento", "Numero del documento");
            treeView.Nodes["padre"].Nodes["documenti"].Nodes["numDocumento"].Tag = path + "0008.iap";

            treeView.Nodes["padre"].Nodes.Add("residenza", "Residenza");
            treeView.Nodes["padre"].Nodes["residenza"].Nodes.Add("indirizzo", "Indirizzo");
            treeView.Nodes["padre"].Nodes["residenza"].Nodes["indirizzo"].Tag = path + "0003.iap";
            treeView.Nodes["padre"].Nodes["residenza"].Nodes.Add("citta", "Città");
            treeView.Nodes["padre"].Nodes["residenza"].Nodes["citta"].Tag = path + "0004.iap";
            treeView.Nodes["padre"].Nodes["residenza"].Nodes.Add("cap", "CAP");
            treeView.Nodes["padre"].Nodes["residenza"].Nodes["cap"].Tag = path + "0005.iap";
            treeView.Nodes["padre"].Nodes["residenza"].Nodes.Add("provincia", "Provincia");
            treeView.Nodes["padre"].Nodes["residenza"].Nodes["provincia"].Tag = path + "0006.iap";

            treeView.Nodes["padre"].Nodes.Add("recapiti", "Recapiti");
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes.Add("telCasa", "Telefono abitazione");
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes["telCasa"].Tag = path + "0010.iap";
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes.Add("telLavoro", "Telefono lavoro");
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes["telLavoro"].Tag = path + "0011.iap";
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes.Add("cellulare", "Cellulare");
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes["cellulare"].Tag = path + "0012.iap";
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes.Add("eMail", "E-mail");
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes["eMail"].Tag = path + "0022.iap";

            treeView.Nodes["padre"].Nodes.Add("occupazione", "Occupazione");
            treeView.Nodes["padre"].Nodes["occupazione"].Nodes.Add("condLav", "Condizione");
            treeView.Nodes["padre"].Nodes["occupazione"].Nodes["condLav"].Tag = path + "0013.iap";
            treeView.Nodes["padre"].Nodes["occupazione"].Nodes.Add("professione", "Professione");
            treeView.Nodes["padre"].Nodes["occupazione"].Nodes["professione"].Tag = path + "0014.iap";

            treeView.Nodes["padre"].Nodes.Add("datiAccesso", "Dati di accesso al sistema");
            treeView.Nodes["padre"].Nodes["datiAccesso"].Nodes.Add("username", "Username");
            treeView.Nodes["padre"].Nodes["datiAccesso"].Nodes["username"].Tag = path + "0015.iap";
            treeView.Nodes["padre"].Nodes["datiAccesso"].Nodes.Add("password", "Password");
            treeView.Nodes["padre"].Nodes["datiAccesso"].Nodes["password"].Tag = path + "0016.iap";

            // The mother block has the same key structure as the father's, with files moved into
            // the 0050–0071 range. For example, nome is 0050 where the father's is 0001, and eMail
            // is 0071 where the father's is 0022.
            treeView.Nodes.Add("madre", "Madre");
            treeView.Nodes["madre"].Nodes.Add("datiPersonali", "Dati personali");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("cognome", "Cognome");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["cognome"].Tag = path + "0051.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("nome", "Nome");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["nome"].Tag = path + "0050.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("sesso", "Sesso");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["sesso"].Tag = path + "0070.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("cittadinanza", "Cittadinanza");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["cittadinanza"].Tag = path + "0056.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("dataNascita", "Data di nascita");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["dataNascita"].Tag = path + "0066.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("cittaNascita", "Città di nascita");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["cittaNascita"].Tag = path + "0067.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("provNascita", "Provincia di nascita");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["provNascita"].Tag = path + "0068.iap";

            treeView.Nodes["madre"].Nodes.Add("documenti", "Documenti");
            treeView.Nodes["madre"].Nodes["documenti"].Nodes.Add("codFiscale", "Codice fiscale");
            treeView.Nodes["madre"].Nodes["documenti"].Nodes["codFiscale"].Tag = path + "0069.iap";
            treeView.Nodes["madre"].Nodes["documenti"].Nodes.Add("tipoDocumento", "Tipo documento");
            treeView.Nodes["madre"].Nodes["documenti"].Nodes["tipoDocumento"].Tag = path + "0058.iap";
            treeView.Nodes["madre"].Nodes["documenti"].Nodes.Add("numDocumento", "Numero del documento");
            treeView.Nodes["madre"].Nodes["documenti"].Nodes["numDocumento"].Tag = path + "0057.iap";

            treeView.Nodes["madre"].Nodes.Add("residenza", "Residenza");
            treeView.Nodes["madre"].Nodes["residenza"].Nodes.Add("indirizzo", "Indirizzo");
            treeView.Nodes["madre"].Nodes["residenza"].Nodes["indirizzo"].Tag = path + "0052.iap";
            treeView.Nodes["madre"].Nodes["residenza"].Nodes.Add("citta", "Città");
            treeView.Nodes["madre"].Nodes["residenza"].Nodes["citta"].Tag = path + "0053.iap";
            treeView.Nodes["madre"].Nodes["residenza"].Nodes.Add("cap", "CAP");
            treeView.Nodes["madre"].Nodes["residenza"].Nodes["cap"].Tag = path + "0054.iap";
            treeView.Nodes["madre"].Nodes["residenza"].Nodes.Add("provincia", "Provincia");
            treeView.Nodes["madre"].Nodes["residenza"].Nodes["provincia"].Tag = path + "0055.iap";

            treeView.Nodes["madre"].Nodes.Add("recapiti", "Recapiti");
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes.Add("telCasa", "Telefono abitazione");
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes["telCasa"].Tag = path + "0059.iap";
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes.Add("telLavoro", "Telefono lavoro");
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes["telLavoro"].Tag = path + "0060.iap";
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes.Add("cellulare", "Cellulare");
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes["cellulare"].Tag = path + "0061.iap";
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes.Add("eMail", "E-mail");
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes["eMail"].Tag = path + "0071.iap";

            treeView.Nodes["madre"].Nodes.Add("occupazione", "Occupazione");
            treeView.Nodes["madre"].Nodes["occupazione"].Nodes.Add("condLav", "Condizione");
            treeView.Nodes["madre"].Nodes["occupazione"].Nodes["condLav"].Tag = path + "0062.iap";
            treeView.Nodes["madre"].Nodes["occupazione"].Nodes.Add("professione", "Professione");
            treeView.Nodes["madre"].Nodes["occupazione"].Nodes["professione"].Tag = path + "0063.iap";

            treeView.Nodes["madre"].Nodes.Add("datiAccesso", "Dati di accesso al sistema");
            treeView.Nodes["madre"].Nodes["datiAccesso"].Nodes.Add("username", "Username");
            treeView.Nodes["madre"].Nodes["datiAccesso"].Nodes["username"].Tag = path + "0064.iap";
            treeView.Nodes["madre"].Nodes["datiAccesso"].Nodes.Add("password", "Password");
            treeView.Nodes["madre"].Nodes["datiAccesso"].Nodes["password"].Tag = path + "0065.iap";

            // The signature leaves 0250 and 0251 appear with the same numbers in the child,
            // contract, attendance and payment trees, each in its own folder.
            treeView.Nodes.Add("firme", "Firme");
            treeView.Nodes["firme"].Nodes.Add("firmGen", "Firme genitori");
            treeView.Nodes["firme"].Nodes["firmGen"].Tag = path + "0250.iap";
            treeView.Nodes["firme"].Nodes.Add("firmeGenResp", "Firme genitori/responsabili");
            treeView.Nodes["firme"].Nodes["firmeGenResp"].Tag = path + "0251.iap";
        }

        /// <summary>
        /// Builds the contract single-print tree: father, mother, subscriber, child, contract,
        /// module and signatures. It uses the ContrattoIcon folder, and it reads asiloString for
        /// the child's section or group leaf, so setTipoAsilo must have been called.
        /// </summary>
        void setContratto_StampaSingola()
        {
            string path = "\\Stamp\\ContrattoIcon\\Pict\\";

            treeView.Nodes.Add("padre", "Padre");
            treeView.Nodes["padre"].Nodes.Add("datiPersonali", "Dati personali");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("cognome", "Cognome");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["cognome"].Tag = path + "0002.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("nome", "Nome");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["nome"].Tag = path + "0001.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("sesso", "Sesso");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["sesso"].Tag = path + "0021.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("cittadinanza", "Cittadinanza");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["cittadinanza"].Tag = path + "0007.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("dataNascita", "Data di nascita");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["dataNascita"].Tag = path + "0017.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("cittaNascita", "Città di nascita");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["cittaNascita"].Tag = path + "0018.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("provNascita", "Provincia di nascita");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["provNascita"].Tag = path + "0019.iap";

            treeView.Nodes["padre"].Nodes.Add("documenti", "Documenti");
            treeView.Nodes["padre"].Nodes["documenti"].Nodes.Add("codFiscale", "Codice fiscale");
            treeView.Nodes["padre"].Nodes["documenti"].Nodes["codFiscale"].Tag = path + "0020.iap";
            treeView.Nodes["padre"].Nodes["documenti"].Nodes.Add("tipoDocumento", "Tipo documento");
            treeView.Nodes["padre"].Nodes["documenti"].Nodes["tipoDocumento"].Tag = path + "0009.iap";
            treeView.Nodes["padre"].Nodes["documenti"].Nodes.Add("numDocumento", "Numero del documento");
            treeView.Nodes["padre"].Nodes["documenti"].Nodes["numDocumento"].Tag = path + "0008.iap";

            treeView.Nodes["padre"].Nodes.Add("residenza", "Residenza");
            treeView.Nodes["padre"].Nodes["residenza"].Nodes.Add("indirizzo", "Indirizzo");
            treeView.Nodes["padre"].Nodes["residenza"].Nodes["indirizzo"].Tag = path + "0003.iap";
            treeView.Nodes["padre"].Nodes["residenza"].Nodes.Add("citta", "Città");
            treeView.Nodes["padre"].Nodes["residenza"].Nodes["citta"].Tag = path + "0004.iap";
            treeView.Nodes["padre"].Nodes["residenza"].Nodes.Add("cap", "CAP");
            treeView.Nodes["padre"].Nodes["residenza"].Nodes["cap"].Tag = path + "0005.iap";
            treeView.Nodes["padre"].Nodes["residenza"].Nodes.Add("provincia", "Provincia");
            treeView.Nodes["padre"].Nodes["residenza"].Nodes["provincia"].Tag = path + "0006.iap";

            treeView.Nodes["padre"].Nodes.Add("recapiti", "Recapiti");
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes.Add("telCasa", "Telefono abitazione");
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes["telCasa"].Tag = path + "0010.iap";
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes.Add("telLavoro", "Telefono lavoro");
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes["telLavoro"].Tag = path + "0011.iap";
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes.Add("cellulare", "Cellulare");
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes["cellulare"].Tag = path + "0012.iap";
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes.Add("eMail", "E-mail");
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes["eMail"].Tag = path + "0022.iap";

            treeView.Nodes["padre"].Nodes.Add("occupazione", "Occupazione");
            treeView.Nodes["padre"].Nodes["occupazione"].Nodes.Add("condLav", "Condizione");
            treeView.Nodes["padre"].Nodes["occupazione"].Nodes["condLav"].Tag = path + "0013.iap";
            treeView.Nodes["padre"].Nodes["occupazione"].Nodes.Add("professione", "Professione");
            treeView.Nodes["padre"].Nodes["occupazione"].Nodes["professione"].Tag = path + "0014.iap";

            treeView.Nodes["padre"].Nodes.Add("datiAccesso", "Dati di accesso al sistema");
            treeView.Nodes["padre"].Nodes["datiAccesso"].Nodes.Add("username", "Username");
            treeView.Nodes["padre"].Nodes["datiAccesso"].Nodes["username"].Tag = path + "0015.iap";
            treeView.Nodes["padre"].Nodes["datiAccesso"].Nodes.Add("password", "Password");
            treeView.Nodes["padre"].Nodes["datiAccesso"].Nodes["password"].Tag = path + "0016.iap";

            treeView.Nodes.Add("madre", "Madre");
            treeView.Nodes["madre"].Nodes.Add("datiPersonali", "Dati personali");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("cognome", "Cognome");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["cognome"].Tag = path + "0051.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("nome", "Nome");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["nome"].Tag = path + "0050.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("sesso", "Sesso");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["sesso"].Tag = path + "0070.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("cittadinanza", "Cittadinanza");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["cittadinanza"].Tag = path + "0056.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("dataNascita", "Data di nascita");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["dataNascita"].Tag = path + "0066.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("cittaNascita", "Città di nascita");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["cittaNascita"].Tag = path + "0067.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("provNascita", "Provincia di nascita");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["provNascita"].Tag = path + "0068.iap";

            treeView.Nodes["madre"].Nodes.Add("documenti", "Documenti");
            treeView.Nodes["madre"].Nodes["documenti"].Nodes.Add("codFiscale", "Codice fiscale");
            treeView.Nodes["madre"].Nodes["documenti"].Nodes["codFiscale"].Tag = path + "0069.iap";
            treeView.Nodes["madre"].Nodes["documenti"].Nodes.Add("tipoDocumento", "Tipo documento");
            treeView.Nodes["madre"].Nodes["documenti"].Nodes["tipoDocumento"].Tag = path + "0058.iap";
            treeView.Nodes["madre"].Nodes["documenti"].Nodes.Add("numDocumento", "Numero del documento");
            treeView.Nodes["madre"].Nodes["documenti"].Nodes["numDocumento"].Tag = path + "0057.iap";

            treeView.Nodes["madre"].Nodes.Add("residenza", "Residenza");
            treeView.Nodes["madre"].Nodes["residenza"].Nodes.Add("indirizzo", "Indirizzo");
            treeView.Nodes["madre"].Nodes["residenza"].Nodes["indirizzo"].Tag = path + "0052.iap";
            treeView.Nodes["madre"].Nodes["residenza"].Nodes.Add("citta", "Città");
            treeView.Nodes["madre"].Nodes["residenza"].Nodes["citta"].Tag = path + "0053.iap";
            treeView.Nodes["madre"].Nodes["residenza"].Nodes.Add("cap", "CAP");
            treeView.Nodes["madre"].Nodes["residenza"].Nodes["cap"].Tag = path + "0054.iap";
            treeView.Nodes["madre"].Nodes["residenza"].Nodes.Add("provincia", "Provincia");
            treeView.Nodes["madre"].Nodes["residenza"].Nodes["provincia"].Tag = path + "0055.iap";

            treeView.Nodes["madre"].Nodes.Add("recapiti", "Recapiti");
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes.Add("telCasa", "Telefono abitazione");
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes["telCasa"].Tag = path + "0059.iap";
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes.Add("telLavoro", "Telefono lavoro");
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes["telLavoro"].Tag = path + "0060.iap";
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes.Add("cellulare", "Cellulare");
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes["cellulare"].Tag = path + "0061.iap";
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes.Add("eMail", "E-mail");
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes["eMail"].Tag = path + "0071.iap";

            treeView.Nodes["madre"].Nodes.Add("occupazione", "Occupazione");
            treeView.Nodes["madre"].Nodes["occupazione"].Nodes.Add("condLav", "Condizione");
            treeView.Nodes["madre"].Nodes["occupazione"].Nodes["condLav"].Tag = path + "0062.iap";
            treeView.Nodes["madre"].Nodes["occupazione"].Nodes.Add("professione", "Professione");
            treeView.Nodes["madre"].Nodes["occupazione"].Nodes["professione"].Tag = path + "0063.iap";

            treeView.Nodes["madre"].Nodes.Add("datiAccesso", "Dati di accesso al sistema");
            treeView.Nodes["madre"].Nodes["datiAccesso"].Nodes.Add("username", "Username");
            treeView.Nodes["madre"].Nodes["datiAccesso"].Nodes["username"].Tag = path + "0064.iap";
            treeView.Nodes["madre"].Nodes["datiAccesso"].Nodes.Add("password", "Password");
            treeView.Nodes["madre"].Nodes["datiAccesso"].Nodes["password"].Tag = path + "0065.iap";

            // The subscriber block repeats the parent layout in the 0100–0121 range: nome is 0100,
            // cognome 0101, eMail 0121.
            treeView.Nodes.Add("sottoscrittore", "Sottoscrittore");
            treeView.Nodes["sottoscrittore"].Nodes.Add("datiPersonali", "Dati personali");
            treeView.Nodes["sottoscrittore"].Nodes["datiPersonali"].Nodes.Add("cognome", "Cognome");
            treeView.Nodes["sottoscrittore"].Nodes["datiPersonali"].Nodes["cognome"].Tag = path + "0101.iap";
            treeView.Nodes["sottoscrittore"].Nodes["datiPersonali"].Nodes.Add("nome", "Nome");
            treeView.Nodes["sottoscrittore"].Nodes["datiPersonali"].Nodes["nome"].Tag = path + "0100.iap";
            treeView.Nodes["sottoscrittore"].Nodes["datiPersonali"].Nodes.Add("sesso", "Sesso");
            treeView.Nodes["sottoscrittore"].Nodes["datiPersonali"].Nodes["sesso"].Tag = path + "0120.iap";
            treeView.Nodes["sottoscrittore"].Nodes["datiPersonali"].Nodes.Add("cittadinanza", "Cittadinanza");
            treeView.Nodes["sottoscrittore"].Nodes["datiPersonali"].Nodes["cittadinanza"].Tag = path + "0106.iap";
            treeView.Nodes["sottoscrittore"].Nodes["datiPersonali"].Nodes.Add("dataNascita", "Data di nascita");
            treeView.Nodes["sottoscrittore"].Nodes["datiPersonali"].Nodes["dataNascita"].Tag = path + "0116.iap";
            treeView.Nodes["sottoscrittore"].Nodes["datiPersonali"].Nodes.Add("cittaNascita", "Città di nascita");
            treeView.Nodes["sottoscrittore"].Nodes["datiPersonali"].Nodes["cittaNascita"].Tag = path + "0117.iap";
            treeView.Nodes["sottoscrittore"].Nodes["datiPersonali"].Nodes.Add("provNascita", "Provincia di nascita");
            treeView.Nodes["sottoscrittore"].Nodes["datiPersonali"].Nodes["provNascita"].Tag = path + "0118.iap";

            treeView.Nodes["sottoscrittore"].Nodes.Add("documenti", "Documenti");
            treeView.Nodes["sottoscrittore"].Nodes["documenti"].Nodes.Add("codFiscale", "Codice fiscale");
            treeView.Nodes["sottoscrittore"].Nodes["documenti"].Nodes["codFiscale"].Tag = path + "0119.iap";
            treeView.Nodes["sottoscrittore"].Nodes["documenti"].Nodes.Add("tipoDocumento", "Tipo documento");
            treeView.Nodes["sottoscrittore"].Nodes["documenti"].Nodes["tipoDocumento"].Tag = path + "0108.iap";
            treeView.Nodes["sottoscrittore"].Nodes["documenti"].Nodes.Add("numDocumento", "Numero del documento");
            treeView.Nodes["sottoscrittore"].Nodes["documenti"].Nodes["numDocumento"].Tag = path + "0107.iap";

            treeView.Nodes["sottoscrittore"].Nodes.Add("residenza", "Residenza");
            treeView.Nodes["sottoscrittore"].Nodes["residenza"].Nodes.Add("indirizzo", "Indirizzo");
            treeView.Nodes["sottoscrittore"].Nodes["residenza"].Nodes["indirizzo"].Tag = path + "0102.iap";
            treeView.Nodes["sottoscrittore"].Nodes["residenza"].Nodes.Add("citta", "Città");
            treeView.Nodes["sottoscrittore"].Nodes["residenza"].Nodes["citta"].Tag = path + "0103.iap";
            treeView.Nodes["sottoscrittore"].Nodes["residenza"].Nodes.Add("cap", "CAP");
            treeView.Nodes["sottoscrittore"].Nodes["residenza"].Nodes["cap"].Tag = path + "0104.iap";
            treeView.Nodes["sottoscrittore"].Nodes["residenza"].Nodes.Add("provincia", "Provincia");
            treeView.Nodes["sottoscrittore"].Nodes["residenza"].Nodes["provincia"].Tag = path + "0105.iap";

            treeView.Nodes["sottoscrittore"].Nodes.Add("recapiti", "Recapiti");
            treeView.Nodes["sottoscrittore"].Nodes["recapiti"].Nodes.Add("telCasa", "Telefono abitazione");
            treeView.Nodes["sottoscrittore"].Nodes["recapiti"].Nodes["telCasa"].Tag = path + "0109.iap";
            treeView.Nodes["sottoscrittore"].Nodes["recapiti"].Nodes.Add("telLavoro", "Telefono lavoro");
            treeView.Nodes["sottoscrittore"].Nodes["recapiti"].Nodes["telLavoro"].Tag = path + "0110.iap";
            treeView.Nodes["sottoscrittore"].Nodes["recapiti"].Nodes.Add("cellulare", "Cellulare");
            treeView.Nodes["sottoscrittore"].Nodes["recapiti"].Nodes["cellulare"].Tag = path + "0111.iap";
            treeView.Nodes["sottoscrittore"].Nodes["recapiti"].Nodes.Add("eMail", "E-mail");
            treeView.Nodes["sottoscrittore"].Nodes["recapiti"].Nodes["eMail"].Tag = path + "0121.iap";

            treeView.Nodes["sottoscrittore"].Nodes.Add("occupazione", "Occupazione");
            treeView.Nodes["sottoscrittore"].Nodes["occupazione"].Nodes.Add("condLav", "Condizione");
            treeView.Nodes["sottoscrittore"].Nodes["occupazione"].Nodes["condLav"].Tag = path + "0112.iap";
            treeView.Nodes["sottoscrittore"].Nodes["occupazione"].Nodes.Add("professione", "Professione");
            treeView.Nodes["sottoscrittore"].Nodes["occupazione"].Nodes["professione"].Tag = path + "0113.iap";

            treeView.Nodes["sottoscrittore"].Nodes.Add("datiAccesso", "Dati di accesso al sistema");
            treeView.Nodes["sottoscrittore"].Nodes["datiAccesso"].Nodes.Add("username", "Username");
            treeView.Nodes["sottoscrittore"].Nodes["datiAccesso"].Nodes["username"].Tag = path + "0114.iap";
            treeView.Nodes["sottoscrittore"].Nodes["datiAccesso"].Nodes.Add("password", "Password");
            treeView.Nodes["sottoscrittore"].Nodes["datiAccesso"].Nodes["password"].Tag = path + "0115.iap";

            // The child block is the same as in setBambino_StampaSingola, with keys and numbers
            // 0150–0178, but it sits under the contract folder.
            treeView.Nodes.Add("bimbo", "Bambino");

            treeView.Nodes["bimbo"].Nodes.Add("datiPersonali", "Dati personali");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("cognome", "Cognome");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["cognome"].Tag = path + "0151.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("nome", "Nome");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["nome"].Tag = path + "0150.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("sesso", "Sesso");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["sesso"].Tag = path + "0175.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("cittadinanza", "Cittadinanza");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["cittadinanza"].Tag = path + "0156.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("dataNascita", "Data di nascita");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["dataNascita"].Tag = path + "0166.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("cittaNascita", "Città di nascita");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["cittaNascita"].Tag = path + "0167.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("provNascita", "Provincia di nascita");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["provNascita"].Tag = path + "0168.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("codFiscale", "Codice fiscale");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["codFiscale"].Tag = path + "0170.iap";

            treeView.Nodes["bimbo"].Nodes.Add("residenza", "Residenza");
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes.Add("indirizzo", "Indirizzo");
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes["indirizzo"].Tag = path + "0152.iap";
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes.Add("citta", "Città");
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes["citta"].Tag = path + "0153.iap";
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes.Add("cap", "CAP");
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes["cap"].Tag = path + "0154.iap";
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes.Add("provincia", "Provincia");
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes["provincia"].Tag = path + "0155.iap";

            treeView.Nodes["bimbo"].Nodes.Add("domicilio", "Domicilio");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes.Add("indirizzo", "Indirizzo");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes["indirizzo"].Tag = path + "0159.iap";
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes.Add("citta", "Città");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes["citta"].Tag = path + "0160.iap";
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes.Add("cap", "CAP");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes["cap"].Tag = path + "0161.iap";
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes.Add("provincia", "Provincia");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes["provincia"].Tag = path + "0162.iap";
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes.Add("datiDom", "Dati domicilio");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes["datiDom"].Tag = path + "0163.iap";

            treeView.Nodes["bimbo"].Nodes.Add("info", "Altre informazioni");
            // The same Materna test as in the child tree picks either the Sezione leaf (0157) or
            // the Gruppo leaf (0158).
            if (asiloString.CompareTo("Materna") == 0)
            {
                treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("sezione", "Sezione");
                treeView.Nodes["bimbo"].Nodes["info"].Nodes["sezione"].Tag = path + "0157.iap";
            }
            else
            {
                treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("gruppo", "Gruppo");
                treeView.Nodes["bimbo"].Nodes["info"].Nodes["gruppo"].Tag = path + "0158.iap";
            }
            
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("tabNucleoFam", "Nucleo familiare");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["tabNucleoFam"].Tag = path + "0164.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("tabRecapiti", "Recapiti di riferimento");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["tabRecapiti"].Tag = path + "0165.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("gruppoSang", "Gruppo sanguigno");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["gruppoSang"].Tag = path + "0169.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("tabVaccinazioni", "Vaccinazioni");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["tabVaccinazioni"].Tag = path + "0171.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("tabIntAlim", "Intolleranze alimentari");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["tabIntAlim"].Tag = path + "0172.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("noteLibere", "Note libere");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["noteLibere"].Tag = path + "0173.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("tabAccoAut", "Tabella accomp. autorizzati");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["tabAccoAut"].Tag = path + "0177.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("tabAutAccessoWeb", "Tabella aut. accesso web");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["tabAutAccessoWeb"].Tag = path + "0178.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("consensoFoto", "Consenso foto");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["consensoFoto"].Tag = path + "0174.iap";
            treeView.Nodes["bimbo"].Nodes["info"].Nodes.Add("datiPediatra", "Dati pediatra");
            treeView.Nodes["bimbo"].Nodes["info"].Nodes["datiPediatra"].Tag = path + "0176.iap";

            // Contract fields are numbered from 0200. Tabella servizi (0205) is added after
            // Cauzione (0206) and Num. Contratto (0207), so the order in the tree does not follow
            // the file numbers.
            treeView.Nodes.Add("contratto", "Contratto");
            treeView.Nodes["contratto"].Nodes.Add("dataSottoscrizione", "Data sottoscrizione");
            treeView.Nodes["contratto"].Nodes["dataSottoscrizione"].Tag = path + "0200.iap";
            treeView.Nodes["contratto"].Nodes.Add("dataInizio", "Data inizio");
            treeView.Nodes["contratto"].Nodes["dataInizio"].Tag = path + "0201.iap";
            treeView.Nodes["contratto"].Nodes.Add("dataFine", "Data fine");
            treeView.Nodes["contratto"].Nodes["dataFine"].Tag = path + "0202.iap";
            treeView.Nodes["contratto"].Nodes.Add("cauzione", "Cauzione");
            treeView.Nodes["contratto"].Nodes["cauzione"].Tag = path + "0206.iap";
            treeView.Nodes["contratto"].Nodes.Add("numContratto", "Num. Contratto");
            treeView.Nodes["contratto"].Nodes["numContratto"].Tag = path + "0207.iap";
            treeView.Nodes["contratto"].Nodes.Add("tabServizi", "Tabella servizi");
            treeView.Nodes["contratto"].Nodes["tabServizi"].Tag = path + "0205.iap";

            // Module fields are numbered from 0300 and come only with the contract tree.
            treeView.Nodes.Add("modulo", "Modulo");
            treeView.Nodes["modulo"].Nodes.Add("nomeModulo", "Nome");
            treeView.Nodes["modulo"].Nodes["nomeModulo"].Tag = path + "0300.iap";
            treeView.Nodes["modulo"].Nodes.Add("tipoModulo", "Tipo");
            treeView.Nodes["modulo"].Nodes["tipoModulo"].Tag = path + "0301.iap";
            treeView.Nodes["modulo"].Nodes.Add("fasceModulo", "Tabella fasce orarie");
            treeView.Nodes["modulo"].Nodes["fasceModulo"].Tag = path + "0302.iap";

            // Signature leaves are shared across trees by number, but here they resolve under
            // ContrattoIcon.
            treeView.Nodes.Add("firme", "Firme");
            treeView.Nodes["firme"].Nodes.Add("firmGen", "Firme genitori");
            treeView.Nodes["firme"].Nodes["firmGen"].Tag = path + "0250.iap";
            treeView.Nodes["firme"].Nodes.Add("firmeGenResp", "Firme genitori/responsabili");
            treeView.Nodes["firme"].Nodes["firmeGenResp"].Tag = path + "0251.iap";
        }

        /// <summary>
        /// A single group with one draggable leaf for the summary table of fiscal documents, taken
        /// from DocFiscaleIcon.
        /// </summary>
        void setDocFiscali_StampaRiepilogativa()
        {
            string path = "\\Stamp\\DocFiscaleIcon\\Pict\\";

            treeView.Nodes.Add("docFiscali", "Riepilogo documenti");
            treeView.Nodes["docFiscali"].Nodes.Add("tabRiepilogoDocumenti", "Tab. riepilogo doc. fiscali");
            treeView.Nodes["docFiscali"].Nodes["tabRiepilogoDocumenti"].Tag = path + "0005.iap";
        }

        /// <summary>
        /// The top-up summary group lists its leaves in the order 0004, 0001, 0002, 0003: the
        /// module/service name comes first in the tree but has the highest file number.
        /// </summary>
        void setRicariche_StampaRiepilogativa()
        {
            string path = "\\Stamp\\RicaricheIcon\\Pict\\";

            treeView.Nodes.Add("ricariche", "Riepilogo ricariche/erogaz.");
            treeView.Nodes["ricariche"].Nodes.Add("moduloServizio", "Nome modulo/servizio");
            treeView.Nodes["ricariche"].Nodes["moduloServizio"].Tag = path + "0004.iap";
            treeView.Nodes["ricariche"].Nodes.Add("periodo", "Periodo");
            treeView.Nodes["ricariche"].Nodes["periodo"].Tag = path + "0001.iap";
            treeView.Nodes["ricariche"].Nodes.Add("tabOperazioni", "Tab. ricariche/erogaz.");
            treeView.Nodes["ricariche"].Nodes["tabOperazioni"].Tag = path + "0002.iap";
            treeView.Nodes["ricariche"].Nodes.Add("saldoDiOggi", "Saldo attuale");
            treeView.Nodes["ricariche"].Nodes["saldoDiOggi"].Tag = path + "0003.iap";

            // The child fields here are direct children of "bimbo", without a Dati personali
            // group, but they keep the 0150–0175 numbering used elsewhere, under RicaricheIcon.
            treeView.Nodes.Add("bimbo", "Bambino");
            treeView.Nodes["bimbo"].Nodes.Add("cognome", "Cognome");
            treeView.Nodes["bimbo"].Nodes["cognome"].Tag = path + "0151.iap";
            treeView.Nodes["bimbo"].Nodes.Add("nome", "Nome");
            treeView.Nodes["bimbo"].Nodes["nome"].Tag = path + "0150.iap";
            treeView.Nodes["bimbo"].Nodes.Add("sesso", "Sesso");
            treeView.Nodes["bimbo"].Nodes["sesso"].Tag = path + "0175.iap";
            treeView.Nodes["bimbo"].Nodes.Add("cittadinanza", "Cittadinanza");
            treeView.Nodes["bimbo"].Nodes["cittadinanza"].Tag = path + "0156.iap";
            treeView.Nodes["bimbo"].Nodes.Add("dataNascita", "Data di nascita");
            treeView.Nodes["bimbo"].Nodes["dataNascita"].Tag = path + "0166.iap";
            treeView.Nodes["bimbo"].Nodes.Add("cittaNascita", "Città di nascita");
            treeView.Nodes["bimbo"].Nodes["cittaNascita"].Tag = path + "0167.iap";
            treeView.Nodes["bimbo"].Nodes.Add("provNascita", "Provincia di nascita");
            treeView.Nodes["bimbo"].Nodes["provNascita"].Tag = path + "0168.iap";
            treeView.Nodes["bimbo"].Nodes.Add("codFiscale", "Codice fiscale");
            treeView.Nodes["bimbo"].Nodes["codFiscale"].Tag = path + "0170.iap";
        }

        /// <summary>
        /// Three leaves under one group, from PrimaNotaIcon, for the period and two summary tables.
        /// </summary>
        void setPrimaNota_StampaRiepilogativa()
        {
            string path = "\\Stamp\\PrimaNotaIcon\\Pict\\";

            treeView.Nodes.Add("primaNota", "Riepilogo operazioni");
            treeView.Nodes["primaNota"].Nodes.Add("periodo", "Periodo");
            treeView.Nodes["primaNota"].Nodes["periodo"].Tag = path + "0001.iap";
            treeView.Nodes["primaNota"].Nodes.Add("tabOperazioni", "Tab. riepilogo operazioni");
            treeView.Nodes["primaNota"].Nodes["tabOperazioni"].Tag = path + "0002.iap";
            treeView.Nodes["primaNota"].Nodes.Add("tabCentriCosto", "Tab. centri di costo");
            treeView.Nodes["primaNota"].Nodes["tabCentriCosto"].Tag = path + "0003.iap";
        }

        /// <summary>
        /// Builds the section tree: section data, then either teachers or educators depending on
        /// asiloString, then children. Reading asiloString requires an earlier setTipoAsilo call.
        /// </summary>
        void setSezione_StampaSingola()
        {
            string path = "\\Stamp\\SezioneIcon\\Pict\\";

            treeView.Nodes.Add("sezione", "Dati sezione");
            treeView.Nodes["sezione"].Nodes.Add("nome", "Nome");
            treeView.Nodes["sezione"].Nodes["nome"].Tag = path + "0001.iap";
            treeView.Nodes["sezione"].Nodes.Add("dataInizio", "Data inizio");
            treeView.Nodes["sezione"].Nodes["dataInizio"].Tag = path + "0002.iap";
            treeView.Nodes["sezione"].Nodes.Add("dataFine", "Data fine");
            treeView.Nodes["sezione"].Nodes["dataFine"].Tag = path + "0003.iap";

            // For Materna the group is "insegnanti" with files 0006 and 0007. Otherwise it is
            // "educatori" with 0004 and 0005. Only one group is added, so the remaining numbers
            // stay unused in the other case.
            if (asiloString.CompareTo("Materna") == 0)
            {
                treeView.Nodes.Add("insegnanti", "Insegnanti");
                treeView.Nodes["insegnanti"].Nodes.Add("tabInsegnanti", "Tab. insegnanti");
                treeView.Nodes["insegnanti"].Nodes["tabInsegnanti"].Tag = path + "0006.iap";
                treeView.Nodes["insegnanti"].Nodes.Add("listaInsegnanti", "Lista insegnanti");
                treeView.Nodes["insegnanti"].Nodes["listaInsegnanti"].Tag = path + "0007.iap";
            }
            else
            {
                treeView.Nodes.Add("educatori", "Educatori");
                treeView.Nodes["educatori"].Nodes.Add("tabEducatori", "Tab. educatori");
                treeView.Nodes["educatori"].Nodes["tabEducatori"].Tag = path + "0004.iap";
                treeView.Nodes["educatori"].Nodes.Add("listaEducatori", "Lista educatori");
                treeView.Nodes["educatori"].Nodes["listaEducatori"].Tag = path + "0005.iap";
            }

            // The children group comes after the staff branch for both asilo types, with files
            // 0008 and 0009.
            treeView.Nodes.Add("bambini", "Bambini");
            treeView.Nodes["bambini"].Nodes.Add("tabBambini", "Tab. bambini");
            treeView.Nodes["bambini"].Nodes["tabBambini"].Tag = path + "0008.iap";
            treeView.Nodes["bambini"].Nodes.Add("listaBambini", "Lista bambini");
            treeView.Nodes["bambini"].Nodes["listaBambini"].Tag = path + "0009.iap";
        }

        /// <summary>
        /// Builds the kitchen menu tree with menu, notes and intolerances groups, all in
        /// MenuIcon\Pict.
        /// </summary>
        void setCucina_StampaMenu()
        {
            string path = "\\Stamp\\MenuIcon\\Pict\\";

            // Name and description use 0010 and 0011, while the weekly and monthly menu leaves use
            // 0001–0004. The tree order therefore does not follow the file numbers.
            treeView.Nodes.Add("menu", "Menu");
            treeView.Nodes["menu"].Nodes.Add("nomeMenu", "Nome menu");
            treeView.Nodes["menu"].Nodes["nomeMenu"].Tag = path + "0010.iap";
            treeView.Nodes["menu"].Nodes.Add("descMenu", "Descrizione menu");
            treeView.Nodes["menu"].Nodes["descMenu"].Tag = path + "0011.iap";
            treeView.Nodes["menu"].Nodes.Add("menuWeek", "Menu settimana (7 giorni)");
            treeView.Nodes["menu"].Nodes["menuWeek"].Tag = path + "0001.iap";
            treeView.Nodes["menu"].Nodes.Add("menuWeek5", "Menu settimana (5 giorni)");
            treeView.Nodes["menu"].Nodes["menuWeek5"].Tag = path + "0002.iap";
            treeView.Nodes["menu"].Nodes.Add("menuMonth", "Menu mese (7 giorni)");
            treeView.Nodes["menu"].Nodes["menuMonth"].Tag = path + "0003.iap";
            treeView.Nodes["menu"].Nodes.Add("menuMonth5", "Menu mese (5 giorni)");
            treeView.Nodes["menu"].Nodes["menuMonth5"].Tag = path + "0004.iap";

            // The notes leaves mirror the four menu variants: week or month, 7 or 5 days, numbered
            // 0005–0008.
            treeView.Nodes.Add("note", "Note");
            treeView.Nodes["note"].Nodes.Add("noteWeek", "Note settimana (7 giorni)");
            treeView.Nodes["note"].Nodes["noteWeek"].Tag = path + "0005.iap";
            treeView.Nodes["note"].Nodes.Add("noteWeek5", "Note settimana (5 giorni)");
            treeView.Nodes["note"].Nodes["noteWeek5"].Tag = path + "0006.iap";
            treeView.Nodes["note"].Nodes.Add("noteMonth", "Note mese (7 giorni)");
            treeView.Nodes["note"].Nodes["noteMonth"].Tag = path + "0007.iap";
            treeView.Nodes["note"].Nodes.Add("noteMonth5", "Note mese (5 giorni)");
            treeView.Nodes["note"].Nodes["noteMonth5"].Tag = path + "0008.iap";

            // A single intolerance leaf (0009), after which setGlobale appends the shared groups.
            treeView.Nodes.Add("intolleranze", "Intolleranze");
            treeView.Nodes["intolleranze"].Nodes.Add("intolAlim", "Intolleranze alimentari");
            treeView.Nodes["intolleranze"].Nodes["intolAlim"].Tag = path + "0009.iap";
        }

        /// <summary>
        /// Builds the single attendance print tree: monthly lists, a flat child block, reduced
        /// father and mother blocks, and signatures, all in PresBambiniIcon.
        /// </summary>
        void setPresBambini_StampaSingola()
        {
            string path = "\\Stamp\\PresBambiniIcon\\Pict\\";

            // The list leaves use 1001, 1002 and 1004. 1003 belongs to the summary tree built by
            // setPresBambini_StampaRiepilogativa in the same folder.
            treeView.Nodes.Add("elenchiMensili", "Elenchi");
            treeView.Nodes["elenchiMensili"].Nodes.Add("tabPresMensileCompleta", "Presenze mensile completo");
            treeView.Nodes["elenchiMensili"].Nodes["tabPresMensileCompleta"].Tag = path + "1001.iap";
            treeView.Nodes["elenchiMensili"].Nodes.Add("tabPresMensileRidotta", "Presenze mensile ridotto");
            treeView.Nodes["elenchiMensili"].Nodes["tabPresMensileRidotta"].Tag = path + "1002.iap";
            treeView.Nodes["elenchiMensili"].Nodes.Add("tabServMensile", "Erogazioni servizi");
            treeView.Nodes["elenchiMensili"].Nodes["tabServMensile"].Tag = path + "1004.iap";

            treeView.Nodes.Add("bimbo", "Bambino");
            treeView.Nodes["bimbo"].Nodes.Add("cognome", "Cognome");
            treeView.Nodes["bimbo"].Nodes["cognome"].Tag = path + "0151.iap";
            treeView.Nodes["bimbo"].Nodes.Add("nome", "Nome");
            treeView.Nodes["bimbo"].Nodes["nome"].Tag = path + "0150.iap";
            treeView.Nodes["bimbo"].Nodes.Add("sesso", "Sesso");
            treeView.Nodes["bimbo"].Nodes["sesso"].Tag = path + "0175.iap";
            treeView.Nodes["bimbo"].Nodes.Add("cittadinanza", "Cittadinanza");
            treeView.Nodes["bimbo"].Nodes["cittadinanza"].Tag = path + "0156.iap";
            treeView.Nodes["bimbo"].Nodes.Add("dataNascita", "Data di nascita");
            treeView.Nodes["bimbo"].Nodes["dataNascita"].Tag = path + "0166.iap";
            treeView.Nodes["bimbo"].Nodes.Add("cittaNascita", "Città di nascita");
            treeView.Nodes["bimbo"].Nodes["cittaNascita"].Tag = path + "0167.iap";
            treeView.Nodes["bimbo"].Nodes.Add("provNascita", "Provincia di nascita");
            treeView.Nodes["bimbo"].Nodes["provNascita"].Tag = path + "0168.iap";
            treeView.Nodes["bimbo"].Nodes.Add("codFiscale", "Codice fiscale");
            treeView.Nodes["bimbo"].Nodes["codFiscale"].Tag = path + "0170.iap";

            // The parent blocks here are flat and hold only name, tax code and phone fields, but
            // they reuse the numbers of the full parent blocks: father 0001, 0002, 0010–0012,
            // 0020; mother 0050, 0051, 0059–0061, 0069.
            treeView.Nodes.Add("padre", "Padre");
            treeView.Nodes["padre"].Nodes.Add("cognome", "Cognome");
            treeView.Nodes["padre"].Nodes["cognome"].Tag = path + "0002.iap";
            treeView.Nodes["padre"].Nodes.Add("nome", "Nome");
            treeView.Nodes["padre"].Nodes["nome"].Tag = path + "0001.iap";
            treeView.Nodes["padre"].Nodes.Add("codFiscale", "Codice fiscale");
            treeView.Nodes["padre"].Nodes["codFiscale"].Tag = path + "0020.iap";
            treeView.Nodes["padre"].Nodes.Add("telCasa", "Telefono abitazione");
            treeView.Nodes["padre"].Nodes["telCasa"].Tag = path + "0010.iap";
            treeView.Nodes["padre"].Nodes.Add("telLavoro", "Telefono lavoro");
            treeView.Nodes["padre"].Nodes["telLavoro"].Tag = path + "0011.iap";
            treeView.Nodes["padre"].Nodes.Add("cellulare", "Cellulare");
            treeView.Nodes["padre"].Nodes["cellulare"].Tag = path + "0012.iap";

            treeView.Nodes.Add("madre", "Madre");
            treeView.Nodes["madre"].Nodes.Add("cognome", "Cognome");
            treeView.Nodes["madre"].Nodes["cognome"].Tag = path + "0051.iap";
            treeView.Nodes["madre"].Nodes.Add("nome", "Nome");
            treeView.Nodes["madre"].Nodes["nome"].Tag = path + "0050.iap";
            treeView.Nodes["madre"].Nodes.Add("codFiscale", "Codice fiscale");
            treeView.Nodes["madre"].Nodes["codFiscale"].Tag = path + "0069.iap";
            treeView.Nodes["madre"].Nodes.Add("telCasa", "Telefono abitazione");
            treeView.Nodes["madre"].Nodes["telCasa"].Tag = path + "0059.iap";
            treeView.Nodes["madre"].Nodes.Add("telLavoro", "Telefono lavoro");
            treeView.Nodes["madre"].Nodes["telLavoro"].Tag = path + "0060.iap";
            treeView.Nodes["madre"].Nodes.Add("cellulare", "Cellulare");
            treeView.Nodes["madre"].Nodes["cellulare"].Tag = path + "0061.iap";

            treeView.Nodes.Add("firme", "Firme");
            treeView.Nodes["firme"].Nodes.Add("firmGen", "Firme genitori");
            treeView.Nodes["firme"].Nodes["firmGen"].Tag = path + "0250.iap";
            treeView.Nodes["firme"].Nodes.Add("firmeGenResp", "Firme genitori/responsabili");
            treeView.Nodes["firme"].Nodes["firmeGenResp"].Tag = path + "0251.iap";
        }

        /// <summary>
        /// One group with the monthly summary leaf (1003), in the same folder as the single-print
        /// tree.
        /// </summary>
        void setPresBambini_StampaRiepilogativa()
        {
            string path = "\\Stamp\\PresBambiniIcon\\Pict\\";

            treeView.Nodes.Add("presenzeMensili", "Presenze mensili");
            treeView.Nodes["presenzeMensili"].Nodes.Add("tabRiassuntivaPresMensile", "Riassunto pres. mensile");
            treeView.Nodes["presenzeMensili"].Nodes["tabRiassuntivaPresMensile"].Tag = path + "1003.iap";
        }

        /// <summary>
        /// Its leaf uses the same keys as the child attendance summary, but a different folder and
        /// file number (0003 in FoglioPresDipIcon).
        /// </summary>
        void setPresDipendenti_StampaRiepilogativa()
        {
            string path = "\\Stamp\\FoglioPresDipIcon\\Pict\\";

            treeView.Nodes.Add("presenzeMensili", "Presenze mensili");
            treeView.Nodes["presenzeMensili"].Nodes.Add("tabRiassuntivaPresMensile", "Riassunto pres. mensile");
            treeView.Nodes["presenzeMensili"].Nodes["tabRiassuntivaPresMensile"].Tag = path + "0003.iap";
        }

        /// <summary>
        /// Builds the payment summary tree: payment tables, totals and filters, then child, father,
        /// mother and signatures, all in PagamentiIcon.
        /// </summary>
        void setPagamenti_StampaRiepilogativa()
        {
            string path = "\\Stamp\\PagamentiIcon\\Pict\\";

            treeView.Nodes.Add("pagamenti", "Pagamenti");
            treeView.Nodes["pagamenti"].Nodes.Add("tabPagamentiRidotta", "Tab. pagamenti ridotta");
            treeView.Nodes["pagamenti"].Nodes["tabPagamentiRidotta"].Tag = path + "1001.iap";
            treeView.Nodes["pagamenti"].Nodes.Add("tabPagamentiCompleta", "Tab. pagamenti completa");
            treeView.Nodes["pagamenti"].Nodes["tabPagamentiCompleta"].Tag = path + "1002.iap";
            treeView.Nodes["pagamenti"].Nodes.Add("totalePagamenti", "Importo totale");
            treeView.Nodes["pagamenti"].Nodes["totalePagamenti"].Tag = path + "1003.iap";
            treeView.Nodes["pagamenti"].Nodes.Add("totalePagamentiDettagliato", "Totale dettagliato");
            treeView.Nodes["pagamenti"].Nodes["totalePagamentiDettagliato"].Tag = path + "1004.iap";
            // The keys of the three filter leaves end in "PictFile". They are ordinary tagged
            // leaves, numbered 1005–1007 after the tables and totals at 1001–1004.
            treeView.Nodes["pagamenti"].Nodes.Add("filtroPeriodoPictFile", "Periodo");
            treeView.Nodes["pagamenti"].Nodes["filtroPeriodoPictFile"].Tag = path + "1005.iap";
            treeView.Nodes["pagamenti"].Nodes.Add("filtroModuloServizioNomePictFile", "Filtro modulo/servizio");
            treeView.Nodes["pagamenti"].Nodes["filtroModuloServizioNomePictFile"].Tag = path + "1006.iap";
            treeView.Nodes["pagamenti"].Nodes.Add("filtroIntestatariPictFile", "Filtro intestatario");
            treeView.Nodes["pagamenti"].Nodes["filtroIntestatariPictFile"].Tag = path + "1007.iap";

            // The child has nested personal, residence and domicile groups, but no "Altre
            // informazioni" group, so this tree does not read asiloString.
            treeView.Nodes.Add("bimbo", "Bambino");
            treeView.Nodes["bimbo"].Nodes.Add("datiPersonali", "Dati personali");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("cognome", "Cognome");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["cognome"].Tag = path + "0151.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("nome", "Nome");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["nome"].Tag = path + "0150.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("sesso", "Sesso");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["sesso"].Tag = path + "0175.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("cittadinanza", "Cittadinanza");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["cittadinanza"].Tag = path + "0156.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("dataNascita", "Data di nascita");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["dataNascita"].Tag = path + "0166.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("cittaNascita", "Città di nascita");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["cittaNascita"].Tag = path + "0167.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("provNascita", "Provincia di nascita");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["provNascita"].Tag = path + "0168.iap";
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes.Add("codFiscale", "Codice fiscale");
            treeView.Nodes["bimbo"].Nodes["datiPersonali"].Nodes["codFiscale"].Tag = path + "0170.iap";

            treeView.Nodes["bimbo"].Nodes.Add("residenza", "Residenza");
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes.Add("indirizzo", "Indirizzo");
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes["indirizzo"].Tag = path + "0152.iap";
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes.Add("citta", "Città");
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes["citta"].Tag = path + "0153.iap";
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes.Add("cap", "CAP");
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes["cap"].Tag = path + "0154.iap";
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes.Add("provincia", "Provincia");
            treeView.Nodes["bimbo"].Nodes["residenza"].Nodes["provincia"].Tag = path + "0155.iap";

            treeView.Nodes["bimbo"].Nodes.Add("domicilio", "Domicilio");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes.Add("indirizzo", "Indirizzo");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes["indirizzo"].Tag = path + "0159.iap";
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes.Add("citta", "Città");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes["citta"].Tag = path + "0160.iap";
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes.Add("cap", "CAP");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes["cap"].Tag = path + "0161.iap";
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes.Add("provincia", "Provincia");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes["provincia"].Tag = path + "0162.iap";
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes.Add("datiDom", "Dati domicilio");
            treeView.Nodes["bimbo"].Nodes["domicilio"].Nodes["datiDom"].Tag = path + "0163.iap";

            // The parent blocks match those of the child tree, except that the Dati di accesso
            // groups are left out.
            treeView.Nodes.Add("padre", "Padre");
            treeView.Nodes["padre"].Nodes.Add("datiPersonali", "Dati personali");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("cognome", "Cognome");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["cognome"].Tag = path + "0002.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("nome", "Nome");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["nome"].Tag = path + "0001.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("sesso", "Sesso");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["sesso"].Tag = path + "0021.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("cittadinanza", "Cittadinanza");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["cittadinanza"].Tag = path + "0007.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("dataNascita", "Data di nascita");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["dataNascita"].Tag = path + "0017.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("cittaNascita", "Città di nascita");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["cittaNascita"].Tag = path + "0018.iap";
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes.Add("provNascita", "Provincia di nascita");
            treeView.Nodes["padre"].Nodes["datiPersonali"].Nodes["provNascita"].Tag = path + "0019.iap";

            treeView.Nodes["padre"].Nodes.Add("documenti", "Documenti");
            treeView.Nodes["padre"].Nodes["documenti"].Nodes.Add("codFiscale", "Codice fiscale");
            treeView.Nodes["padre"].Nodes["documenti"].Nodes["codFiscale"].Tag = path + "0020.iap";
            treeView.Nodes["padre"].Nodes["documenti"].Nodes.Add("tipoDocumento", "Tipo documento");
            treeView.Nodes["padre"].Nodes["documenti"].Nodes["tipoDocumento"].Tag = path + "0009.iap";
            treeView.Nodes["padre"].Nodes["documenti"].Nodes.Add("numDocumento", "Numero del documento");
            treeView.Nodes["padre"].Nodes["documenti"].Nodes["numDocumento"].Tag = path + "0008.iap";

            treeView.Nodes["padre"].Nodes.Add("residenza", "Residenza");
            treeView.Nodes["padre"].Nodes["residenza"].Nodes.Add("indirizzo", "Indirizzo");
            treeView.Nodes["padre"].Nodes["residenza"].Nodes["indirizzo"].Tag = path + "0003.iap";
            treeView.Nodes["padre"].Nodes["residenza"].Nodes.Add("citta", "Città");
            treeView.Nodes["padre"].Nodes["residenza"].Nodes["citta"].Tag = path + "0004.iap";
            treeView.Nodes["padre"].Nodes["residenza"].Nodes.Add("cap", "CAP");
            treeView.Nodes["padre"].Nodes["residenza"].Nodes["cap"].Tag = path + "0005.iap";
            treeView.Nodes["padre"].Nodes["residenza"].Nodes.Add("provincia", "Provincia");
            treeView.Nodes["padre"].Nodes["residenza"].Nodes["provincia"].Tag = path + "0006.iap";

            treeView.Nodes["padre"].Nodes.Add("recapiti", "Recapiti");
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes.Add("telCasa", "Telefono abitazione");
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes["telCasa"].Tag = path + "0010.iap";
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes.Add("telLavoro", "Telefono lavoro");
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes["telLavoro"].Tag = path + "0011.iap";
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes.Add("cellulare", "Cellulare");
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes["cellulare"].Tag = path + "0012.iap";
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes.Add("eMail", "E-mail");
            treeView.Nodes["padre"].Nodes["recapiti"].Nodes["eMail"].Tag = path + "0022.iap";

            treeView.Nodes["padre"].Nodes.Add("occupazione", "Occupazione");
            treeView.Nodes["padre"].Nodes["occupazione"].Nodes.Add("condLav", "Condizione");
            treeView.Nodes["padre"].Nodes["occupazione"].Nodes["condLav"].Tag = path + "0013.iap";
            treeView.Nodes["padre"].Nodes["occupazione"].Nodes.Add("professione", "Professione");
            treeView.Nodes["padre"].Nodes["occupazione"].Nodes["professione"].Tag = path + "0014.iap";

            treeView.Nodes.Add("madre", "Madre");
            treeView.Nodes["madre"].Nodes.Add("datiPersonali", "Dati personali");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("cognome", "Cognome");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["cognome"].Tag = path + "0051.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("nome", "Nome");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["nome"].Tag = path + "0050.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("sesso", "Sesso");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["sesso"].Tag = path + "0070.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("cittadinanza", "Cittadinanza");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["cittadinanza"].Tag = path + "0056.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("dataNascita", "Data di nascita");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["dataNascita"].Tag = path + "0066.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("cittaNascita", "Città di nascita");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["cittaNascita"].Tag = path + "0067.iap";
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes.Add("provNascita", "Provincia di nascita");
            treeView.Nodes["madre"].Nodes["datiPersonali"].Nodes["provNascita"].Tag = path + "0068.iap";

            treeView.Nodes["madre"].Nodes.Add("documenti", "Documenti");
            treeView.Nodes["madre"].Nodes["documenti"].Nodes.Add("codFiscale", "Codice fiscale");
            treeView.Nodes["madre"].Nodes["documenti"].Nodes["codFiscale"].Tag = path + "0069.iap";
            treeView.Nodes["madre"].Nodes["documenti"].Nodes.Add("tipoDocumento", "Tipo documento");
            treeView.Nodes["madre"].Nodes["documenti"].Nodes["tipoDocumento"].Tag = path + "0058.iap";
            treeView.Nodes["madre"].Nodes["documenti"].Nodes.Add("numDocumento", "Numero del documento");
            treeView.Nodes["madre"].Nodes["documenti"].Nodes["numDocumento"].Tag = path + "0057.iap";

            treeView.Nodes["madre"].Nodes.Add("residenza", "Residenza");
            treeView.Nodes["madre"].Nodes["residenza"].Nodes.Add("indirizzo", "Indirizzo");
            treeView.Nodes["madre"].Nodes["residenza"].Nodes["indirizzo"].Tag = path + "0052.iap";
            treeView.Nodes["madre"].Nodes["residenza"].Nodes.Add("citta", "Città");
            treeView.Nodes["madre"].Nodes["residenza"].Nodes["citta"].Tag = path + "0053.iap";
            treeView.Nodes["madre"].Nodes["residenza"].Nodes.Add("cap", "CAP");
            treeView.Nodes["madre"].Nodes["residenza"].Nodes["cap"].Tag = path + "0054.iap";
            treeView.Nodes["madre"].Nodes["residenza"].Nodes.Add("provincia", "Provincia");
            treeView.Nodes["madre"].Nodes["residenza"].Nodes["provincia"].Tag = path + "0055.iap";

            treeView.Nodes["madre"].Nodes.Add("recapiti", "Recapiti");
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes.Add("telCasa", "Telefono abitazione");
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes["telCasa"].Tag = path + "0059.iap";
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes.Add("telLavoro", "Telefono lavoro");
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes["telLavoro"].Tag = path + "0060.iap";
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes.Add("cellulare", "Cellulare");
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes["cellulare"].Tag = path + "0061.iap";
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes.Add("eMail", "E-mail");
            treeView.Nodes["madre"].Nodes["recapiti"].Nodes["eMail"].Tag = path + "0071.iap";

            treeView.Nodes["madre"].Nodes.Add("occupazione", "Occupazione");
            treeView.Nodes["madre"].Nodes["occupazione"].Nodes.Add("condLav", "Condizione");
            treeView.Nodes["madre"].Nodes["occupazione"].Nodes["condLav"].Tag = path + "0062.iap";
            treeView.Nodes["madre"].Nodes["occupazione"].Nodes.Add("professione", "Professione");
            treeView.Nodes["madre"].Nodes["occupazione"].Nodes["professione"].Tag = path + "0063.iap";

            treeView.Nodes.Add("firme", "Firme");
            treeView.Nodes["firme"].Nodes.Add("firmGen", "Firme genitori");
            treeView.Nodes["firme"].Nodes["firmGen"].Tag = path + "0250.iap";
            treeView.Nodes["firme"].Nodes.Add("firmeGenResp", "Firme genitori/responsabili");
            treeView.Nodes["firme"].Nodes["firmeGenResp"].Tag = path + "0251.iap";
        }

        /// <summary>
        /// Appends the groups that every populated tree ends with: headers, date/time and asilo
        /// data, all in GlobaleIcon\Pict. It is called only after a category builder, and always
        /// through setTreeViewElement after a Clear, so its top-level keys never appear twice in
        /// one tree.
        /// </summary>
        void setGlobale()
        {
            string path = "\\Stamp\\GlobaleIcon\\Pict\\";

            // Header and logo leaves use 0252–0258, which comes straight after the signature
            // numbers 0250 and 0251 used in the category folders.
            treeView.Nodes.Add("intestazioni", "Intestazioni");
            treeView.Nodes["intestazioni"].Nodes.Add("centCompleta", "Centrale completa");
            treeView.Nodes["intestazioni"].Nodes["centCompleta"].Tag = path + "0252.iap";
            treeView.Nodes["intestazioni"].Nodes.Add("centRidotta", "Centrale ridotta");
            treeView.Nodes["intestazioni"].Nodes["centRidotta"].Tag = path + "0253.iap";
            treeView.Nodes["intestazioni"].Nodes.Add("sxCompleta", "Sinistra completa");
            treeView.Nodes["intestazioni"].Nodes["sxCompleta"].Tag = path + "0254.iap";
            treeView.Nodes["intestazioni"].Nodes.Add("sxRidotta", "Sinistra ridotta");
            treeView.Nodes["intestazioni"].Nodes["sxRidotta"].Tag = path + "0255.iap";
            treeView.Nodes["intestazioni"].Nodes.Add("dxCompleta", "Destra completa");
            treeView.Nodes["intestazioni"].Nodes["dxCompleta"].Tag = path + "0256.iap";
            treeView.Nodes["intestazioni"].Nodes.Add("dxRidotta", "Destra ridotta");
            treeView.Nodes["intestazioni"].Nodes["dxRidotta"].Tag = path + "0257.iap";
            treeView.Nodes["intestazioni"].Nodes.Add("logo", "Logo");
            treeView.Nodes["intestazioni"].Nodes["logo"].Tag = path + "0258.iap";

            // The group key "dataOra" is reused by its third child. This works because each
            // Nodes["dataOra"] lookup searches only the collection it is called on: the root for
            // the group, the group for the child.
            treeView.Nodes.Add("dataOra", "Data/Ora");
            treeView.Nodes["dataOra"].Nodes.Add("dataRidotta", "Data ridotta");
            treeView.Nodes["dataOra"].Nodes["dataRidotta"].Tag = path + "0259.iap";
            treeView.Nodes["dataOra"].Nodes.Add("dataCompleta", "Data completa");
            treeView.Nodes["dataOra"].Nodes["dataCompleta"].Tag = path + "0260.iap";
            treeView.Nodes["dataOra"].Nodes.Add("dataOra", "Data e ora");
            treeView.Nodes["dataOra"].Nodes["dataOra"].Tag = path + "0261.iap";

            // Asilo data leaves are numbered 0270–0282. Sito web (0282) is added between Email
            // (0275) and Indirizzo (0276), so the tree order does not follow the numbers here
            // either.
            treeView.Nodes.Add("datiAsilo", "Dati Asilo");
            treeView.Nodes["datiAsilo"].Nodes.Add("nomeAsilo", "Nome / Rag. sociale");
            treeView.Nodes["datiAsilo"].Nodes["nomeAsilo"].Tag = path + "0270.iap";
            treeView.Nodes["datiAsilo"].Nodes.Add("partitaIva", "Partita IVA");
            treeView.Nodes["datiAsilo"].Nodes["partitaIva"].Tag = path + "0271.iap";
            treeView.Nodes["datiAsilo"].Nodes.Add("codFiscale", "Codice Fiscale");
            treeView.Nodes["datiAsilo"].Nodes["codFiscale"].Tag = path + "0272.iap";
            treeView.Nodes["datiAsilo"].Nodes.Add("telAsilo", "Telefono");
            treeView.Nodes["datiAsilo"].Nodes["telAsilo"].Tag = path + "0273.iap";
            treeView.Nodes["datiAsilo"].Nodes.Add("faxAsilo", "Fax");
            treeView.Nodes["datiAsilo"].Nodes["faxAsilo"].Tag = path + "0274.iap";
            treeView.Nodes["datiAsilo"].Nodes.Add("emailAsilo", "Email");
            treeView.Nodes["datiAsilo"].Nodes["emailAsilo"].Tag = path + "0275.iap";
            treeView.Nodes["datiAsilo"].Nodes.Add("sitoWeb", "Sito web");
            treeView.Nodes["datiAsilo"].Nodes["sitoWeb"].Tag = path + "0282.iap";
            treeView.Nodes["datiAsilo"].Nodes.Add("indirizzoAsilo", "Indirizzo");
            treeView.Nodes["datiAsilo"].Nodes["indirizzoAsilo"].Tag = path + "0276.iap";
            treeView.Nodes["datiAsilo"].Nodes.Add("capAsilo", "CAP");
            treeView.Nodes["datiAsilo"].Nodes["capAsilo"].Tag = path + "0277.iap";
            treeView.Nodes["datiAsilo"].Nodes.Add("cittaAsilo", "Città");
            treeView.Nodes["datiAsilo"].Nodes["cittaAsilo"].Tag = path + "0278.iap";
            treeView.Nodes["datiAsilo"].Nodes.Add("provAsilo", "Provincia");
            treeView.Nodes["datiAsilo"].Nodes["provAsilo"].Tag = path + "0279.iap";
            treeView.Nodes["datiAsilo"].Nodes.Add("bancaAsilo", "Banca");
            treeView.Nodes["datiAsilo"].Nodes["bancaAsilo"].Tag = path + "0280.iap";
            treeView.Nodes["datiAsilo"].Nodes.Add("ibanAsilo", "IBAN");
            treeView.Nodes["datiAsilo"].Nodes["ibanAsilo"].Tag = path + "0281.iap";
        }

        #endregion

        //********************************************************************
        #region Drag & Drop

        void treeView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            // Selects the dragged node first, so the item being dragged is highlighted. Because
            // HideSelection is false, the highlight stays while the pointer is over the drop
            // target.
            treeView.SelectedNode = (System.Windows.Forms.TreeNode)e.Item;

            // Group nodes have no Tag, so dragging them only selects them. Only leaves built with
            // a path start a drag operation.
            if (((System.Windows.Forms.TreeNode)e.Item).Tag != null)
            {
                // The Tag is cast to String, which holds because every builder in this class
                // assigns only path strings. A node tagged with any other type would throw here.
                DragElement myElement = new DragElement((String)((System.Windows.Forms.TreeNode)e.Item).Tag);
                // DoDragDrop blocks until the drop finishes or is cancelled. Allowing all effects
                // leaves the choice of copy, move or link to the drop target.
                treeView.DoDragDrop(myElement, System.Windows.Forms.DragDropEffects.All);
            }
        }

        #endregion
	}
}
