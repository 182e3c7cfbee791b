extern alias Admin;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using InfoNido;
using MySql.Data.MySqlClient;
using Xunit;

namespace InfoAsilo.Tests
{
    /// <summary>
    /// What the admin screens' tests share: a schema of their own loaded by .ci/db-load, a
    /// connection to it, a host window for a screen, its private controls, and message boxes
    /// closed as they open (their texts are kept for the error-path checks).
    /// </summary>
    public static class AdminScreens
    {
        public static readonly string Schema = Suite.Schema("infoasilo_adminscreens");
        static bool loaded;

        public static InfoNidoDB Database()
        {
            if (!loaded)
            {
                Assert.Equal(0, Suite.LoadSchema(Schema));
                loaded = true;
            }
            // The program runs on Italian desktops: dates and amounts are read in that format.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("it-IT");
            var db = new InfoNidoDB();
            Assert.True(db.ConnectIgnoreCloseVersion("127.0.0.1", "infoasilo", "infoasilo", Schema));
            opened.Add(db);
            // As the program's start does (impostaSediERagioniSociali): the site and company lists
            // and their pickers, whose choice filters searches and fills the company boxes.
            SediUtils.setListeSedi(db);
            new InfoAsiloComponents.SediSelectionBox().aggiornaLista();
            RagSocialiUtils.setListeRagSociali(db);
            new InfoAsiloComponents.RagSocialiSelectionBox().aggiornaLista();
            return db;
        }

        static readonly List<InfoNidoDB> opened = new List<InfoNidoDB>();

        /// <summary>Closes the windows and connections a test body opened.</summary>
        public static void CloseAll()
        {
            foreach (Form f in new List<Form>(EnumerateForms())) f.Dispose();
            foreach (InfoNidoDB db in opened) db.Disconnect();
            opened.Clear();
        }

