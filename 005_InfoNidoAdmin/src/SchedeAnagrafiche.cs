using System;
using InfoAsiloStamp;
using InfoNido;

namespace InfoNido_Admin
{
    /// <summary>
    /// Anagrafica degli adulti (genitori, accompagnatori, personale)
    /// </summary>
    public class Adulti : SchedeForm
    {
        private adultiInsert insert;

        public Adulti() : this(new adultiSearch(), new adultiInsert()) { }

        private Adulti(adultiSearch s, adultiInsert i) : base(s, i, "Adulti", "adulti")
        {
            insert = i;
            Name = "Adulti";
        }

        protected override bool insertModified { get { return insert.Insert; } }
        protected override void insertSetDatabase(InfoNidoDB db) { insert.setDatabase(db); }
        protected override void insertNew() { insert.delBox(); insert.setAutoCompleteCollectionCitta(DBUtils.cittaGetCollection(database)); }
        protected override void insertBind(InfoNidoResult result) { insert.boxDataBind(result); insert.setAutoCompleteCollectionCitta(DBUtils.cittaGetCollection(database)); }
        protected override bool insertSaveNew() { return insert.newInsert(); }
        protected override bool insertSaveModify(InfoNidoResult result) { return insert.saveModify(result); }
        protected override void insertReset() { insert.resetCheckInsert(); }
        protected override bool moduloAttivo { get { return MainForm.moduliAttivi.anagrafiche; } }
        protected override Enum permessoAccesso { get { return LoginUtils.PermessiAdmin.Adulti; } }
        protected override Enum permessoScrittura { get { return LoginUtils.PermessiAdminSec.AdultiS; } }
        protected override string deleteError { get { return Properties.Resources.adultiDeleteError; } }
        protected override string multiSelectError { get { return Properties.Resources.adultiMultiSelectError; } }

        protected override StampOption stampOptionScheda(string id)
        {
            StampOption so = new StampOption(null, null, Stamp.Adulto, "Adulti");
            if (id != null) so.singleParam = new AdultoParam(id);
            else so = ((adultiSearch)search).getStampOption(so);
            return so;
        }

        public object[] getAdultoParam()
        {
            return ((adultiSearch)search).getAdultoParam();
        }
    }

    /// <summary>
    /// Anagrafica dei pediatri
    /// </summary>
    public class Pediatri : SchedeForm
    {
        private pediatriInsert insert;

        public Pediatri() : this(new pediatriSearch(), new pediatriInsert()) { }

        private Pediatri(pediatriSearch s, pediatriInsert i) : base(s, i, "Pediatri", "pediatri")
        {
            insert = i;
            Name = "Pediatri";
        }

        protected override bool insertModified { get { return insert.Insert; } }
        protected override void insertSetDatabase(InfoNidoDB db) { insert.setDatabase(db); }
        protected override void insertNew() { insert.delBox(); insert.setAutoCompleteCollectionCitta(DBUtils.cittaGetCollection(database)); }
        protected override void insertBind(InfoNidoResult result) { insert.boxDataBind(result); insert.setAutoCompleteCollectionCitta(DBUtils.cittaGetCollection(database)); }
        protected override bool insertSaveNew() { return insert.newInsert(); }
        protected override bool insertSaveModify(InfoNidoResult result) { return insert.saveModify(result); }
        protected override void insertReset() { insert.resetCheckInsert(); }
        protected override bool moduloAttivo { get { return MainForm.moduliAttivi.anagrafiche; } }
        protected override Enum permessoAccesso { get { return LoginUtils.PermessiAdmin.Pediatri; } }
        protected override Enum permessoScrittura { get { return LoginUtils.PermessiAdminSec.PediatriS; } }
    }

    /// <summary>
    /// Anagrafica dei clienti e fornitori
    /// </summary>
    public class ClientiFornitori : SchedeForm
    {
        private clientiFornitoriInsert insert;

        public ClientiFornitori() : this(new clientiFornitoriSearch(), new clientiFornitoriInsert()) { }

