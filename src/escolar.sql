-- Esquema de la base escolar que usan las pantallas de autorización de exámenes (T-SQL de SQL Server).
-- Sólo las tablas y columnas que tocan los TableAdapters de escolarDataSet y el SQL de los formularios.
-- Claves de pago en AlumnosPagos: 101 colegiatura, 202 examen a título, 204 regularización, 205 derecho de pasantía.
CREATE TABLE Facultad (id_dependencia varchar(3) NOT NULL, nombre varchar(100) NULL);
CREATE TABLE CiclosEscolares (clave_ciclo_escolar varchar(9) NOT NULL, periodo varchar(2) NOT NULL, actual bit NOT NULL);
-- clave_solicitud '03' regularizaciones, '04' títulos
CREATE TABLE CalendarioSolicitudes (clave_solicitud varchar(2) NOT NULL, clave_ciclo_escolar varchar(9) NOT NULL, periodo varchar(2) NOT NULL, mes int NOT NULL);
CREATE TABLE Carreras (clave_carrera varchar(3) NOT NULL PRIMARY KEY, nombre_carrera varchar(100) NOT NULL);
CREATE TABLE PlanesEstudios (clave_plan_estudios int NOT NULL, clave_carrera varchar(3) NOT NULL, inicio_vigencia datetime NULL, fin_vigencia datetime NULL,
    total_periodos int NULL, TotalCreditos int NULL, CreditosOptativosCursar int NULL, Regularizacion_materia int NOT NULL, Regularizaciones_plan int NOT NULL);
CREATE TABLE Alumnos (clave_unica int NOT NULL PRIMARY KEY, nombre varchar(50) NOT NULL, apellido_paterno varchar(50) NOT NULL, apellido_materno varchar(50) NOT NULL);
CREATE TABLE AlumnosDatosFacultad (clave_unica int NOT NULL, clave_carrera varchar(3) NOT NULL, clave_plan_estudios int NOT NULL, generacion int NOT NULL,
    clave_area_especializacion int NOT NULL, clave_estatus int NOT NULL, creditos_optativos_pasados int NOT NULL);
CREATE TABLE Materias (clave_materia int NOT NULL PRIMARY KEY, nombre varchar(100) NOT NULL, materia_comun bit NOT NULL, duracion_examen varchar(10) NULL, clave_habitat varchar(10) NULL);
-- clave_tipo: '1' general, '2' optativa, '3' especialización
CREATE TABLE MateriasxPlanEstudio (clave_plan_estudios int NOT NULL, clave_materia int NOT NULL, clave_carrera varchar(3) NOT NULL, clave_tipo varchar(1) NOT NULL,
    Clave_Area_Especializacion int NOT NULL, aplica_pasantia bit NOT NULL);
CREATE TABLE EstadosProfesor (clave_estado_profesor int NOT NULL, nombre varchar(50) NOT NULL);
CREATE TABLE Profesores (rpe_profesor int NOT NULL PRIMARY KEY, nombre varchar(50) NOT NULL, apellido_paterno varchar(50) NOT NULL, apellido_materno varchar(50) NOT NULL,
    abreviatura varchar(10) NULL, clave_estado_profesor int NOT NULL);
CREATE TABLE Autoridades (rpe_profesor int NOT NULL, cargo varchar(100) NOT NULL, sexo char(1) NOT NULL, fecha_inicio datetime NOT NULL, fecha_fin datetime NOT NULL);
CREATE TABLE ModalidadesSD (id_modalidad_sd int NOT NULL, nombre_corto varchar(20) NOT NULL);
-- estado_materia 'A' aprobada, 'R' reprobada; RegAdm*: registro administrativo de la calificación ('ET' extraordinario a título)
CREATE TABLE Kardex (id int NOT NULL, clave_unica int NOT NULL, clave_ciclo_escolar varchar(9) NOT NULL, periodo varchar(2) NOT NULL, clave_materia int NOT NULL,
    clave_materia_reval int NULL, clave_tipo_examen int NOT NULL, calificacion varchar(5) NULL, estado_materia char(1) NOT NULL, rpe_profesor int NOT NULL,
    numero_oportunidad int NOT NULL, id_modalidad_sd int NOT NULL, fecha_acta datetime NOT NULL, mesregularizacion int NULL, id_tipo_modalidad int NULL,
    RegAdmFO varchar(2) NULL, RegAdmExtra varchar(2) NULL, RegAdmTitulo varchar(2) NULL, cve_plan_estudios int NOT NULL, cve_carrera varchar(3) NOT NULL, generacion int NOT NULL);
CREATE TABLE AlumnosPagos (numero_recibo varchar(20) NOT NULL, clave_unica int NOT NULL, ciclo_escolar varchar(9) NOT NULL, periodo varchar(2) NOT NULL,
    clave_pago int NOT NULL, recibo_usado bit NULL);