        /// <summary>
        /// Runs a test body in an AppDomain whose entry assembly carries the admin program's title
        /// and version, as the screens see it when the program runs (SoftwareUtils reads them);
        /// fails with the body's exception.
        /// </summary>
        public static void RunAsAdmin(Type tests, string body)
        {
            string dir = Suite.TempDir();
            var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("entry") { Version = new Version(1, 6, 2, 0) }, AssemblyBuilderAccess.Save, dir);
            ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyTitleAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "InfoNido Admin" }));
            TypeBuilder tb = ab.DefineDynamicModule("entry", "entry.exe").DefineType("Entry", TypeAttributes.Public);
            MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(int), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, typeof(AdminScreens).GetMethod(nameof(Enter)));
            il.Emit(OpCodes.Ret);
            tb.CreateType();
            ab.SetEntryPoint(main);
            ab.Save("entry.exe");
            AppDomain domain = AppDomain.CreateDomain(body, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                domain.ExecuteAssembly(Path.Combine(dir, "entry.exe"), new[] { tests.AssemblyQualifiedName, body });
                Assert.Equal("OK", domain.GetData("esito"));
            }
            finally { AppDomain.Unload(domain); }
        }

        public static int Enter(string[] args)
        {
            string esito = "OK";
            try { Type.GetType(args[0]).GetMethod(args[1]).Invoke(null, null); }
            catch (TargetInvocationException e) { esito = e.InnerException.ToString(); }
            CloseAll();
            AppDomain.CurrentDomain.SetData("esito", esito);
            return 0;
        }

        /// <summary>A text of the admin program's resources (as its message boxes show it).</summary>
        public static string AdminText(string key)
        {
            return ResourceText("InfoNido_Admin.Properties.Resources", key);
        }

        public static string ResourceText(string resources, string key)
        {
            return new System.Resources.ResourceManager(resources, typeof(Admin::InfoNido_Admin.Bambini).Assembly).GetString(key);
        }

        /// <summary>A child, his mother, a monthly module and a monthly service as the registries store them.</summary>
        public static string[] Seed(InfoNidoDB db)
        {
            Exec(db, "INSERT INTO bimbi (cognome, nome, sesso, cittadinanza, dataNascita, cittaNascita, provNascita, codFiscale, indirizzo, cap, citta, prov, gruppoSang, consensoFoto) " +
                "VALUES ('Neri', 'Giulia', 'Femminile', 'Italiana', '2024-03-01', 'Torino', 'TO', '', 'Via Po 1', '10123', 'Torino', 'TO', 'Non specificato', '0')");
            string bimbo = Scalar(db, "SELECT MAX(ID) FROM bimbi").ToString();
            Exec(db, "INSERT INTO adulti (tipo, dipAsilo, cognome, nome, sesso, cittadinanza, tipoDoc, condizione, bannato) VALUES ('Accompagnatore', 'ND', 'Neri', 'Paola', 'Femminile', 'Italiana', 'Nessuno', 'Altro', '0')");
            string madre = Scalar(db, "SELECT MAX(ID) FROM adulti").ToString();
            Exec(db, "INSERT INTO moduli (asilo, nome, descrizione, obsoleto, ricarica, tipo, periodicita, modalita, iva, descDF, descDFCliente, fasceXML) " +
                "VALUES ('Nido', 'Part time', '', '0', '0', 'Anticipi-Ritardi', 'Mensile', 'Anticipato', 0, 'Retta part time', NULL, '')");
            string modulo = Scalar(db, "SELECT MAX(ID) FROM moduli").ToString();
            Exec(db, "INSERT INTO servizi (asilo, nome, descrizione, predefinito, obsoleto, ricarica, prezzoBase, periodicitaPB, modalitaPB, prezzoSingolo, periodicitaPS, modalitaPS, um, iva, descDFBase, descDFSingolo, autoErog, inOutBlock, inOutType) " +
                "VALUES ('Nido', 'Mensa', '', '0', '0', '0', 80.00, 'Mensile', 'Anticipato', 0, 'Mensile', 'Posticipato', 'nr', 4, 'Mensa', 'Pasti', 'Off', '0', 'Pres')");
            string servizio = Scalar(db, "SELECT MAX(ID) FROM servizi").ToString();
            // Both belong to the seeded site, which the seeded company serves.
            Exec(db, "INSERT INTO sediBimbi (rifID, sedeID) VALUES (?p0, 1)", bimbo);
            Exec(db, "INSERT INTO sediAdulti (rifID, sedeID) VALUES (?p0, 1)", madre);
            return new[] { bimbo, madre, modulo, servizio };
        }

        public static void Exec(InfoNidoDB db, string sql, params object[] values)
        {
            var cmd = new MySqlCommand(sql);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("?p" + i, values[i]);
            Assert.True(db.insert(cmd));
        }

        public static object Scalar(InfoNidoDB db, string sql, params object[] values)
        {
            var cmd = new MySqlCommand(sql);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("?p" + i, values[i]);
            var res = db.getResult(cmd);
            return res.dataTable.Rows.Count == 0 ? null : res.dataTable.Rows[0][0];
        }

        /// <summary>A private field of a screen (its controls and state), searched up the class chain.</summary>
        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(o.GetType().Name, name);
        }

        public static void Text(object o, string control, string text)
        {
            Get<Control>(o, control).Text = text;
        }

        /// <summary>Shows a user control in a window of its own, so its grids bind and its Load runs.</summary>
        public static Form Host(Control c)
        {
            var f = new Form { Width = 1000, Height = 750 };
            c.Dock = DockStyle.Fill;
            f.Controls.Add(c);
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>
        /// Runs an action and answers every message box it opens with the given button (the
        /// answer the user would give); returns the texts of the boxes that were shown.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(EnumerateForms()))
                {
                    if (!f.GetType().Name.Contains("MessageBox") || !f.Visible) continue;
                    texts.Add(MessageText(f));
                    f.DialogResult = answer;
                    f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        /// <summary>
        /// Runs an action and lets a handler work each modal window of type T that it opens (as the
        /// user would fill and confirm it).
        /// </summary>
        public static void Driving<T>(Action<T> user, Action action, string typeName = null) where T : Form
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(EnumerateForms()))
                    if (f is T && f.Visible && (typeName == null || f.GetType().Name == typeName)) { timer.Stop(); user((T)f); }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>Asserts that a control lies wholly in sight inside a container on screen.</summary>
        public static void Dentro(Control contenitore, Control c)
        {
            var dentro = contenitore.RectangleToScreen(contenitore.ClientRectangle);
            Assert.True(dentro.Contains(c.RectangleToScreen(c.ClientRectangle)), dentro + " " + c.RectangleToScreen(c.ClientRectangle));
        }

        static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }

        static string MessageText(Form box)
        {
            string best = box.Text;
            foreach (FieldInfo fi in box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                if (fi.FieldType == typeof(string) && fi.GetValue(box) is string s && s.Length > best.Length)
                    best = s;
            return best;
        }
    }
}
