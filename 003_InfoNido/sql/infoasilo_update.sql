-- Database degli aggiornamenti "infoasilo_update" (nome fisso nel codice, stesso server e utente
-- del principale). Comune a tutti i database principali del server: si crea solo cio' che manca.

CREATE TABLE IF NOT EXISTS softwareInfo (
  dbClose CHAR(1) NOT NULL DEFAULT '0',
  dbVer VARCHAR(20) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- infoAggXML: stesso formato di softwareInfo.infoAggXML del principale, con <aggiornamento><id/>.
CREATE TABLE IF NOT EXISTS aggiornamenti (
  id INT NOT NULL,
  infoAggXML LONGTEXT NULL,
  PRIMARY KEY (id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- INSERT INTO install VALUES(?aggiornamentoID, ?nome, ?ver, ?url, ?hash, null, ?status)
CREATE TABLE IF NOT EXISTS install (
  aggiornamentoID INT NOT NULL,
  nome VARCHAR(50) NOT NULL,
  ver VARCHAR(20) NULL,
  url VARCHAR(255) NULL,
  hash VARCHAR(32) NULL,
  exec LONGBLOB NULL,
  status VARCHAR(10) NULL,
  PRIMARY KEY (aggiornamentoID, nome)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- Esattamente una riga (InfoNidoDB.Connect).
INSERT INTO softwareInfo (dbClose, dbVer) SELECT '0', '1.6.2.0' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM softwareInfo);