        private ClientiFornitori(clientiFornitoriSearch s, clientiFornitoriInsert i) : base(s, i, "Clienti e Fornitori", "clientiFornitori")
        {
            insert = i;
            Name = "ClientiFornitori";
        }

        protected override bool insertModified { get { return insert.Insert; } }
        protected override void insertSetDatabase(InfoNidoDB db) { insert.setDatabase(db); }
        protected override void insertNew() { insert.delBox(); insert.setAutoCompleteCollectionCitta(DBUtils.cittaGetCollection(database)); }
        protected override void insertBind(InfoNidoResult result) { insert.boxDataBind(result); insert.setAutoCompleteCollectionCitta(DBUtils.cittaGetCollection(database)); }
        protected override bool insertSaveNew() { return insert.newInsert(); }
        protected override bool insertSaveModify(InfoNidoResult result) { return insert.saveModify(result); }
        protected override void insertReset() { insert.resetCheckInsert(); }
        protected override bool moduloAttivo { get { return MainForm.moduliAttivi.anagrafiche; } }
        protected override Enum permessoAccesso { get { return LoginUtils.PermessiAdmin.ClientiFornitori; } }
        protected override Enum permessoScrittura { get { return LoginUtils.PermessiAdminSec.ClientiFornitoriS; } }
    }

    /// <summary>
    /// Anagrafica dei moduli orari
    /// </summary>
    public class Moduli : SchedeForm
    {
        private moduliInsert insert;

        public Moduli() : this(new moduliSearch(), new moduliInsert()) { }

        private Moduli(moduliSearch s, moduliInsert i) : base(s, i, "Moduli orari", "moduli")
        {
            insert = i;
            Name = "Moduli";
        }

        protected override bool insertModified { get { return insert.Insert; } }
        protected override void insertSetDatabase(InfoNidoDB db) { insert.setDatabase(db); }
        protected override void insertNew() { insert.delBox(); }
        protected override void insertBind(InfoNidoResult result) { insert.boxDataBind(result); }
        protected override bool insertSaveNew() { return insert.newInsert(); }
        protected override bool insertSaveModify(InfoNidoResult result) { return insert.saveModify(result); }
        protected override void insertReset() { insert.resetCheckInsert(); }
        protected override bool moduloAttivo { get { return MainForm.moduliAttivi.contrattualistica; } }
        protected override Enum permessoAccesso { get { return LoginUtils.PermessiAdmin.Moduli; } }
        protected override Enum permessoScrittura { get { return LoginUtils.PermessiAdminSec.ModuliS; } }
        protected override string deleteError { get { return Properties.Resources.moduliDeleteError; } }
        protected override string multiSelectError { get { return Properties.Resources.moduliMultiSelectError; } }
    }

    /// <summary>
    /// Anagrafica delle rette e dei servizi
    /// </summary>
    public class Servizi : SchedeForm
    {
        private serviziInsert insert;

        public Servizi() : this(new serviziSearch(), new serviziInsert()) { }

        private Servizi(serviziSearch s, serviziInsert i) : base(s, i, "Rette e Servizi", "servizi")
        {
            insert = i;
            Name = "Servizi";
        }

        protected override bool insertModified { get { return insert.Insert; } }
        protected override void insertSetDatabase(InfoNidoDB db) { insert.setDatabase(db); }
        protected override void insertNew() { insert.delBox(); }
        protected override void insertBind(InfoNidoResult result) { insert.boxDataBind(result); }
        protected override bool insertSaveNew() { return insert.newInsert(); }
        protected override bool insertSaveModify(InfoNidoResult result) { return insert.saveModify(result); }
        protected override void insertReset() { insert.resetCheckInsert(); }
        protected override bool moduloAttivo { get { return MainForm.moduliAttivi.contrattualistica; } }
        protected override Enum permessoAccesso { get { return LoginUtils.PermessiAdmin.Servizi; } }
        protected override Enum permessoScrittura { get { return LoginUtils.PermessiAdminSec.ServiziS; } }
        protected override string deleteError { get { return Properties.Resources.serviziDeleteError; } }
        protected override string multiSelectError { get { return Properties.Resources.serviziMultiSelectError; } }
    }
}
