-- Schema principale InfoAsilo (database "infoasilo" o il nome scelto nelle opzioni del programma).
-- Nessun CREATE DATABASE/USE: si carica in uno schema qualunque (.ci/db-load NOME).
-- Server: porta 41110, lower_case_table_names=1, sql_mode senza STRICT_TRANS_TABLES e
-- ONLY_FULL_GROUP_BY (vedi .ci/db-start).
-- Tipi come li legge il codice C#: i flag confrontati con '0'/'1' sono CHAR(1) (mai TINYINT(1),
-- che Connector/NET restituisce come Boolean); importi DECIMAL(10,2); date DATE/DATETIME.
-- L'ordine delle colonne conta: diverse INSERT sono posizionali e la copia nel database
-- tampone usa REPLACE INTO <tabella> VALUES(...) con tutte le colonne di SELECT t.*.

SET NAMES utf8;
SET FOREIGN_KEY_CHECKS=0;

-- ---------------------------------------------------------------------------------------
-- Configurazione
-- ---------------------------------------------------------------------------------------

-- Esattamente una riga (InfoNidoDB.Connect).
CREATE TABLE softwareInfo (
  dbClose CHAR(1) NOT NULL DEFAULT '0',
  dbVer VARCHAR(20) NOT NULL,
  infoAggXML LONGTEXT NULL,
  demoDate DATETIME NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE preferenze (
  chiave VARCHAR(64) NOT NULL,
  valoreText LONGTEXT NULL,
  valoreBlob LONGBLOB NULL,
  asilo VARCHAR(15) NOT NULL DEFAULT 'ND',
  PRIMARY KEY (chiave, asilo)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE programUsers (
  id INT NOT NULL AUTO_INCREMENT,
  asilo VARCHAR(15) NULL,
  tipo VARCHAR(10) NULL,
  user VARCHAR(50) NULL,
  pass VARCHAR(32) NULL,
  priv TEXT NULL,
  adultoID INT NULL,
  PRIMARY KEY (id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- Una riga per licenza: seriale e i dati della licenza (DataSet XML con le tabelle codici, stato,
-- contatori, versione, letto e scritto da CodLicenzeUtils). DBUtils.restore la ricopia dal tampone
-- con REPLACE INTO licenze VALUES(...): stesso ordine di colonne nei due database.
CREATE TABLE licenze (
  seriale VARCHAR(20) NOT NULL,
  datiXML LONGTEXT NULL,
  PRIMARY KEY (seriale)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- REPLACE INTO syncInfo VALUES(?key, NOW(), ?checksum, '1')
CREATE TABLE syncInfo (
  keySeriale VARCHAR(64) NOT NULL,
  data DATETIME NULL,
  checksum VARCHAR(32) NULL,
  run CHAR(1) NOT NULL DEFAULT '0',
  PRIMARY KEY (keySeriale)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE stampe (
  ID INT NOT NULL AUTO_INCREMENT,
  categoria VARCHAR(30) NULL,
  tipo VARCHAR(30) NULL,
  nome VARCHAR(100) NULL,
  asilo VARCHAR(15) NULL,
  rtf LONGTEXT NULL,
  attributi TEXT NULL,
  elencoXML LONGTEXT NULL,
  predefinita CHAR(1) NOT NULL DEFAULT '0',
  autoStampa CHAR(1) NOT NULL DEFAULT '0',
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE tipi (
  ID INT NOT NULL AUTO_INCREMENT,
  tipo VARCHAR(30) NULL,
  nome VARCHAR(100) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ---------------------------------------------------------------------------------------
-- Sedi e ragioni sociali (nessuna colonna rifID in sedi/ragSociali: NATURAL JOIN)
-- ---------------------------------------------------------------------------------------

CREATE TABLE sedi (
  sedeID INT NOT NULL AUTO_INCREMENT,
  nome VARCHAR(100) NULL,
  nomeBreve VARCHAR(30) NULL,
  PRIMARY KEY (sedeID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE sediBimbi (rifID INT NOT NULL, sedeID INT NOT NULL, PRIMARY KEY (rifID, sedeID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;
CREATE TABLE sediAdulti (rifID INT NOT NULL, sedeID INT NOT NULL, PRIMARY KEY (rifID, sedeID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;
CREATE TABLE sediClientiFornitori (rifID INT NOT NULL, sedeID INT NOT NULL, PRIMARY KEY (rifID, sedeID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;
CREATE TABLE sediPediatri (rifID INT NOT NULL, sedeID INT NOT NULL, PRIMARY KEY (rifID, sedeID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;
CREATE TABLE sediModuli (rifID INT NOT NULL, sedeID INT NOT NULL, PRIMARY KEY (rifID, sedeID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;
CREATE TABLE sediServizi (rifID INT NOT NULL, sedeID INT NOT NULL, PRIMARY KEY (rifID, sedeID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;
CREATE TABLE sediSezioni (rifID INT NOT NULL, sedeID INT NOT NULL, PRIMARY KEY (rifID, sedeID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;
CREATE TABLE sediMenu (rifID INT NOT NULL, sedeID INT NOT NULL, PRIMARY KEY (rifID, sedeID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;
CREATE TABLE sediSMS (rifID INT NOT NULL, sedeID INT NOT NULL, PRIMARY KEY (rifID, sedeID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;
CREATE TABLE sediStampe (rifID INT NOT NULL, sedeID INT NOT NULL, PRIMARY KEY (rifID, sedeID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE ragSociali (
  ragSocialeID INT NOT NULL AUTO_INCREMENT,
  nome VARCHAR(100) NULL,
  nomeBreve VARCHAR(30) NULL,
  obsoleto CHAR(1) NOT NULL DEFAULT '0',
  partitaIva VARCHAR(16) NULL,
  codFiscale VARCHAR(16) NULL,
  banca VARCHAR(100) NULL,
  IBAN VARCHAR(34) NULL,
  codiceSIA VARCHAR(10) NULL,
  indirizzo VARCHAR(150) NULL,
  cap VARCHAR(5) NULL,
  citta VARCHAR(100) NULL,
  prov VARCHAR(2) NULL,
  telefono VARCHAR(30) NULL,
  fax VARCHAR(30) NULL,
  email VARCHAR(100) NULL,
  sitoWeb VARCHAR(100) NULL,
  logo LONGBLOB NULL,
  dfIntestAuto CHAR(1) NOT NULL DEFAULT '1',
  dfIntestImmagine LONGBLOB NULL,
  dfCodFattureAbilitato CHAR(1) NOT NULL DEFAULT '0',
  dfCodFatture VARCHAR(20) NULL,
  dfNumRicevuteAbilitato CHAR(1) NOT NULL DEFAULT '0',
  dfCodRicevuteAbilitato CHAR(1) NOT NULL DEFAULT '0',
  dfCodRicevute VARCHAR(20) NULL,
  dfModNumRicevute_RifInt CHAR(1) NOT NULL DEFAULT '0',
  dfGA_DividiPerMetodoPag CHAR(1) NOT NULL DEFAULT '0',
  dfGA_RaggruppaIntestatari CHAR(1) NOT NULL DEFAULT '0',
  dfGA_AggTotaliPrePost CHAR(1) NOT NULL DEFAULT '0',
  dfGA_AggRicariche CHAR(1) NOT NULL DEFAULT '0',
  dfVociStandard LONGTEXT NULL,
  dfMetodiPag LONGTEXT NULL,
  dfAnnotazioni TEXT NULL,
  dfTestoLibero TEXT NULL,
  PRIMARY KEY (ragSocialeID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- rifID = sedi.sedeID
CREATE TABLE ragSocialiSedi (rifID INT NOT NULL, ragSocialeID INT NOT NULL, PRIMARY KEY (rifID, ragSocialeID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;
CREATE TABLE ragSocialiCentriCosto (rifID INT NOT NULL, ragSocialeID INT NOT NULL, PRIMARY KEY (rifID, ragSocialeID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;
CREATE TABLE ragSocialiConti (rifID INT NOT NULL, ragSocialeID INT NOT NULL, PRIMARY KEY (rifID, ragSocialeID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;
CREATE TABLE ragSocialiDocFiscali (rifID INT NOT NULL, ragSocialeID INT NOT NULL, PRIMARY KEY (rifID, ragSocialeID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ---------------------------------------------------------------------------------------
-- Anagrafiche
-- ---------------------------------------------------------------------------------------

-- INSERT INTO adulti VALUES(33 valori) (WizardIscrizioneBimboAdulto): ordine fisso.
CREATE TABLE adulti (
  ID INT NOT NULL AUTO_INCREMENT,
  tipo VARCHAR(30) NULL,
  dipAsilo VARCHAR(15) NULL,
  cognome VARCHAR(100) NULL,
  nome VARCHAR(100) NULL,
  sesso VARCHAR(10) NULL,
  cittadinanza VARCHAR(50) NULL,
  dataNascita DATE NULL,
  cittaNascita VARCHAR(100) NULL,
  provNascita VARCHAR(2) NULL,
  codFiscale VARCHAR(16) NULL,
  tipoDoc VARCHAR(30) NULL,
  numeroDoc VARCHAR(30) NULL,
  indirizzo VARCHAR(150) NULL,
  cap VARCHAR(5) NULL,
  citta VARCHAR(100) NULL,
  prov VARCHAR(2) NULL,
  telCasa VARCHAR(30) NULL,
  telLavoro VARCHAR(30) NULL,
  cellulare VARCHAR(30) NULL,
  email VARCHAR(100) NULL,
  banca VARCHAR(100) NULL,
  IBAN VARCHAR(34) NULL,
  condizione VARCHAR(30) NULL,
  professione VARCHAR(100) NULL,
  professioneNote TEXT NULL,
  professioneOrariXMLF LONGTEXT NULL,
  dataAssunzione DATE NULL,
  matricola VARCHAR(30) NULL,
  foto MEDIUMBLOB NULL,
  bannato CHAR(1) NOT NULL DEFAULT '0',
  username VARCHAR(50) NULL,
  password VARCHAR(50) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- INSERT INTO bimbi VALUES(27 valori): ordine fisso.
CREATE TABLE bimbi (
  ID INT NOT NULL AUTO_INCREMENT,
  cognome VARCHAR(100) NULL,
  nome VARCHAR(100) NULL,
  sesso VARCHAR(10) NULL,
  cittadinanza VARCHAR(50) NULL,
  dataNascita DATE NULL,
  cittaNascita VARCHAR(100) NULL,
  provNascita VARCHAR(2) NULL,
  codFiscale VARCHAR(16) NULL,
  indirizzo VARCHAR(150) NULL,
  cap VARCHAR(5) NULL,
  citta VARCHAR(100) NULL,
  prov VARCHAR(2) NULL,
  domIndirizzo VARCHAR(150) NULL,
  domCap VARCHAR(5) NULL,
  domCitta VARCHAR(100) NULL,
  domProv VARCHAR(2) NULL,
  nucleoFamXML LONGTEXT NULL,
  recapitiXML LONGTEXT NULL,
  gruppoSang VARCHAR(20) NULL,
  pediatraID INT NULL,
  vaccinazioniXML LONGTEXT NULL,
  intolleranzeXML LONGTEXT NULL,
  noteLibere TEXT NULL,
  foto MEDIUMBLOB NULL,
  consensoFoto CHAR(1) NOT NULL DEFAULT '0',
  adultoSMS INT NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE parentele (
  adultoID INT NOT NULL,
  bimboID INT NOT NULL,
  tipo VARCHAR(30) NULL,
  tipoDescrizione VARCHAR(100) NULL,
  friendly VARCHAR(50) NULL,
  autorizzato CHAR(1) NOT NULL DEFAULT '0',
  webAccess CHAR(1) NOT NULL DEFAULT '0',
  convivente CHAR(1) NOT NULL DEFAULT '0',
  PRIMARY KEY (adultoID, bimboID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE pediatri (
  ID INT NOT NULL AUTO_INCREMENT,
  cognome VARCHAR(100) NULL,
  nome VARCHAR(100) NULL,
  indirizzo VARCHAR(150) NULL,
  cap VARCHAR(5) NULL,
  citta VARCHAR(100) NULL,
  prov VARCHAR(2) NULL,
  telCasa VARCHAR(30) NULL,
  telStudio VARCHAR(30) NULL,
  cellulare VARCHAR(30) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE clientiFornitori (
  ID INT NOT NULL AUTO_INCREMENT,
  tipo VARCHAR(20) NULL,
  ragioneSociale VARCHAR(150) NULL,
  cognome VARCHAR(100) NULL,
  nome VARCHAR(100) NULL,
  indirizzo VARCHAR(150) NULL,
  cap VARCHAR(5) NULL,
  citta VARCHAR(100) NULL,
  prov VARCHAR(2) NULL,
  telDitta VARCHAR(30) NULL,
  cellulare VARCHAR(30) NULL,
  faxDitta VARCHAR(30) NULL,
  email VARCHAR(100) NULL,
  sitoWeb VARCHAR(100) NULL,
  codFiscale VARCHAR(16) NULL,
  partitaIva VARCHAR(16) NULL,
  banca VARCHAR(100) NULL,
  IBAN VARCHAR(34) NULL,
  note TEXT NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE rfid (
  codice VARCHAR(32) NOT NULL,
  adultoID INT NULL,
  bimboID INT NULL,
  PRIMARY KEY (codice)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ---------------------------------------------------------------------------------------
-- Sezioni, schede, menu
-- ---------------------------------------------------------------------------------------

CREATE TABLE sezioni (
  ID INT NOT NULL AUTO_INCREMENT,
  asilo VARCHAR(15) NULL,
  nome VARCHAR(100) NULL,
  dataInizio DATE NULL,
  dataFine DATE NULL,
  gruppiXML LONGTEXT NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE eduSez (
  sezID INT NOT NULL,
  eduID INT NOT NULL,
  descrizione VARCHAR(100) NULL,
  PRIMARY KEY (sezID, eduID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE bimbiSezioni (
  bimboID INT NOT NULL,
  sezioneID INT NOT NULL,
  gruppo VARCHAR(50) NOT NULL DEFAULT '',
  PRIMARY KEY (bimboID, sezioneID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE note (
  bimboID INT NOT NULL,
  dataOra DATETIME NOT NULL,
  testo TEXT NULL,
  PRIMARY KEY (bimboID, dataOra)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE schedeBimbi (
  bimboID INT NOT NULL,
  data DATE NOT NULL,
  asilo VARCHAR(15) NOT NULL DEFAULT '',
  datiXML LONGTEXT NULL,
  PRIMARY KEY (bimboID, data, asilo)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE schedeSezioni (
  sezioneID INT NOT NULL,
  data DATE NOT NULL,
  datiXML LONGTEXT NULL,
  PRIMARY KEY (sezioneID, data)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE menu (
  ID INT NOT NULL AUTO_INCREMENT,
  nome VARCHAR(100) NULL,
  descrizione TEXT NULL,
  asilo VARCHAR(15) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- asilo: solo 008 MenuStamp (WHERE data=?data AND asilo=?asilo)
CREATE TABLE calMenu (
  data DATE NOT NULL,
  menuID INT NOT NULL,
  alimentiXML LONGTEXT NULL,
  note TEXT NULL,
  asilo VARCHAR(15) NULL,
  PRIMARY KEY (data, menuID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ---------------------------------------------------------------------------------------
-- Moduli, servizi, contratti
-- ---------------------------------------------------------------------------------------

CREATE TABLE moduli (
  ID INT NOT NULL AUTO_INCREMENT,
  asilo VARCHAR(15) NULL,
  nome VARCHAR(100) NULL,
  descrizione TEXT NULL,
  obsoleto CHAR(1) NOT NULL DEFAULT '0',
  ricarica CHAR(1) NOT NULL DEFAULT '0',
  tipo VARCHAR(30) NULL,
  periodicita VARCHAR(20) NULL,
  modalita VARCHAR(15) NULL,
  iva INT NULL,
  descDF VARCHAR(255) NULL,
  descDFCliente VARCHAR(255) NULL,
  fasceXML LONGTEXT NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE servizi (
  ID INT NOT NULL AUTO_INCREMENT,
  asilo VARCHAR(15) NULL,
  nome VARCHAR(100) NULL,
  descrizione TEXT NULL,
  predefinito CHAR(1) NOT NULL DEFAULT '0',
  obsoleto CHAR(1) NOT NULL DEFAULT '0',
  ricarica CHAR(1) NOT NULL DEFAULT '0',
  prezzoBase DECIMAL(10,2) NULL,
  periodicitaPB VARCHAR(20) NULL,
  modalitaPB VARCHAR(15) NULL,
  prezzoSingolo DECIMAL(10,2) NULL,
  periodicitaPS VARCHAR(20) NULL,
  modalitaPS VARCHAR(15) NULL,
  um VARCHAR(5) NULL,
  iva INT NULL,
  descDFBase VARCHAR(255) NULL,
  descDFBaseCliente VARCHAR(255) NULL,
  descDFSingolo VARCHAR(255) NULL,
  descDFSingoloCliente VARCHAR(255) NULL,
  autoErog VARCHAR(5) NOT NULL DEFAULT 'Off',
  inOutBlock CHAR(1) NOT NULL DEFAULT '0',
  inOutType VARCHAR(5) NULL,
  timeAfter TIME NULL,
  timeBefore TIME NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE contratti (
  ID INT NOT NULL AUTO_INCREMENT,
  asilo VARCHAR(15) NULL,
  ragSocialeID INT NULL,
  moduloID INT NULL,
  bimboID INT NULL,
  sottoscrittoreID INT NULL,
  dataSottoscrizione DATE NULL,
  dataInizio DATE NULL,
  dataFine DATE NULL,
  dfAdulto1 INT NULL,
  perc1 DECIMAL(5,2) NULL,
  metodoPag1 VARCHAR(10) NULL,
  contoID1 INT NULL,
  dfAdulto2 INT NULL,
  perc2 DECIMAL(5,2) NULL,
  metodoPag2 VARCHAR(10) NULL,
  contoID2 INT NULL,
  cauzione DECIMAL(10,2) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- contrattiModuli e contrattiServizi: stessa INSERT posizionale, contrattiServizi ha prezzo dopo tipo.
CREATE TABLE contrattiModuli (
  contrattoID INT NOT NULL,
  moduloID INT NOT NULL,
  tipo CHAR(2) NOT NULL,
  scontoPerc DECIMAL(5,2) NULL,
  scontoFisso DECIMAL(10,2) NULL,
  periodicita VARCHAR(20) NULL,
  modalita VARCHAR(15) NULL,
  giornoInizio DATE NULL,
  clienteID INT NULL,
  perc DECIMAL(5,2) NULL,
  fisso DECIMAL(10,2) NULL,
  metodoPag VARCHAR(10) NULL,
  contoID INT NULL,
  PRIMARY KEY (contrattoID, moduloID, tipo)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE contrattiServizi (
  contrattoID INT NOT NULL,
  servizioID INT NOT NULL,
  tipo CHAR(2) NOT NULL,
  prezzo DECIMAL(10,2) NULL,
  scontoPerc DECIMAL(5,2) NULL,
  scontoFisso DECIMAL(10,2) NULL,
  periodicita VARCHAR(20) NULL,
  modalita VARCHAR(15) NULL,
  giornoInizio DATE NULL,
  clienteID INT NULL,
  perc DECIMAL(5,2) NULL,
  fisso DECIMAL(10,2) NULL,
  metodoPag VARCHAR(10) NULL,
  contoID INT NULL,
  PRIMARY KEY (contrattoID, servizioID, tipo)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ---------------------------------------------------------------------------------------
-- Presenze
-- ---------------------------------------------------------------------------------------

CREATE TABLE presenzeBimbi (
  bimboID INT NOT NULL,
  inAdultoID INT NULL,
  inAccompagnatore VARCHAR(100) NULL,
  inData DATETIME NOT NULL,
  outAdultoID INT NULL,
  outData DATETIME NULL,
  outDelegato VARCHAR(100) NULL,
  inManuale CHAR(1) NOT NULL DEFAULT '0',
  outManuale CHAR(1) NOT NULL DEFAULT '0',
  sezioneID INT NULL,
  gruppo VARCHAR(50) NULL,
  prezzo DECIMAL(10,2) NOT NULL DEFAULT 0.00,
  report TEXT NULL,
  webSync CHAR(1) NOT NULL DEFAULT '0',
  PRIMARY KEY (bimboID, inData)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE presenzeDipendenti (
  adultoID INT NOT NULL,
  inData DATETIME NOT NULL,
  outData DATETIME NULL,
  inManuale CHAR(1) NOT NULL DEFAULT '0',
  outManuale CHAR(1) NOT NULL DEFAULT '0',
  PRIMARY KEY (adultoID, inData)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE fogliPresenzeDipendenti (
  adultoID INT NOT NULL,
  data DATE NOT NULL,
  contenutoXML LONGTEXT NULL,
  PRIMARY KEY (adultoID, data)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- qta e' una stringa: '1', '1.00' o '01:00' a seconda dell'unita' di misura.
CREATE TABLE bimbiServizi (
  bimboID INT NOT NULL,
  servizioID INT NOT NULL,
  data DATE NOT NULL,
  qta VARCHAR(10) NULL,
  prezzo DECIMAL(10,2) NULL,
  PRIMARY KEY (bimboID, servizioID, data)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ---------------------------------------------------------------------------------------
-- Pagamenti, documenti fiscali, prima nota
-- ---------------------------------------------------------------------------------------

CREATE TABLE pagamenti (
  ID INT NOT NULL AUTO_INCREMENT,
  contrattoID INT NULL,
  bimboID INT NULL,
  adultoID INT NULL,
  ragSocialeID INT NULL,
  asilo VARCHAR(15) NULL,
  dataInizio DATE NULL,
  dataFine DATE NULL,
  dataScadenza DATE NULL,
  modalita VARCHAR(15) NULL,
  servizioID INT NULL,
  moduloID INT NULL,
  tipo CHAR(2) NULL,
  modificato CHAR(1) NOT NULL DEFAULT '0',
  qta DECIMAL(10,2) NULL,
  prezzo DECIMAL(10,2) NULL,
  scontoPerc INT NULL,
  scontoFisso DECIMAL(10,2) NULL,
  saldoIniziale DECIMAL(10,2) NULL,
  iva INT NULL,
  report TEXT NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE intestatari (
  ID INT NOT NULL AUTO_INCREMENT,
  pagamentoID INT NULL,
  docID INT NULL,
  adulto1ID INT NULL,
  adulto2ID INT NULL,
  clienteID INT NULL,
  perc INT NULL,
  fisso DECIMAL(10,2) NULL,
  prezzoTotale DECIMAL(10,2) NULL,
  metodoPag VARCHAR(10) NULL,
  contoID INT NULL,
  descrizione TEXT NULL,
  pagato CHAR(1) NOT NULL DEFAULT '0',
  dataPagamento DATE NULL,
  note TEXT NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- pagato e dataPagamento: scritti da 005 DocFiscaliFlussiReader.
CREATE TABLE docFiscali (
  ID INT NOT NULL AUTO_INCREMENT,
  tipo CHAR(1) NULL,
  data DATE NULL,
  dataScadenza DATE NULL,
  dataInizio DATE NULL,
  dataFine DATE NULL,
  numero INT NULL,
  asilo VARCHAR(15) NULL,
  annotazioni TEXT NULL,
  testoLibero TEXT NULL,
  noteInterne TEXT NULL,
  pagato CHAR(1) NOT NULL DEFAULT '0',
  dataPagamento DATE NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- Vecchie ricariche (DocFiscaliUtils); le ricariche attuali sono pagamenti con tipo 'PR'.
CREATE TABLE ricariche (
  bimboID INT NOT NULL,
  moduloID INT NULL,
  servizioID INT NULL,
  dataEmissione DATE NULL,
  importo DECIMAL(10,2) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- segno: +1 entrata / -1 uscita, letto come decimal.
CREATE TABLE primaNota (
  ID INT NOT NULL AUTO_INCREMENT,
  ragSocialeID INT NULL,
  data DATE NULL,
  descrizione TEXT NULL,
  asilo VARCHAR(15) NULL,
  adultoID INT NULL,
  clienteID INT NULL,
  bimboID INT NULL,
  contoID INT NULL,
  segno DECIMAL(2,0) NOT NULL DEFAULT 1,
  imponibile DECIMAL(10,2) NULL,
  iva DECIMAL(10,2) NULL,
  totale DECIMAL(10,2) NULL,
  pagato CHAR(1) NOT NULL DEFAULT '0',
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE conti (
  ID INT NOT NULL AUTO_INCREMENT,
  nome VARCHAR(100) NULL,
  descrizione TEXT NULL,
  asilo VARCHAR(15) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE centriCosto (
  ID INT NOT NULL AUTO_INCREMENT,
  nome VARCHAR(100) NULL,
  descrizione TEXT NULL,
  asilo VARCHAR(15) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE cCostoModuli (rifID INT NOT NULL, cCostoID INT NOT NULL, PRIMARY KEY (rifID, cCostoID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;
CREATE TABLE cCostoServiziPB (rifID INT NOT NULL, cCostoID INT NOT NULL, PRIMARY KEY (rifID, cCostoID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;
CREATE TABLE cCostoServiziPS (rifID INT NOT NULL, cCostoID INT NOT NULL, PRIMARY KEY (rifID, cCostoID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;
CREATE TABLE cCostoIntestatari (rifID INT NOT NULL, cCostoID INT NOT NULL, PRIMARY KEY (rifID, cCostoID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;
CREATE TABLE cCostoPrimaNota (rifID INT NOT NULL, cCostoID INT NOT NULL, PRIMARY KEY (rifID, cCostoID)) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE sms (
  ID INT NOT NULL AUTO_INCREMENT,
  asilo VARCHAR(15) NULL,
  data DATETIME NULL,
  mittente VARCHAR(20) NULL,
  destinatari LONGTEXT NULL,
  testo TEXT NULL,
  inviato CHAR(1) NOT NULL DEFAULT '0',
  esito TEXT NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ---------------------------------------------------------------------------------------
-- Dati iniziali: quanto serve al primo avvio (nessuna licenza: la crea la prova del programma)
-- ---------------------------------------------------------------------------------------

-- Finestra di versioni per ogni AssemblyTitle (compatibilita = minima, software = massima)
-- e per il database (dbVer deve stare nella finestra "Database").
INSERT INTO softwareInfo (dbClose, dbVer, infoAggXML, demoDate) VALUES ('0', '1.6.2.0',
'<licenza>
  <software><nome>InfoNido Admin</nome><ver>1.6.2.0</ver></software>
  <software><nome>InfoMaterna Edu</nome><ver>1.6.2.0</ver></software>
  <software><nome>InfoNido View</nome><ver>1.6.2.0</ver></software>
  <software><nome>InfoAsilo Sync</nome><ver>1.6.2.0</ver></software>
  <software><nome>Database</nome><ver>1.6.2.0</ver></software>
  <compatibilita><nome>InfoNido Admin</nome><ver>1.0.0.0</ver></compatibilita>
  <compatibilita><nome>InfoMaterna Edu</nome><ver>1.0.0.0</ver></compatibilita>
  <compatibilita><nome>InfoNido View</nome><ver>1.0.0.0</ver></compatibilita>
  <compatibilita><nome>InfoAsilo Sync</nome><ver>1.0.0.0</ver></compatibilita>
  <compatibilita><nome>Database</nome><ver>1.0.0.0</ver></compatibilita>
</licenza>', NULL);

INSERT INTO preferenze (chiave, valoreText, valoreBlob, asilo) VALUES
  ('DatabaseTampone', '0', NULL, 'ND'),
  ('Login_Admin', '0', NULL, 'Nido'),
  ('Login_Edu', '0', NULL, 'Materna'),
  ('SediEnable', '0', NULL, 'ND'),
  ('RagSocialiEnable', '0', NULL, 'ND');

INSERT INTO sedi (sedeID, nome, nomeBreve) VALUES (1, 'Sede principale', 'Sede');
INSERT INTO ragSociali (ragSocialeID, nome, nomeBreve, obsoleto) VALUES (1, 'Ragione sociale', 'RagSoc', '0');
INSERT INTO ragSocialiSedi (rifID, ragSocialeID) VALUES (1, 1);

SET FOREIGN_KEY_CHECKS=1;
