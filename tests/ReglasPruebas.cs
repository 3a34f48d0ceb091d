/*
 * Integration tests for the rules of the exam-authorization form. Most tests seed or change rows
 * with raw SQL, open the form for student 123456, optionally press capture on subjects by name,
 * and then check table counts, the listed rows and the collected messages. The tests cover receipt
 * reconciliation, reusing and numbering exam groups, revalidated subjects in the conditional
 * modality, removal from a shared group, the 60-day wait after a failure, the regularization cap
 * and the merge of the administrative-status columns.
 */
using System;
using System.Data;
using System.Linq;
using AutorizacionDeExamenes_SIAA;
using Xunit;

namespace Pruebas
{
    /// <summary>
    /// Every test builds on the rows and helpers inherited from PruebaConBase, so the receipts,
    /// subjects and counts expected here hold only for that starting data.
    /// </summary>
    public class ReglasPruebas : PruebaConBase
    {
        [Fact]
        public void Recibos_SeConcilianConLosExamenesRegistrados()
        {
            // R-3002 is flagged as used with no exam row behind it, while the inserted exam row
            // references R-3001. Opening the form must flip both flags so that they match the exam
            // rows.
            Ejecuta("UPDATE AlumnosPagos SET recibo_usado = 1 WHERE numero_recibo = 'R-3002'");
            Ejecuta("INSERT INTO AlumnosExamenes VALUES (123456, 1004, '001', '2026-2027', 'S1', 12, 'R-3001', 502, 4, '001', 0, 4, 2020, '000', 2020)");

            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);

            Assert.Equal(1, Cuenta("AlumnosPagos WHERE numero_recibo = 'R-3001' AND recibo_usado = 1"));
            Assert.Equal(1, Cuenta("AlumnosPagos WHERE numero_recibo = 'R-3002' AND recibo_usado = 0"));
            Assert.Equal(1, Cuenta("AlumnosPagos WHERE numero_recibo = 'T-2001' AND recibo_usado = 0"));
            Assert.Equal("1 recibo disponible", Disponibles(f));
            Assert.Equal("FISICA I|PEDRO RAMIREZ DIAZ|R-3001", Renglones(f)[0]);
        }

        [Fact]
        public void Grupos_SeReusaElDelProfesorOSeNumeraElSiguiente()
        {
            // grupo del mismo profesor con otro alumno: se reusa y se cuenta un alumno más
            Ejecuta("INSERT INTO GruposExamenes VALUES (502, 1006, '004', '2026-2027', 'S1', 12, 1, 4, '001', 0, 2020, '000', NULL, NULL)");
            // The other student already sits in group 1006/'004' of the same professor, seeded
            // with one enrolled. Capturing BASES DE DATOS must join that group and raise its count
            // to 2 instead of opening a new one.
            Ejecuta("INSERT INTO AlumnosExamenes VALUES (345678, 1006, '004', '2026-2027', 'S1', 12, 'R-5001', 502, 4, '001', 0, 4, 2010, '000', 2012)");
            // grupo vacío del profesor de FISICA I: se quita y el nuevo toma el número más alto de la materia más uno
            Ejecuta("INSERT INTO GruposExamenes VALUES (502, 1004, '002', '2026-2027', 'S1', 12, 0, 4, '001', 0, 2020, '000', NULL, NULL), " +
                    " (501, 1004, '001', '2026-2027', 'S1', 12, 1, 4, '001', 0, 2020, '000', NULL, NULL), (501, 1004, '007', '2026-2027', 'S1', 12, 1, 4, '001', 0, 2020, '000', NULL, NULL)");
            Ejecuta("INSERT INTO InscripcionxConsejoTecnico VALUES (123456, '2026-2027', 'S1', 12, 1004, 502, 6, '2026-12-01', 601, 'x', '001', 2020, 2020)");
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);

            OprimeCaptura(f, "BASES DE DATOS");
            OprimeCaptura(f, "FISICA I");

