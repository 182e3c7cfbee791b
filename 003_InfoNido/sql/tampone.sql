-- Da applicare dopo infoasilo.sql al database tampone (copia locale usata da InfoAsilo Sync e
-- InfoNido View): InfoNidoDB.Connect accetta come TAMPONE solo un database con
-- DatabaseTampone='1' (asilo 'ND') e rifiuta come principale un database che lo ha.
UPDATE preferenze SET valoreText='1' WHERE chiave='DatabaseTampone' AND asilo='ND';
