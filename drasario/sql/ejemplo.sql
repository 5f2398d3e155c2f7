-- Example data doing the payroll system's part: company 7, August 2022, two workers
-- (worker 1 on the regular slip, worker 2 with covid set).
INSERT INTO empresa VALUES (7, 76543210, '3', 'COMERCIAL LOS ANDES LTDA', 'AV. PROVIDENCIA 1234', 'SANTIAGO', '222345678', '912345678');
INSERT INTO afp VALUES ('03', 'CAPITAL'), ('05', 'HABITAT');
INSERT INTO isapre VALUES ('00', 'FONASA'), ('02', 'BANMEDICA');
INSERT INTO trabajador VALUES
  (7, 1, 'ana.rojas@losandes.cl', '01-03-2020', '', 'ADM', 'ADMINISTRACION', 800000),
  (7, 2, 'luis.soto@losandes.cl', '15-06-2021', '1', 'VEN', 'VENTAS', 600000);
INSERT INTO liquidacion (empresa, ano, periodo, trabajador, rut, dvr, nombre, afp, isapre, cargo, centro_costo, covid,
  dias_trabajados, dias_periodo, sueldo_base, sueldo, bono_colacion, bono_moviliacion, total_imponible, total_haber,
  porcentaje_afp, cotizacion_afp, cotizacion_obligatoria, porcentaje_afc, cotizacion_afc, porcentaje_afc_empleador,
  cotizacion_afc_empleador, total_prevision, impuesto, anticipo, total_debes, total_a_pagar, base_imponible,
  base_tributable, base_afc, uf, utm, seguro_invalidez)
VALUES
  (7, 2022, 8, 1, 12345678, '5', 'ANA ROJAS PEREZ', '05', '00', 'CONTADORA', 'ADM', '',
   30, 30, 800000, 800000, 30000, 20000, 800000, 850000,
   0.1127, 90160, 56000, 0.006, 4800, 0.024,
   19200, 150960, 10000, 50000, 210960, 639040, 800000,
   649040, 800000, 33417.17, 58772, 12400),
  (7, 2022, 8, 2, 11111111, '1', 'LUIS SOTO DIAZ', '03', '02', 'VENDEDOR', 'VEN', '1',
   30, 30, 600000, 600000, 0, 0, 600000, 600000,
   0.1144, 68640, 42000, 0.006, 3600, 0.024,
   14400, 114240, 0, 0, 114240, 485760, 600000,
   485760, 600000, 33417.17, 58772, 9300);
INSERT INTO previred (empresa, ano, periodo, trabajador, campo27, campo70, campo79, campo90) VALUES
  (7, 2022, 8, 1, '800000', '0', '0', '0'),
  (7, 2022, 8, 2, '600000', '0', '0', '0');
INSERT INTO parametro_empresa VALUES (7, 2022, 8, 'zona15', '0');
