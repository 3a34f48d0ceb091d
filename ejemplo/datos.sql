-- Datos de muestra para el ejemplo: el alumno 123456 (plan 2020) con exámenes a título y a regularización,
-- y el alumno 345678 (plan 2010) con derechos de pasantía. Ciclo actual 2026-2027 S1, mes 12.
INSERT INTO Facultad VALUES ('020', 'FACULTAD DE INGENIERIA');
INSERT INTO CiclosEscolares VALUES ('2026-2027', 'S1', 1);
INSERT INTO CalendarioSolicitudes VALUES ('03', '2026-2027', 'S1', 12), ('04', '2026-2027', 'S1', 12);
INSERT INTO Carreras VALUES ('001', 'INGENIERIA EN COMPUTACION');
INSERT INTO PlanesEstudios VALUES (2010, '001', '2010-08-01', '2020-07-31', 10, 400, 20, 2, 8), (2020, '001', '2020-08-01', '2030-07-31', 10, 400, 20, 2, 8);
INSERT INTO Alumnos VALUES (123456, 'JUAN', 'PEREZ', 'LOPEZ'), (345678, 'ANA', 'GARCIA', 'RUIZ');
INSERT INTO AlumnosDatosFacultad VALUES (123456, '001', 2020, 2020, 1, 1, 10), (345678, '001', 2010, 2012, 1, 1, 5);
INSERT INTO Materias VALUES (1001, 'CALCULO DIFERENCIAL', 0, '2:00', 'H1001'), (1002, 'ALGEBRA LINEAL', 0, '2:00', 'H1002'), (1003, 'PROGRAMACION', 0, '3:00', 'H1003'),
    (1004, 'FISICA I', 0, '2:00', 'H1004'), (1005, 'ESTRUCTURAS DE DATOS', 0, '3:00', 'H1005'), (1006, 'BASES DE DATOS', 0, '3:00', 'H1006'),
    (2001, 'REDES', 0, '2:00', 'H2001'), (2002, 'COMPILADORES', 0, '2:00', 'H2002'), (2003, 'ETICA PROFESIONAL', 1, '1:00', 'H2003');
INSERT INTO MateriasxPlanEstudio VALUES (2020, 1001, '001', '1', 1, 0), (2020, 1002, '001', '1', 1, 0), (2020, 1003, '001', '1', 1, 0), (2020, 1004, '001', '1', 1, 0),
    (2020, 1005, '001', '1', 1, 0), (2020, 1006, '001', '1', 1, 0), (2020, 2001, '001', '2', 1, 1),
    (2010, 2001, '001', '1', 1, 0), (2010, 2002, '001', '3', 1, 0), (2010, 2003, '001', '1', 1, 1);
INSERT INTO EstadosProfesor VALUES (1, 'ACTIVO'), (9, 'LICENCIA');
INSERT INTO Profesores VALUES (501, 'MARIA', 'LOPEZ', 'SANCHEZ', 'DRA.', 1), (502, 'PEDRO', 'RAMIREZ', 'DIAZ', 'ING.', 1), (503, 'LUIS', 'TORRES', 'MENDEZ', 'MTRO.', 9),
    (601, 'ROSA', 'HERRERA', 'VEGA', 'LIC.', 1);
INSERT INTO Autoridades VALUES (601, 'SECRETARIO ACADEMICO', 'F', '2020-01-01', '2099-12-31');
INSERT INTO ModalidadesSD VALUES (1, 'ORD');
-- reprobadas del ciclo actual (a título las que tienen ET) y de ciclos anteriores (a regularización)
INSERT INTO Kardex VALUES
    (1, 123456, '2026-2027', 'S1', 1001, NULL, 1, '5', 'R', 501, 1, 1, '2026-11-20', NULL, 4, 'ET', NULL, NULL, 2020, '001', 2020),
    (2, 123456, '2026-2027', 'S1', 1002, NULL, 1, '5', 'R', 502, 1, 1, '2026-11-20', NULL, 4, 'NA', NULL, 'ET', 2020, '001', 2020),
    (3, 123456, '2026-2027', 'S1', 1003, NULL, 1, '5', 'R', 501, 1, 1, '2026-11-20', NULL, 4, 'NA', NULL, NULL, 2020, '001', 2020),
    (4, 123456, '2024-2025', 'S2', 1004, NULL, 1, '5', 'R', 502, 1, 1, '2025-01-15', NULL, 4, NULL, NULL, NULL, 2020, '001', 2020),
    (5, 123456, '2024-2025', 'S2', 1004, NULL, 4, '5', 'R', 502, 2, 1, '2025-03-10', 3, 4, NULL, NULL, NULL, 2020, '001', 2020),
    (6, 123456, '2025-2026', 'S1', 1004, NULL, 4, '5', 'R', 502, 3, 1, '2025-06-10', 6, 4, NULL, NULL, NULL, 2020, '001', 2020),
    (7, 123456, '2025-2026', 'S1', 1005, NULL, 1, '5', 'R', 503, 1, 1, '2025-06-10', NULL, 4, NULL, NULL, NULL, 2020, '001', 2020),
    (8, 123456, '2025-2026', 'S2', 1006, NULL, 1, '5', 'R', 502, 1, 1, '2025-12-10', NULL, 4, NULL, NULL, NULL, 2020, '001', 2020),
    (9, 123456, '2025-2026', 'S2', 2001, NULL, 1, '8', 'A', 501, 1, 1, '2025-12-10', NULL, 4, NULL, NULL, NULL, 2020, '001', 2020);
INSERT INTO AlumnosPagos VALUES ('C-1001', 123456, '2026-2027', 'S1', 101, NULL), ('T-2001', 123456, '2026-2027', 'S1', 202, 0),
    ('R-3001', 123456, '2026-2027', 'S1', 204, 0), ('R-3002', 123456, '2026-2027', 'S1', 204, 0),
    ('C-1002', 345678, '2026-2027', 'S1', 101, NULL), ('P-4001', 345678, '2026-2027', 'S1', 205, 0);
-- inscritas en el ciclo actual (por eso no salen a regularización)
INSERT INTO AlumnosPre_Inscripciones VALUES (123456, '2026-2027', 'S1', 1001, 1, '001', 2020, '001', '001'), (123456, '2026-2027', 'S1', 1002, 1, '001', 2020, '001', '001'),
    (123456, '2026-2027', 'S1', 1003, 1, '001', 2020, '001', '001');
-- derecho de pasantía autorizado a la alumna 345678
INSERT INTO InscripcionxConsejoTecnico VALUES (345678, '2026-2027', 'S1', 12, 2002, 502, 7, '2026-11-30 10:00:00', 601, 'secretaria', '001', 2010, 2012);