            Assert.Empty(MENSAJES);
            Assert.Equal(1, Cuenta("GruposExamenes WHERE rpe_profesor = 502 AND clave_materia = 1006 AND clave_grupo_examen = '004' AND alumnos_inscritos = 2"));
            Assert.Equal(1, Cuenta("AlumnosExamenes WHERE clave_unica = 123456 AND clave_materia = 1006 AND clave_grupo_examen = '004'"));
            Assert.Equal(0, Cuenta("GruposExamenes WHERE clave_materia = 1004 AND clave_grupo_examen = '002'"));
            // The existing 1004 groups are '001', '002' and '007'. The empty '002' is removed, and
            // the new group takes the highest number plus one, so '007' becomes '008'.
            Assert.Equal(1, Cuenta("GruposExamenes WHERE rpe_profesor = 502 AND clave_materia = 1004 AND clave_grupo_examen = '008' AND alumnos_inscritos = 1"));
            Assert.Equal(1, Cuenta("AlumnosExamenes WHERE clave_unica = 123456 AND clave_materia = 1004 AND clave_grupo_examen = '008'"));
        }

        [Fact]
        public void MateriaCondicionadaRevalidada_SeRegistraBajoLaClaveRevalidada()
        {
            // BASES DE DATOS se presenta como ALGEBRA LINEAL (revalidación normal en modalidad condicionada)
            Ejecuta("UPDATE Kardex SET id_tipo_modalidad = 5 WHERE id = 8");
            // Revalidation maps subject 1006 to 1002, so the exam must be stored under 1002. With
            // '005' as the only 1002 group seeded, the new group is numbered '006'.
            Ejecuta("INSERT INTO RevalidacionesNormales VALUES (123456, 1006, 1002, 2, 2, '2025-2026', 'S2')");
            Ejecuta("INSERT INTO GruposExamenes VALUES (501, 1002, '005', '2026-2027', 'S1', 12, 1, 4, '001', 0, 2020, '000', NULL, NULL)");
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);

            // captura el recibo, lo quita y lo vuelve a capturar
            OprimeCaptura(f, "ALGEBRA LINEAL");
            OprimeCaptura(f, "ALGEBRA LINEAL");
            OprimeCaptura(f, "ALGEBRA LINEAL");

            Assert.Equal("ALGEBRA LINEAL|PEDRO RAMIREZ DIAZ|R-3001", Renglones(f)[0]);
            Assert.Equal(1, Cuenta("AlumnosExamenes WHERE clave_materia = 1002 AND clave_grupo_examen = '006' AND no_recibo = 'R-3001'"));
            // Exactly one permit row exists after capturing twice, so removing the capture leaves
            // no extra permit behind.
            Assert.Equal(1, Cuenta("PermisoMateriasCondicionadas WHERE clave_materia = 1002"));
            Assert.Equal(1, Cuenta("PermisoMateriasCondicionadas"));
        }

        [Fact]
        public void QuitarReciboDeGrupoConVariosAlumnos_SoloBajaLaCuenta()
        {
            // The group starts with one enrolled student. Capturing raises the count to 2, and the
            // second press takes it back to 1, keeping the group and the other student's exam row
            // instead of deleting the group.
            Ejecuta("INSERT INTO GruposExamenes VALUES (502, 1006, '004', '2026-2027', 'S1', 12, 1, 4, '001', 0, 2020, '000', NULL, NULL)");
            Ejecuta("INSERT INTO AlumnosExamenes VALUES (345678, 1006, '004', '2026-2027', 'S1', 12, 'R-5001', 502, 4, '001', 0, 4, 2010, '000', 2012)");
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);
            OprimeCaptura(f, "BASES DE DATOS");

            OprimeCaptura(f, "BASES DE DATOS");

            Assert.Equal(1, Cuenta("GruposExamenes WHERE clave_grupo_examen = '004' AND alumnos_inscritos = 1"));
            Assert.Equal(0, Cuenta("AlumnosExamenes WHERE clave_unica = 123456"));
            Assert.Equal(1, Cuenta("AlumnosExamenes WHERE clave_unica = 345678"));
        }

        [Fact]
        public void EsperaDe60Dias_DesdeLaUltimaReprobada()
        {
            // Index 0 gets a failure 59 days ago and index 1 gets one exactly 60 days ago, counted
            // by date only. The asserts pin the boundary: 59 days hides the subject, while 60 days
            // lists it with an empty receipt.
            AgregaReprobadas(2, i => DateTime.Now.Date.AddDays(i == 0 ? -59 : -60));

            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);

            Assert.DoesNotContain(Renglones(f), r => r.StartsWith("OPTATIVA 0"));
            Assert.Contains("OPTATIVA 1|MARIA LOPEZ SANCHEZ|", Renglones(f));
        }

        [Fact]
        public void MaximoDeRegularizacionesDeLaCarrera_CargaLaListaPeroPidePermisoEspecial()
        {
            // Sets the regularization cap to 2 on every plan row.
            Ejecuta("UPDATE PlanesEstudios SET Regularizaciones_plan = 2");

            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);

            // The cap does not shrink the list: all three subjects still load, and the load result
            // records that the cap is reached.
            Assert.Equal(3, Renglones(f).Count);
            Assert.Equal(FormAutorizacionDeExamenes_SIAA.Respuesta.SeTerminaronLosRegus_MateriasCargadas, Campo<FormAutorizacionDeExamenes_SIAA.Respuesta>(f, "RESPUESTA_AL_CARGAR_EXAMENES"));
            OprimeCaptura(f, "BASES DE DATOS");
            // Capture is refused with exactly this one message, and no exam row is written.
            Assert.Equal(new[] { "ERROR \r\nHaz agotado el número de exámenes a regularización disponibles en tu carrera.\r\nPara poder presentar esta materia debes tramitar un permiso especial." }, MENSAJES);
            Assert.Equal(0, Cuenta("AlumnosExamenes"));
        }

        [Fact]
        public void UnificarColumnasConET_ETGanaYLuegoTituloExtraYFO()
        {
            // The rows set out the precedence. ET in RegAdmExtra beats the title; otherwise a
            // non-empty title wins (TI over EX), then the extra value (EX when the title is null),
            // and with both empty the RegAdmFO value NA stays.
            DataTable t = new DataTable();
            t.Columns.Add("RegAdmFO");
            t.Columns.Add("RegAdmExtra");
            t.Columns.Add("RegAdmTitulo");
            t.Rows.Add("NA", "ET", "AP");
            t.Rows.Add("NA", "EX", "TI");
            t.Rows.Add("NA", "EX", null);
            t.Rows.Add("NA", "", "");
            FormAutorizacionDeExamenes_SIAA f = new FormAutorizacionDeExamenes_SIAA(CADENA);

            // The merged value is written into RegAdmFO of each row, which is the column the
            // assert reads.
            f.UnificarColumnasConET(ref t);

            Assert.Equal(new[] { "ET", "TI", "EX", "NA" }, t.Rows.Cast<DataRow>().Select(r => r["RegAdmFO"].ToString()));
        }
    }
}
