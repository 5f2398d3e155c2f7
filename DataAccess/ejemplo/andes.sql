-- Example data doing the accounting system's part: company database "andes", year 2023.
INSERT INTO admempresa VALUES (1, '76543210-3', 'COMERCIAL LOS ANDES LTDA', 'AV. PROVIDENCIA 1234', 'SANTIAGO',
  '12345678-5', '222345678', 'ANA ROJAS PEREZ');
INSERT INTO contador VALUES ('9876543-3');
INSERT INTO ctmgcuenta VALUES ('A', '0'), ('P', '0'), ('R', '1'), ('T', '0');
INSERT INTO ctmcentros VALUES
  ('1101', 'CAJA', 'A', NULL),
  ('1102', 'BANCO', 'A', NULL),
  ('2101', 'PROVEEDORES', 'P', NULL),
  ('3101', 'COSTO DE VENTAS', 'R', 2),
  ('3201', 'REMUNERACIONES', 'R', 3),
  ('3301', 'MULTAS FISCALES', 'R', 10),
  ('3401', 'GASTOS SIN MOVIMIENTO', 'R', NULL),
  ('4101', 'VENTAS', 'R', 1),
  ('5101', 'CAPITAL', 'T', NULL);
INSERT INTO ctdcomprmm VALUES
  (1, '31-03-2023', '1102', 50000000, 0),
  (1, '31-03-2023', '4101', 0, 50000000),
  (1, '30-06-2023', '3101', 30000000, 0),
  (1, '30-06-2023', '2101', 0, 30000000),
  (1, '31-12-2023', '3201', 12000000, 0),
  (1, '31-12-2023', '3301', 500000, 0),
  (1, '31-12-2023', '1102', 0, 12500000),
  (1, '31-12-2022', '4101', 0, 7000000),
  (1, '31-12-2022', '1101', 7000000, 0);
INSERT INTO ctmperiodo VALUES (1, 2022, 0, 1.12), (1, 2023, 0, 1.048), (1, 2023, 12, 1.0);
INSERT INTO f1923item VALUES
  (1, '+'),
  (2, '+'),
  (3, '+'),
  (4, '+'),
  (5, '+'),
  (6, '+'),
  (7, '+'),
  (8, '+'),
  (9, '+'),
  (10, '-'),
  (11, '+'),
  (12, '+'),
  (13, '+'),
  (14, '+'),
  (15, '+'),
  (16, '+'),
  (17, '+'),
  (18, '+'),
  (19, '+'),
  (20, '+'),
  (21, '+'),
  (22, '+'),
  (23, '+'),
  (24, '+'),
  (25, '+'),
  (26, '+'),
  (27, '+'),
  (28, '+'),
  (29, '+'),
  (30, '+'),
  (31, '+'),
  (32, '+'),
  (33, '+'),
  (34, '+'),
  (35, '+'),
  (36, '+'),
  (37, '+');
INSERT INTO f1923detalle VALUES
  (1, 1, 2023, 1, 50000000), (2, 1, 2023, 2, -30000000), (3, 1, 2023, 3, -12000000), (4, 1, 2023, 10, 500000),
  (5, 1, 2023, 101, 8500000), (6, 1, 2023, 102, 8500000), (7, 1, 2023, 103, 8500000), (8, 1, 2023, 104, 8500000);
INSERT INTO f1923socio VALUES
  (1, 2023, 12345678, '5', 'ANA ROJAS PEREZ', 60),
  (1, 2023, 11111111, '1', 'LUIS SOTO DIAZ', 40);
INSERT INTO dj1938tip_ope VALUES
  (0, 'SALDO INICIAL', '+'),
  (1, 'REAJUSTE SALDO INICIAL', '+'),
  (100, 'SALDO INICIAL REAJUSTADO', '+'),
  (101, 'INCREMENTOS DEL EJERCICIO', '+'),
  (102, 'RETIROS, REMESAS O DISTRIBUCIONES', '-');
INSERT INTO dj1938cab VALUES (1, 2023, 27);
INSERT INTO dj1938det (empresa, anio, nro, id_tipo_operacion, fecha_registro, c1, c2, c15) VALUES
  (1, 2023, 1, 101, '31-12-2023', 8500000, 8500000, 8500000),
  (1, 2023, 2, 102, '30-04-2023', 1000000, 1000000, 1000000);
INSERT INTO f1940 VALUES
  (1, 1, 2023, 1, '2023-04-30', '12345678-5', 1000000, 1.032, 1032000),
  (2, 1, 2023, 2, '2023-08-31', '11111111-1', 500000, 1.015, 507500);