CREATE TABLE GruposExamenes (rpe_profesor int NOT NULL, clave_materia int NOT NULL, clave_grupo_examen varchar(3) NOT NULL, clave_ciclo_escolar varchar(9) NOT NULL,
    periodo varchar(2) NOT NULL, mes int NOT NULL, alumnos_inscritos int NOT NULL, clave_tipo_examen int NOT NULL, clave_carrera_grupo varchar(3) NOT NULL,
    materia_comun bit NOT NULL, clave_plan_estudios int NOT NULL, clave_grupo varchar(3) NOT NULL, horario varchar(30) NULL, orden_pago varchar(20) NULL);
CREATE TABLE AlumnosExamenes (clave_unica int NOT NULL, clave_materia int NOT NULL, clave_grupo_examen varchar(3) NOT NULL, clave_ciclo_escolar varchar(9) NOT NULL,
    periodo varchar(2) NOT NULL, mes int NOT NULL, no_recibo varchar(20) NULL, rpe_profesor int NOT NULL, clave_tipo_examen int NOT NULL, clave_carrera varchar(3) NOT NULL,
    materia_comun bit NOT NULL, id_tipo_modalidad int NOT NULL, clave_plan_estudios int NOT NULL, clave_grupo varchar(3) NOT NULL, generacion int NOT NULL);
-- clave_tipo_autorizacion: 4 cambio de sinodal a título, 5 cambio de sinodal a regularización, 6 regularización extraordinario,
-- 7 derecho de pasantía, 8 regularización extraordinario con cambio de sinodal; rpe_profesor es el profesor asignado
CREATE TABLE InscripcionxConsejoTecnico (clave_unica int NOT NULL, clave_ciclo_escolar varchar(9) NOT NULL, periodo varchar(2) NOT NULL, mes int NOT NULL,
    clave_materia int NOT NULL, rpe_profesor int NOT NULL, clave_tipo_autorizacion int NOT NULL, fecha_autorizacion datetime NOT NULL, rpe_autorizo int NOT NULL,
    usuario varchar(50) NULL, clave_carrera varchar(3) NULL, clave_plan_estudios int NULL, generacion int NULL);
CREATE TABLE AlumnosPre_Inscripciones (clave_unica int NOT NULL, clave_ciclo_escolar varchar(9) NOT NULL, periodo varchar(2) NOT NULL, clave_materia int NOT NULL,
    id_edo_preinscripcion int NOT NULL, cve_carrera varchar(3) NOT NULL, cve_plan_estudios int NOT NULL, clave_carrera_materia varchar(3) NULL, clave_grupo varchar(3) NULL);
CREATE TABLE RevalidacionesTemporales (clave_unica int NOT NULL, clave_ciclo_escolar varchar(9) NOT NULL, periodo varchar(2) NOT NULL, clave_materia_inscribir int NOT NULL,
    clave_materia_revalidada int NOT NULL, id_tipo_modalidad int NOT NULL, clave_tipo_autorizacion int NOT NULL, clave_carrera varchar(3) NULL, clave_plan_estudios int NULL, generacion int NULL);
CREATE TABLE RevalidacionesNormales (clave_unica int NOT NULL, clave_materia int NOT NULL, clave_materia_revalidacion_normal int NOT NULL, id_tipo_modalidad int NOT NULL,
    clave_tipo_autorizacion int NOT NULL, clave_ciclo_escolar varchar(9) NOT NULL, periodo varchar(2) NOT NULL);
CREATE TABLE InscripcionxMateriaRevTemp (clave_unica int NOT NULL, clave_materia int NOT NULL, clave_materia_revalidada int NOT NULL, clave_ciclo_escolar varchar(9) NOT NULL, periodo varchar(2) NOT NULL);
CREATE TABLE InscripcionxMateriaRevTempError (clave_unica int NOT NULL, clave_materia int NOT NULL, clave_materia_revalidada int NOT NULL,
    clave_materia_revalidacion_normal int NOT NULL, clave_ciclo_escolar varchar(9) NOT NULL, periodo varchar(2) NOT NULL);
CREATE TABLE AlumnosRegularizacionesExtraordinario (clave_unica int NOT NULL, clave_materia int NOT NULL, id_tipo_modalidad int NOT NULL);
CREATE TABLE PermisoMateriasCondicionadas (clave_unica int NOT NULL, clave_materia int NOT NULL, clave_ciclo_escolar varchar(9) NOT NULL, periodo varchar(2) NOT NULL,
    clave_tipo_autorizacion int NOT NULL, mes int NOT NULL, clave_carrera varchar(3) NOT NULL, clave_plan_estudios int NOT NULL, generacion int NOT NULL);
GO
-- calificaciones del alumno en el ciclo, con su registro administrativo
CREATE PROCEDURE dbo.span_ListadoCalificacionesAlumno @ClaveUnica varchar(10), @CicloEscolar varchar(9), @Periodo varchar(2)
AS
SELECT clave_materia AS ClaveMateria, clave_materia_reval AS ClaveMateriaReval, calificacion, RegAdmFO, RegAdmExtra, RegAdmTitulo
FROM dbo.Kardex
WHERE clave_unica = @ClaveUnica AND clave_ciclo_escolar = @CicloEscolar AND periodo = @Periodo
GO
