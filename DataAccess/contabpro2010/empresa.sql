-- Company database (<n_base>.mdb): the tables and columns fenbebex reads and writes.
-- The company is always empresa = 1. Dates are TEXT, written dd-MM-yyyy.
CREATE TABLE admempresa (
  empresa INTEGER PRIMARY KEY,
  ruc TEXT NOT NULL DEFAULT '',
  n_empresa TEXT NOT NULL DEFAULT '',
  direccion TEXT NOT NULL DEFAULT '',
  ciudad TEXT NOT NULL DEFAULT '',
  -- provincia holds the legal representative's RUT (DJ1923, DJ1938 and DJ1940 print it so).
  provincia TEXT NOT NULL DEFAULT '',
  telefonos TEXT NOT NULL DEFAULT '',
  rep_legal TEXT NOT NULL DEFAULT ''
);
CREATE TABLE contador (
  rut TEXT NOT NULL
);
-- Chart of accounts: account groups and the cost centres (accounts) below them.
CREATE TABLE ctmgcuenta (
  g_cuenta TEXT PRIMARY KEY,
  transitorio TEXT NOT NULL DEFAULT '0'
);
CREATE TABLE ctmcentros (
  centro TEXT PRIMARY KEY,
  n_centro TEXT NOT NULL,
  g_cuenta TEXT NOT NULL,
  -- DJ1923 item (f1923item) the centre's balance goes to; NULL when not assigned.
  id_item INTEGER
);
-- Ledger lines.
CREATE TABLE ctdcomprmm (
  empresa INTEGER NOT NULL,
  f_comp TEXT NOT NULL,
  centro TEXT NOT NULL,
  debe_nacional INTEGER NOT NULL DEFAULT 0,
  haber_nacional INTEGER NOT NULL DEFAULT 0
);
-- Monthly correction factors; mes = 0 is the one for the opening balance.
CREATE TABLE ctmperiodo (
  empresa INTEGER NOT NULL,
  ano INTEGER NOT NULL,
  mes INTEGER NOT NULL,
  factor DOUBLE NOT NULL
);
-- DJ1923: items 1 to 37 (signo '-' flips the ledger amount) and the saved amounts.
CREATE TABLE f1923item (
  id_item INTEGER PRIMARY KEY,
  signo TEXT NOT NULL DEFAULT '+'
);
CREATE TABLE f1923detalle (
  id_detalle INTEGER PRIMARY KEY,
  empresa INTEGER NOT NULL,
  anio INTEGER NOT NULL,
  id_item INTEGER NOT NULL,
  monto DOUBLE NOT NULL
);
CREATE TABLE f1923socio (
  empresa INTEGER NOT NULL,
  anio INTEGER NOT NULL,
  rut INTEGER NOT NULL,
  dvr TEXT NOT NULL,
  nombre TEXT NOT NULL,
  porcentaje_participacion DOUBLE NOT NULL
);
-- DJ1938 register.
CREATE TABLE dj1938tip_ope (
  id_tipo_operacion INTEGER PRIMARY KEY,
  descripcion TEXT NOT NULL,
  signo TEXT NOT NULL DEFAULT '+'
);
CREATE TABLE dj1938cab (
  empresa INTEGER NOT NULL,
  anio INTEGER NOT NULL,
  tasa_efectiva DOUBLE NOT NULL DEFAULT 0
);
CREATE TABLE dj1938det (
  empresa INTEGER NOT NULL,
  anio INTEGER NOT NULL,
  nro INTEGER NOT NULL,
  id_tipo_operacion INTEGER NOT NULL,
  fecha_registro TEXT NOT NULL,
  c1 INTEGER NOT NULL DEFAULT 0, c2 INTEGER NOT NULL DEFAULT 0, c3 INTEGER NOT NULL DEFAULT 0,
  c4 INTEGER NOT NULL DEFAULT 0, c5 INTEGER NOT NULL DEFAULT 0, c6 INTEGER NOT NULL DEFAULT 0,
  c7 INTEGER NOT NULL DEFAULT 0, c8 INTEGER NOT NULL DEFAULT 0, c9 INTEGER NOT NULL DEFAULT 0,
  c10 INTEGER NOT NULL DEFAULT 0, c11 INTEGER NOT NULL DEFAULT 0, c12 INTEGER NOT NULL DEFAULT 0,
  c13 INTEGER NOT NULL DEFAULT 0, c14 INTEGER NOT NULL DEFAULT 0, c15 INTEGER NOT NULL DEFAULT 0,
  c16 INTEGER NOT NULL DEFAULT 0, c17 INTEGER NOT NULL DEFAULT 0, c18 INTEGER NOT NULL DEFAULT 0,
  c19 INTEGER NOT NULL DEFAULT 0, c20 INTEGER NOT NULL DEFAULT 0,
  PRIMARY KEY (empresa, anio, nro)
);
-- DJ1940 withdrawals. fecha holds ISO dates, read back as DateTime as under Jet, so that
-- "order by fecha" sorts by date.
CREATE TABLE f1940 (
  id_f1940 INTEGER PRIMARY KEY,
  empresa INTEGER NOT NULL,
  anio INTEGER NOT NULL,
  secuencia INTEGER NOT NULL,
  fecha DATETIME NOT NULL,
  rut TEXT NOT NULL,
  retiro INTEGER NOT NULL DEFAULT 0,
  factor DOUBLE NOT NULL DEFAULT 1,
  retiro_actualizado INTEGER NOT NULL DEFAULT 0
);
