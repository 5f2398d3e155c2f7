-- Admin database (zeus.ini baseB, adm.mdb): one row per company database.
-- n_base is the file name, without ".mdb", of the company database beside it.
CREATE TABLE admbasedir (
  n_base TEXT PRIMARY KEY
);
