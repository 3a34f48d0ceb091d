/*
 * Drives the exam authorization screen as a host program would, with each test running against a
 * freshly seeded server. Each test checks both what the list shows and the rows left in the
 * database. The list tests cover exam types 3, 4 and 5. The capture tests press the capture button
 * on a chosen row and read the dialogs the base timer answered from MENSAJES. Rejection, warning
 * and arrow tests change the seed data first, then reload the screen or call its load methods
 * directly.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AutorizacionDeExamenes_SIAA;
using Xunit;

namespace Pruebas
{
    public class PantallaPruebas : PruebaConBase
    {
        [Fact]
        public void ListaDeTitulos_MuestraLasMateriasConETYSusRecibos()
        {
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 3);

            // Neither row has a receipt yet, so each string ends in an empty third part.
            Assert.Equal(new[] { "ALGEBRA LINEAL|PEDRO RAMIREZ DIAZ|", "CALCULO DIFERENCIAL|MARIA LOPEZ SANCHEZ|" }, Renglones(f));
            // The count text uses singular wording for one receipt and "recibos" for zero or two.
            Assert.Equal("1 recibo disponible", Disponibles(f));
            Assert.True(Campo<Button>(f, "buttonCaptura").Enabled);
            Assert.True(Campo<Label>(f, "labelTitulos").Visible);
        }

        [Fact]
        public void ListaDeRegularizacion_MuestraLasReprobadasNoInscritas()
        {
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);

            Assert.Equal(new[] { "FISICA I|PEDRO RAMIREZ DIAZ|", "ESTRUCTURAS DE DATOS|LUIS TORRES MENDEZ|", "BASES DE DATOS|PEDRO RAMIREZ DIAZ|" }, Renglones(f));
            Assert.Equal("2 recibos disponibles", Disponibles(f));
            // Both subjects are in the list, but only 1004 carries the extra flag.
            Assert.True(MateriaDeLista(f.MATERIAS_REGULARIZACIONES, 1004).extra);
            Assert.False(MateriaDeLista(f.MATERIAS_REGULARIZACIONES, 1006).extra);
        }

        [Fact]
        public void ListaDeDerechosDePasantia_CapturaSoloConPermiso()
        {
            FormAutorizacionDeExamenes_SIAA f = new FormAutorizacionDeExamenes_SIAA(CADENA, 345678);
            f.Show();
            // The internship cycle and period are set before muestraExamenes(5), which loads the
            // list with them.
            f.asignaCicloEscolarPasantias("2026-2027", "S1");
            f.asignaPeriodoPasantias(12);
            f.muestraExamenes(5);
            Espera(() => Cargada(f));
            Assert.Equal(new[] { "COMPILADORES|PEDRO RAMIREZ DIAZ|", "REDES||", "ETICA PROFESIONAL||" }, Renglones(f));
            Assert.Equal("1 recibo disponible", Disponibles(f));

            OprimeCaptura(f, "REDES");
            // REDES is refused through a dialog and nothing is written. The single recorded
            // message shows it was the only dialog.
            Assert.StartsWith("ERROR \r\nEsta materia sólo la puedes presentar como  Derecho de Pasantía.", MENSAJES.Single());
            Assert.Equal(0, Cuenta("AlumnosExamenes"));

            OprimeCaptura(f, "COMPILADORES");
            Assert.Contains("COMPILADORES|PEDRO RAMIREZ DIAZ|P-4001", Renglones(f));
            Assert.Equal("0 recibos disponibles", Disponibles(f));
            // Capturing COMPILADORES takes the one free receipt, P-4001. It writes the exam row, a
            // group with one student and the receipt marked used, and the dialog count stays at
            // one.
            Assert.Equal(1, Cuenta("AlumnosExamenes WHERE clave_unica = 345678 AND clave_materia = 2002 AND no_recibo = 'P-4001' AND clave_tipo_examen = 5"));
            Assert.Equal(1, Cuenta("GruposExamenes WHERE clave_materia = 2002 AND clave_tipo_examen = 5 AND alumnos_inscritos = 1"));
            Assert.Equal(1, Cuenta("AlumnosPagos WHERE numero_recibo = 'P-4001' AND recibo_usado = 1"));
            Assert.Single(MENSAJES);
        }

        [Fact]
        public void CapturaDeRecibo_AsignaElPrimerReciboLibre()
        {
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);

            OprimeCaptura(f, "BASES DE DATOS");

            // Of the two free receipts the first, R-3001, is assigned, leaving one. No dialog
            // opens on a plain capture.
            Assert.Contains("BASES DE DATOS|PEDRO RAMIREZ DIAZ|R-3001", Renglones(f));
            Assert.Equal("1 recibo disponible", Disponibles(f));
            Assert.Equal(1, Cuenta("AlumnosExamenes WHERE clave_unica = 123456 AND clave_materia = 1006 AND no_recibo = 'R-3001' AND clave_grupo_examen = '001'"));
            Assert.Equal(1, Cuenta("GruposExamenes WHERE clave_materia = 1006 AND clave_grupo_examen = '001' AND alumnos_inscritos = 1"));
            Assert.Equal(1, Cuenta("AlumnosPagos WHERE numero_recibo = 'R-3001' AND recibo_usado = 1"));
            Assert.Empty(MENSAJES);
        }

        [Fact]
        public void QuitarRecibo_LoLiberaYBorraElRegistro()
        {
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);
            OprimeCaptura(f, "BASES DE DATOS");

            // Pressing capture again on a row that has a receipt asks whether to remove it, and
            // the default answer SI confirms.
            OprimeCaptura(f, "BASES DE DATOS");

            Assert.Contains("¿QUIERES QUITARLO? \r\nEsta materia ya tiene asignado el recibo número: R-3001\r\n¿Quieres eliminarlo?", MENSAJES);
            Assert.Contains("BASES DE DATOS|PEDRO RAMIREZ DIAZ|", Renglones(f));
            // Removal reverses all three writes. The count goes back to two, the exam and group
            // rows are gone, and the receipt is unused again.
            Assert.Equal("2 recibos disponibles", Disponibles(f));
            Assert.Equal(0, Cuenta("AlumnosExamenes WHERE clave_materia = 1006"));
            Assert.Equal(0, Cuenta("GruposExamenes WHERE clave_materia = 1006"));
            Assert.Equal(0, Cuenta("AlumnosPagos WHERE numero_recibo = 'R-3001' AND recibo_usado = 1"));
        }

        [Fact]
        public void QuitarRecibo_ContestandoNoNoCambiaNada()
        {
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);
            OprimeCaptura(f, "BASES DE DATOS");
            RESPUESTA_PREGUNTA = "NO";

            // The row stays selected after the first capture, so the button is clicked directly.
            // Cargada is already true, so the wait is on the question being recorded.
            Campo<Button>(f, "buttonCaptura").PerformClick();
            Espera(() => MENSAJES.Count == 1);

            // Answering NO leaves the exam row and the displayed receipt in place.
            Assert.Equal(1, Cuenta("AlumnosExamenes WHERE clave_materia = 1006 AND no_recibo = 'R-3001'"));
            Assert.Contains("BASES DE DATOS|PEDRO RAMIREZ DIAZ|R-3001", Renglones(f));
        }

        [Fact]
        public void Rechazos_DicenPorQueYNoRegistranNada()
        {
            // materia con calificación: un examen de regularización ya presentado y calificado
            Ejecuta("INSERT INTO AlumnosExamenes VALUES (123456, 1006, '001', '2026-2027', 'S1', 12, 'R-3002', 502, 4, '001', 0, 4, 2020, '000', 2020)");
            // A graded Kardex entry for 1006 in the screen's cycle is what makes its capture fail
            // with the grade shown.
            Ejecuta("INSERT INTO Kardex VALUES (10, 123456, '2026-2027', 'S1', 1006, NULL, 4, '7', 'A', 502, 2, 1, '2026-12-01', 12, 4, NULL, NULL, NULL, 2020, '001', 2020)");
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);

            // Each capture here is refused for a different reason, in press order: already graded,
            // professor on leave, and attempts used up.
            OprimeCaptura(f, "BASES DE DATOS");
            OprimeCaptura(f, "ESTRUCTURAS DE DATOS");
            OprimeCaptura(f, "FISICA I");

            Assert.Equal(new[] {
                "ERROR \r\nEsta materia ya tiene calificación.\r\nLa calificación es: 7",
                "ERROR El estatus actual del profesor es de: LICENCIA.\r\nPara poder presentar este examen, debes tramitar un cambio de sinodal.",
                "ERROR \r\nHaz agotado el número de exámenes a regularización disponibles para esta materia.\r\nPara poder presentarla debes tramitar un permiso especial." }, MENSAJES);
            // The only exam row is the seeded one, and the free receipt count is unchanged.
            Assert.Equal(1, Cuenta("AlumnosExamenes"));
            Assert.Equal("1 recibo disponible", Disponibles(f));

            // sin recibos libres, el anfitrión que pide la captura recibe que falta pagar
            Ejecuta("DELETE FROM AlumnosPagos WHERE clave_pago = 204");
            // After the free receipts are deleted, the lists are reloaded, and capturaNoDeRecibo
            // returns the error to its caller as text.
            f.cargaRegularizaciones();
            Assert.Equal("ERROR: Falta pagar el examen.", f.capturaNoDeRecibo(MateriaDeLista(f.MATERIAS_REGULARIZACIONES, 1004)));
        }

        [Fact]
        public void OrdenDePagoEmitida_ImpideQuitarElRecibo()
        {
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);
            OprimeCaptura(f, "BASES DE DATOS");
            // Every group gets a payment order, which locks the captured exam against removal.
            Ejecuta("UPDATE GruposExamenes SET orden_pago = 'OP-77'");

            OprimeCaptura(f, "BASES DE DATOS");

            // The error is the last recorded message and the exam row survives.
            Assert.Equal("ERROR ERROR: Los datos de esta materia no se pueden modificar porque la orden de pago al profesor ya fue emitida", MENSAJES.Last());
            Assert.Equal(1, Cuenta("AlumnosExamenes WHERE clave_materia = 1006"));
        }

        [Fact]
        public void AvisoAlCargar_NoInscritoONoPagoColegiatura()
        {
            // With the student's status changed, loading shows a warning and the list stays empty.
            Ejecuta("UPDATE AlumnosDatosFacultad SET clave_estatus = 2 WHERE clave_unica = 123456");
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);
            Espera(() => MENSAJES.Count > 0);
            Assert.Equal("ATENCIÓN Tu estatus actual es de NO INSCRITO y te impedirá presentar exámenes", MENSAJES.Single());
            Assert.Empty(Renglones(f));

            // Cleared so the second warning can be checked with Single.
            MENSAJES.Clear();
            Ejecuta("UPDATE AlumnosDatosFacultad SET clave_estatus = 18 WHERE clave_unica = 123456");
            // A different status plus a removed payment gives the colegiatura warning when the
            // same screen reloads.
            Ejecuta("DELETE FROM AlumnosPagos WHERE clave_pago = 101");
            f.muestraExamenes(4);
            Espera(() => MENSAJES.Count > 0);
            Assert.Equal("ATENCIÓN Tu estatus actual es de NO PAGO COLEGIATURA y te impedirá presentar exámenes", MENSAJES.Single());
        }

        [Fact]
        public void Flechas_MuevenLaListaLargaYSalirCierra()
        {
            // Four extra failed subjects make seven rows, enough for the arrow buttons to show.
            AgregaReprobadas(4, i => new DateTime(2024, 12, 1));
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);
            DataGridView lista = Campo<DataGridView>(f, "dataGridViewExamenes");
            Assert.Equal(7, lista.Rows.Count);
            Assert.True(Campo<Button>(f, "buttonAbajo").Visible && Campo<Button>(f, "buttonArriba").Visible);
            // Starting at row 5, down selects row 6 and shifts the grid to Y = -60, and up goes
            // back to row 5.
            lista.CurrentCell = lista.Rows[5].Cells[0];

            Campo<Button>(f, "buttonAbajo").PerformClick();
            Assert.Equal(6, lista.SelectedRows[0].Index);
            Assert.Equal(-60, lista.Location.Y);
            Campo<Button>(f, "buttonArriba").PerformClick();
            Assert.Equal(5, lista.SelectedRows[0].Index);

            Campo<Button>(f, "buttonSalir").PerformClick();
            Assert.False(f.Visible);
        }

        [Fact]
        public void ConstructorConCarreraPlanYGeneracion_CargaAlAlumno()
        {
            FormAutorizacionDeExamenes_SIAA f = new FormAutorizacionDeExamenes_SIAA(CADENA, 123456, "001", "2020", 2020);
            f.Show();
            f.muestraExamenes(3);
            Espera(() => Cargada(f));

            Assert.Equal(2, Renglones(f).Count);
            // ALUMNO is a private field, and its nombre and fecha_ingreso fields are read by name
            // on its runtime type.
            object alumno = Campo<object>(f, "ALUMNO");
            Assert.Equal("PEREZ LOPEZ JUAN", alumno.GetType().GetField("nombre").GetValue(alumno));
            Assert.Equal(new DateTime(2020, 8, 1), alumno.GetType().GetField("fecha_ingreso").GetValue(alumno));
        }

        [Fact]
        public void ConsultaEspecifica_UsaElPeriodoDado()
        {
            Ejecuta("INSERT INTO AlumnosPagos VALUES ('R-9001', 123456, '2025-2026', 'S1', 204, 0), ('R-9002', 123456, '2025-2026', 'S1', 204, 0), ('R-9003', 123456, '2025-2026', 'S1', 204, 1)");
            Ejecuta("INSERT INTO AlumnosExamenes VALUES (123456, 1004, '001', '2025-2026', 'S1', 6, 'R-9003', 502, 4, '001', 0, 4, 2020, '000', 2020)");
            FormAutorizacionDeExamenes_SIAA f = new FormAutorizacionDeExamenes_SIAA(CADENA, 123456);
            f.Show();
            // With CONSULTA_ESPECIFICA set, the screen uses the cycle and period given here. The
            // list therefore shows R-9003 and counts the two unused receipts of that cycle.
            f.CONSULTA_ESPECIFICA = true;
            f.asignaCicloEscolarRegus("2025-2026", "S1");
            f.asignaPeriodoRegus(6);
            f.muestraExamenes(4);
            Espera(() => Cargada(f));

            Assert.Contains("FISICA I|PEDRO RAMIREZ DIAZ|R-9003", Renglones(f));
            Assert.Equal("2 recibos disponibles", Disponibles(f));
        }
    }
}
