/*
 * InfoNido View: la pagina del chiosco. Parla con il server del programma (/virtual-view/*.xml);
 * il programma chiama ShowMex, RegVeloceGenitori, RFIDTagReaded, RFIDConnStatus e GuideMexControl.
 * JavaScript semplice (ES3) per il controllo WebBrowser del programma.
 */
var VIRTUAL = "/virtual-view/";
var sessione = null;        // adulto riconosciuto: id, password e token (dati dall'accesso), tipo, nome
var schedaBimbo = null;     // scheda aperta: id, nome, data
var banner = [];
var bannerIndice = 0;
var orologio = null;        // ora del server (Date)
var inattivita = 0;

function $(id) { return document.getElementById(id); }

function Richiesta(pagina, callback) {
    var xhr = new XMLHttpRequest();
    xhr.open("GET", VIRTUAL + pagina + (pagina.indexOf("?") < 0 ? "?" : "&") + "t=" + new Date().getTime(), true);
    xhr.onreadystatechange = function () {
        if (xhr.readyState != 4) return;
        if (callback) callback(xhr.status == 200 ? xhr.responseXML : null, xhr);
    };
    xhr.send(null);
}

function Chiama(pagina) { Richiesta(pagina, null); }

function Testo(nodo, tag) {
    if (!nodo) return null;
    var el = nodo.getElementsByTagName(tag);
    if (el.length == 0) return null;
    return el[0].textContent !== undefined ? el[0].textContent : el[0].text;
}

function Html(s) {
    return String(s).replace(/&/g, "&amp;").replace(/</g, "&lt;").replace(/>/g, "&gt;").replace(/"/g, "&quot;");
}

function Parametri(o) {
    var s = "", k;
    for (k in o) s += (s.length ? "&" : "?") + k + "=" + encodeURIComponent(o[k]);
    return s;
}

function MostraPagina(id) {
    var pagine = ["paginaLogin", "paginaAdulto", "paginaScheda"];
    for (var i = 0; i < pagine.length; i++)
        $(pagine[i]).className = "pagina" + (pagine[i] == id ? "" : " nascosto");
}

function Mostra(id, visibile) { $(id).className = visibile ? "" : "nascosto"; }

function Parla(mex) { Chiama("speechMex.xml" + Parametri({ changeVoice: "0", mex: mex })); }

/* ---- avvio, banner, orologio ---- */

function Avvio() {
    MostraPagina("paginaLogin");
    CaricaBanner();
    AggiornaOrologio();
    setInterval(AggiornaOrologio, 60000);
    setInterval(Secondo, 1000);
    setInterval(RuotaBanner, 10000);
    Chiama("guideShow.xml");
    Chiama("loginPageShown.xml");
    document.onclick = function () { inattivita = 0; };
    $("utente").focus();
}

function CaricaBanner() {
    Richiesta("loadBanner.xml", function (doc) {
        if (!doc) return;
        var righe = doc.getElementsByTagName("banner");
        banner = [];
        for (var i = 0; i < righe.length; i++)
            banner.push([Testo(righe[i], "riga1") || "", Testo(righe[i], "riga2") || ""]);
        bannerIndice = 0;
        RuotaBanner();
    });
}

function RuotaBanner() {
    if (banner.length == 0) return;
    var b = banner[bannerIndice++ % banner.length];
    $("banner").innerHTML = '<div class="riga1">' + Html(b[0]) + '</div><div class="riga2">' + Html(b[1]) + '</div>';
}

function AggiornaOrologio() {
    Richiesta("refreshClock.xml", function (doc) {
        if (!doc) return;
        orologio = new Date();
        orologio.setHours(parseInt(Testo(doc, "h"), 10), parseInt(Testo(doc, "m"), 10), parseInt(Testo(doc, "s"), 10));
        MostraOra();
    });
}

function Secondo() {
    if (orologio) {
        orologio = new Date(orologio.getTime() + 1000);
        MostraOra();
    }
    // Dopo 90 secondi senza tocchi si torna all'accesso.
    if (sessione && ++inattivita > 90) Logout();
}

function Due(n) { return (n < 10 ? "0" : "") + n; }

function MostraOra() { $("orologio").innerHTML = Due(orologio.getHours()) + ":" + Due(orologio.getMinutes()); }

/* ---- accesso ---- */

function Login() {
    var utente = $("utente").value, password = $("password").value;
    $("password").value = "";
    if (utente.length == 0 || password.length == 0) {
        $("esito").innerHTML = "Inserire utente e password.";
        return;
    }
    Richiesta("loginAndRegAdulti.xml" + Parametri({ method: "code", code1: utente, code2: password }), function (doc) {
        GestisciLogin(doc, "Utente o password errati.");
    });
}

function RFIDTagReaded(tag) {
    Richiesta("loginAndRegAdulti.xml" + Parametri({ method: "rfid", code1: tag }), function (doc) {
        GestisciLogin(doc, "Tessera non riconosciuta.");
    });
}

function GestisciLogin(doc, errore) {
    $("esito").innerHTML = "";
    if (!doc || Testo(doc, "esito") != "1") {
        var mex = Testo(doc, "esitoFalseMex") || errore;
        $("esito").innerHTML = Html(mex);
        ShowMex(mex, "warning", null, 4, false);
        return;
    }
    // La registrazione veloce la conduce il programma (ShowMex, RegVeloceGenitori).
    if (Testo(doc, "regVeloceGenitori") == "1") return;

    sessione = {
        id: Testo(doc, "id"), password: Testo(doc, "password"), token: Testo(doc, "token"),
        tipo: Testo(doc, "tipo"), nome: Testo(doc, "nome")
    };
    inattivita = 0;
    $("saluto").innerHTML = Html((Testo(doc, "saluto") || "Ciao") + " " + (Testo(doc, "nomeCognome") || ""));
    Mostra("compleanno", Testo(doc, "birthday") == "1");
    var presente = Testo(doc, "presente");
    Mostra("personale", presente != null && presente != "null");
    if (presente != null && presente != "null") StatoPersonale(presente == "1");
    var regDip = Testo(doc, "regDipendente");
    if (regDip != null) EsitoPersonale(presente == "1", regDip);
    Parla(Testo(doc, "saluto") + " " + sessione.nome);
    MostraPagina("paginaAdulto");
    CaricaBimbi();
}

function Logout() {
    sessione = null;
    schedaBimbo = null;
    $("elencoBimbi").innerHTML = "";
    MostraPagina("paginaLogin");
    Chiama("loginPageShown.xml");
    $("utente").value = "";
    $("utente").focus();
}

/* ---- presenza del personale ---- */

function StatoPersonale(presente) {
    $("statoPersonale").innerHTML = presente ? "Sei registrato come presente." : "Non sei registrato come presente.";
    $("regPersonaleButton").innerHTML = presente ? "Registra uscita" : "Registra entrata";
    sessione.presente = presente;
}

function EsitoPersonale(eraPresente, orario) {
    if (orario == "err") {
        ShowMex("Si è verificato un errore durante la registrazione. Riprova!", "warning", null, 4, false);
        return;
    }
    var mex = (eraPresente ? "Uscita" : "Entrata") + " registrata alle " + orario.replace(".", ":") + ".";
    StatoPersonale(!eraPresente);
    ShowMex(mex, "ok", null, 3, false);
    Parla(mex);
}

function RegPersonale() {
    Richiesta("loginAndRegAdulti.xml" + Parametri({ method: "regPersonale", code1: sessione.id, code2: sessione.password, code3: sessione.token }), function (doc) {
        if (!doc || Testo(doc, "esito") != "1") {
            ShowMex("Registrazione non riuscita: ripetere l'accesso.", "warning", null, 4, false);
            Logout();
            return;
        }
        sessione.password = Testo(doc, "password");
        sessione.token = Testo(doc, "token");
        EsitoPersonale(Testo(doc, "presente") == "1", Testo(doc, "regDipendente") || "err");
    });
}

/* ---- bambini ---- */

function CaricaBimbi() {
    Richiesta("elencoBimbi.xml" + Parametri({ id: sessione.id, password: sessione.password, token: sessione.token }), function (doc) {
        var html = "";
        var bimbi = doc ? doc.getElementsByTagName("bimbo") : [];
        for (var i = 0; i < bimbi.length; i++) {
            var id = Testo(bimbi[i], "id"), nome = Testo(bimbi[i], "nome"), presente = Testo(bimbi[i], "presente") == "1";
            html += '<div class="bimbo">'
                + '<img src="' + VIRTUAL + 'fotoBimbo.jpg' + Html(Parametri({ id: id, adultoId: sessione.id, password: sessione.password, token: sessione.token })) + '" alt="" onerror="this.src=\'icons/bimbo.png\'">'
                + '<p><b>' + Html(nome) + '</b></p>'
                + '<p class="' + (presente ? 'presente">Presente' : 'assente">Non presente') + '</p>'
                + '<button onclick="RegBimbo(\'' + id + '\')">' + (presente ? "Registra uscita" : "Registra entrata") + '</button>'
                + '<button onclick="Scheda(\'' + id + '\', \'' + Html(nome).replace(/'/g, "\\'") + '\', null)">Scheda</button>'
                + '</div>';
        }
        if (bimbi.length == 0 && sessione.tipo != "personale")
            html = "<p>Nessun bambino da accompagnare.</p>";
        $("elencoBimbi").innerHTML = html;
    });
}

function RegBimbo(bimboId) {
    Richiesta("regBimbi.xml" + Parametri({ adultoId: sessione.id, password: sessione.password, token: sessione.token, bimboId: bimboId }), function (doc) {
        var nome = Testo(doc, "nome") || "";
        if (!doc || Testo(doc, "esito") != "1") {
            var mex = Testo(doc, "bloccoRicariche") == "1"
                ? "La presenza di " + nome + " non può essere registrata, perché il credito è esaurito."
                : "La presenza di " + nome + " non è stata registrata.";
            ShowMex(mex, "warning", null, 5, false);
            Parla(mex);
            return;
        }
        var eraPresente = Testo(doc, "presente") == "1";
        var mex = (eraPresente ? "Uscita" : "Entrata") + " di " + nome + " registrata"
            + (Testo(doc, "antRit") != null && Testo(doc, "antRit") != "0" ? ", fuori orario," : "")
            + " alle " + (Testo(doc, "orario") || "").replace(".", ":") + ".";
        if (Testo(doc, "saldo") != null) mex += " Credito residuo Euro " + Testo(doc, "saldo") + ".";
        if (Testo(doc, "autoErogPres") != null) mex += " " + Testo(doc, "autoErogPres");
        ShowMex(mex, "ok", null, 4, false);
        Parla(mex.replace(/-/g, "meno "));
        CaricaBimbi();
    });
}

/* ---- scheda giornaliera ---- */

function Scheda(bimboId, nome, data) {
    var p = { bimboId: bimboId, adultoId: sessione.id, password: sessione.password, token: sessione.token };
    if (data) p.date = Due(data.getDate()) + "-" + Due(data.getMonth() + 1) + "-" + data.getFullYear();
    Richiesta("schedaBimbo.xml" + Parametri(p), function (doc) {
        if (!doc) return;
        schedaBimbo = {
            id: bimboId, nome: nome,
            data: new Date(parseInt(Testo(doc, "year"), 10), parseInt(Testo(doc, "month"), 10) - 1, parseInt(Testo(doc, "day"), 10))
        };
        $("titoloScheda").innerHTML = "La giornata di " + nome;
        $("dataScheda").innerHTML = Due(schedaBimbo.data.getDate()) + "/" + Due(schedaBimbo.data.getMonth() + 1) + "/" + schedaBimbo.data.getFullYear();
        $("testoScheda").innerHTML = Testo(doc, "esito") == "1" ? TestoScheda(Testo(doc, "testo")) : "Scheda non disponibile.";
        MostraPagina("paginaScheda");
    });
}

/* Marcatori di SchedeUtils: %%%nl a capo, %%%ds..%%%dt dato, %%%lms..%%%lmt rientro, %%%img* icona. */
function TestoScheda(t) {
    return Html(t || "")
        .replace(/%%%nl/g, "<br>")
        .replace(/%%%ds/g, '<span class="dato">').replace(/%%%dt/g, "</span>")
        .replace(/%%%lms/g, '<span class="rientro">').replace(/%%%lmt/g, "</span>")
        .replace(/%%%img\w*/g, "");
}

function CambiaGiorno(giorni) {
    var d = new Date(schedaBimbo.data.getTime());
    d.setDate(d.getDate() + giorni);
    Scheda(schedaBimbo.id, schedaBimbo.nome, d);
}

function StampaScheda() {
    var d = schedaBimbo.data;
    Chiama("stampaSchedaBimbo.xml" + Parametri({ bimboId: schedaBimbo.id, adultoId: sessione.id, data: d.getFullYear() + "-" + Due(d.getMonth() + 1) + "-" + Due(d.getDate()) }));
    ShowMex("Stampa della scheda inviata.", "info", null, 3, false);
}

/* ---- funzioni chiamate dal programma ---- */

var timerMessaggio = null;

/* ShowMex(testo, icona, callback, secondi, daProgramma): icona è un nome di icons/ o un indirizzo
   che inizia con "/"; ShowMex(null) chiude il messaggio. */
function ShowMex(testo, icona, callback, secondi, daProgramma) {
    if (timerMessaggio) { clearTimeout(timerMessaggio); timerMessaggio = null; }
    if (testo == null) {
        Mostra("messaggio", false);
        return;
    }
    $("iconaMessaggio").src = icona && icona.charAt(0) == "/" ? icona : "icons/" + (icona || "info") + ".png";
    $("testoMessaggio").innerHTML = testo;
    Mostra("chiudiMessaggio", !daProgramma);
    Mostra("messaggio", true);
    if (secondi)
        timerMessaggio = setTimeout(function () { ShowMex(null); if (callback) callback(); }, secondi * 1000);
}

function RegVeloceGenitori(attiva) { Mostra("regVeloce", attiva); }

function RFIDConnStatus(stato) { $("rfidStato").src = "icons/rfid_" + (stato == "1" ? "on" : "off") + ".png"; }

function GuideMexControl(mostra, callback) { Mostra("guida", mostra); }

function Guida() { GuideMexControl(true, null); }
