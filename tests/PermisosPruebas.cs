/*
 * Covers the permission flows of the same screen. Each test sets ATIENDE_PERMISO before calling a
 * cargaPermiso method, so when the permission dialog opens the base timer hands it to that
 * handler, which fills it in as staff would. Assertions check the returned text and the rows in
 * InscripcionxConsejoTecnico with their authorization type. They also check whether exam rows and
 * receipts moved to the new professor or back. EligeProfesor builds the usual handler, and the
 * removal tests cover quitaPermiso and eliminaPermisoMateria, including cases where a receipt or a
 * payment order blocks them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AutorizacionDeExamenes_SIAA;
using Xunit;

namespace Pruebas
{
    public class PermisosPruebas : PruebaConBase
    {
        //el personal elige la primera autoridad, escribe el nombre del profesor y lo elige de las sugerencias
        private Action<FormCargaPermiso> EligeProfesor(string nombre, bool conTeclado = false)
        {
            // Returns a handler rather than running it, so a test can assign it to ATIENDE_PERMISO
            // or call it from its own handler after extra checks. With nombre null, only the first
            // authority is chosen and the professor already shown is accepted.
            return p =>
            {
                DataGridView autoridades = Campo<DataGridView>(p, "dataGridViewAutoridades");
                autoridades.CurrentCell = autoridades.Rows[0].Cells[0];
                if (nombre != null)
                {
                    Campo<Button>(p, "buttonBuscar").PerformClick();
                    TextBox texto = Campo<TextBox>(p, "textBoxMateria");
                    texto.Text = nombre;
                    // A plain letter key is sent to the text box handler to start the suggestion
                    // search for the typed text.
                    Llama(p, "textBoxMateria_KeyDown", texto, new KeyEventArgs(Keys.Z));
                    DataGridView opciones = Campo<DataGridView>(p, "dataGridViewOpcionesBusqueda");
                    // Espera pumps messages here, inside the dialog's loop, until suggestions
                    // appear.
                    Espera(() => opciones.Visible && opciones.Rows.Count > 0);
                    if (conTeclado)
                    {
                        // Down moves from the text box into the suggestions and Return picks the
                        // current one. Otherwise, a click on the first cell picks it.
                        Llama(p, "textBoxMateria_KeyDown", texto, new KeyEventArgs(Keys.Down));
                        Llama(p, "dataGridViewOpcionesBusqueda_KeyDown", opciones, new KeyEventArgs(Keys.Return));
                    }
                    else Llama(p, "dataGridViewOpcionesBusqueda_CellClick", opciones, new DataGridViewCellEventArgs(0, 0));
                }
                Campo<Button>(p, "buttonAceptar").PerformClick();
            };
        }

        [Fact]
        public void RevisaGrupo_TraeLosAlumnosDelGrupo()
        {
            // Two students are in group 002 of subject 1006, and only the second also has a
            // permission row, of type 6.
            Ejecuta("INSERT INTO AlumnosExamenes VALUES (123456, 1006, '002', '2026-2027', 'S1', 12, 'R-3001', 502, 4, '001', 0, 4, 2020, '000', 2020), " +
                    " (345678, 1006, '002', '2026-2027', 'S1', 12, 'R-5001', 502, 4, '001', 0, 4, 2010, '000', 2012)");
            Ejecuta("INSERT INTO InscripcionxConsejoTecnico VALUES (345678, '2026-2027', 'S1', 12, 1006, 502, 6, '2026-12-01', 601, 'x', '001', 2010, 2012)");
            FormAutorizacionDeExamenes_SIAA f = new FormAutorizacionDeExamenes_SIAA(CADENA);

            // The screen gets no student here. revisaGrupo fills MATERIAS with one entry per
            // student in the group, in the order checked below.
            f.revisaGrupo(4, "2026-2027", "S1", 12, 1006, "002", 502);

            var materias = f.MATERIAS.Cast<FormAutorizacionDeExamenes_SIAA.Materia>().ToList();
            Assert.Equal(new[] { "123456", "345678" }, materias.Select(m => m.alumno_desconocido_clave_unica));
            Assert.Equal(new[] { "JUAN PEREZ LOPEZ", "ANA GARCIA RUIZ" }, materias.Select(m => m.alumno_desconocido_nombre));
            Assert.Equal(new[] { "R-3001", "R-5001" }, materias.Select(m => m.no_recibo));
            // The permission row comes back as RegularizacionExtraordinario, and the student
            // without one gets Ninguno.
            Assert.Equal(new[] { "Ninguno", "RegularizacionExtraordinario" }, materias.Select(m => m.permiso.ToString()));
            Assert.All(materias, m => Assert.Equal("H1006", m.materia_desconocida_clave_habitat));
        }

        [Fact]
        public void PermisoRegularizacionExtraordinario_SeGuardaUnaVezYDejaCapturar()
        {
            // This added authority row is expected not to appear, because the dialog lists a
            // single authority.
            Ejecuta("INSERT INTO Autoridades VALUES (502, 'SECRETARIO GENERAL', 'M', '2000-01-01', '2001-01-01')");
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);
            FormAutorizacionDeExamenes_SIAA.Materia fisica = MateriaDeLista(f.MATERIAS_REGULARIZACIONES, 1004);
            string autoridades = "";
            ATIENDE_PERMISO = p =>
            {
                autoridades = string.Join(";", Campo<DataGridView>(p, "dataGridViewAutoridades").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value + "|" + r.Cells[2].Value));
                Assert.Equal("REGULARIZACIÓN EXTRAORDINARIO", Campo<TextBox>(p, "textBoxTitulo").Text);
                Assert.Equal("PEDRO RAMIREZ DIAZ (502)", Campo<TextBox>(p, "textBoxProfesorAsignado").Text);
                // The handler checks the dialog's title and preassigned professor before keeping
                // that professor.
                EligeProfesor(null)(p);
            };

            Assert.Equal("Bien", f.cargaPermiso_RegularizacionExtraordinario(fisica));
            // A second call also returns Bien, but the count below shows only one row was stored.
            Assert.Equal("Bien", f.cargaPermiso_RegularizacionExtraordinario(fisica));

            Assert.Equal("LIC. ROSA HERRERA VEGA|SECRETARIA ACADEMICA|601", autoridades);
            Assert.Equal(1, Cuenta("InscripcionxConsejoTecnico WHERE clave_unica = 123456 AND clave_materia = 1004 AND clave_tipo_autorizacion = 6 AND rpe_profesor = 502 AND rpe_autorizo = 601"));

            // After reloading, the subject that is otherwise refused as used up can be captured
            // with no dialog.
            f.muestraExamenes(4);
            Espera(() => Cargada(f));
            OprimeCaptura(f, "FISICA I");
            Assert.Contains("FISICA I|PEDRO RAMIREZ DIAZ|R-3001", Renglones(f));
            Assert.Empty(MENSAJES);
        }

        [Fact]
        public void PermisoRegularizacionExtraordinario_ConOtroProfesorSeGuardaComo8()
        {
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);
            // Choosing a professor other than the assigned one stores type 8 instead of 6.
            ATIENDE_PERMISO = EligeProfesor("lopez", conTeclado: true);

            Assert.Equal("Bien", f.cargaPermiso_RegularizacionExtraordinario(MateriaDeLista(f.MATERIAS_REGULARIZACIONES, 1004)));

            Assert.Equal(1, Cuenta("InscripcionxConsejoTecnico WHERE clave_materia = 1004 AND clave_tipo_autorizacion = 8 AND rpe_profesor = 501"));
            f.cargaRegularizaciones();
            FormAutorizacionDeExamenes_SIAA.Materia fisica = MateriaDeLista(f.MATERIAS_REGULARIZACIONES, 1004);
            Assert.Equal(FormAutorizacionDeExamenes_SIAA.TipoPermiso.RegularizacionExtraordinario_CambioSinodal, fisica.permiso);
            // After a reload, the permission reads as the sinodal-change variant and keeps the
            // previous professor, 502.
            Assert.Equal(502, fisica.rpe_anterior);
        }

        [Fact]
        public void PermisoCambioSinodal_ConReciboLoQuitaYLoVuelveAPonerConElNuevoProfesor()
        {
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);
            // A receipt is captured first so the sinodal change has an exam to move.
            OprimeCaptura(f, "BASES DE DATOS");
            ATIENDE_PERMISO = EligeProfesor("lopez sanchez");

            Assert.Equal("Bien", f.cargaPermiso_CambioSinodal(MateriaDeLista(f.MATERIAS_REGULARIZACIONES, 1006)));

            // The permission is stored as type 5. The single exam row keeps R-3001 but now names
            // professor 501, and no group is left for 502.
            Assert.Equal(1, Cuenta("InscripcionxConsejoTecnico WHERE clave_materia = 1006 AND clave_tipo_autorizacion = 5 AND rpe_profesor = 501"));
            Assert.Equal(1, Cuenta("AlumnosExamenes"));
            Assert.Equal(1, Cuenta("AlumnosExamenes WHERE clave_materia = 1006 AND no_recibo = 'R-3001' AND rpe_profesor = 501 AND clave_tipo_examen = 4"));
            Assert.Equal(0, Cuenta("GruposExamenes WHERE rpe_profesor = 502"));
        }

        [Fact]
        public void PermisoCambioSinodalATitulo_YEliminarloRegresaElReciboAlProfesorAnterior()
        {
            // The same flow runs on the titles list, type 3.
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 3);
            OprimeCaptura(f, "CALCULO DIFERENCIAL");
            ATIENDE_PERMISO = p =>
            {
                Assert.Equal("CAMBIO DE SINODAL", Campo<TextBox>(p, "textBoxTitulo").Text.Trim().ToUpper());
                EligeProfesor("ramirez")(p);
            };
            Assert.Equal("Bien", f.cargaPermiso_CambioSinodal(MateriaDeLista(f.MATERIAS_TITULOS, 1001)));
            // The title exam now belongs to 502 and keeps its receipt T-2001.
            Assert.Equal(1, Cuenta("AlumnosExamenes WHERE clave_materia = 1001 AND no_recibo = 'T-2001' AND rpe_profesor = 502 AND clave_tipo_examen = 3"));

            f.cargaTitulos();
            FormAutorizacionDeExamenes_SIAA.Materia calculo = MateriaDeLista(f.MATERIAS_TITULOS, 1001);
            Assert.Equal(FormAutorizacionDeExamenes_SIAA.TipoPermiso.Titulo_CambioSinodal, calculo.permiso);
            // Deleting the permission removes its row and moves the receipt back to the previous
            // professor, 501, without adding a second exam row.
            Assert.Equal("Bien", f.eliminaPermisoMateria(calculo));

            Assert.Equal(0, Cuenta("InscripcionxConsejoTecnico WHERE clave_materia = 1001"));
            Assert.Equal(1, Cuenta("AlumnosExamenes"));
            Assert.Equal(1, Cuenta("AlumnosExamenes WHERE clave_materia = 1001 AND no_recibo = 'T-2001' AND rpe_profesor = 501"));
        }

        [Fact]
        public void PermisoDerechoPasantia_SeGuardaComoTipo7()
        {
            FormAutorizacionDeExamenes_SIAA f = new FormAutorizacionDeExamenes_SIAA(CADENA, 345678);
            f.asignaCicloEscolarPasantias("2026-2027", "S1");
            f.asignaPeriodoPasantias(12);
            // The screen is never shown, and the internship list is loaded directly.
            f.cargaDerechosDePasantia();
            ATIENDE_PERMISO = p =>
            {
                Assert.Equal("DERECHO DE PASANTIA", Campo<TextBox>(p, "textBoxTitulo").Text);
                EligeProfesor("torres")(p);
            };

            Assert.Equal("Bien", f.cargaPermiso_DerechoPasantia(MateriaDeLista(f.MATERIAS, 2001)));

            // Type 7 is stored with professor 503, and the user column is filled.
            Assert.Equal(1, Cuenta("InscripcionxConsejoTecnico WHERE clave_unica = 345678 AND clave_materia = 2001 AND clave_tipo_autorizacion = 7 AND rpe_profesor = 503 AND usuario IS NOT NULL"));
            f.cargaDerechosDePasantia();
            Assert.Equal(FormAutorizacionDeExamenes_SIAA.TipoPermiso.DerechoPasantia, MateriaDeLista(f.MATERIAS, 2001).permiso);
        }

        [Fact]
        public void DialogoDePermiso_SinAutoridadOSinProfesorNoGuardaNada()
        {
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);
            ATIENDE_PERMISO = p =>
            {
                // Accepting with no authority selected shows a message and keeps the dialog open.
                // The nested Espera lets the timer answer that message while this handler is still
                // running.
                Campo<DataGridView>(p, "dataGridViewAutoridades").ClearSelection();
                Campo<Button>(p, "buttonAceptar").PerformClick();
                Espera(() => MENSAJES.Count == 1);
                DataGridView autoridades = Campo<DataGridView>(p, "dataGridViewAutoridades");
                autoridades.CurrentCell = autoridades.Rows[0].Cells[0];
                // With an authority chosen but the professor box empty, the second message
                // appears.
                Campo<TextBox>(p, "textBoxProfesorAsignado").Text = "";
                Campo<Button>(p, "buttonAceptar").PerformClick();
                Espera(() => MENSAJES.Count == 2);
                // Closing without a valid accept makes the call return an empty string and store
                // nothing.
                p.Close();
            };

            Assert.Equal("", f.cargaPermiso_RegularizacionExtraordinario(MateriaDeLista(f.MATERIAS_REGULARIZACIONES, 1004)));

            Assert.Equal(new[] { "No se ha seleccionado quién autoriza el cambio de horario", "No se ha encontrado el nombre del nuevo sinodal" }, MENSAJES);
            Assert.Equal(0, Cuenta("InscripcionxConsejoTecnico WHERE clave_unica = 123456"));
        }

        [Fact]
        public void QuitaPermiso_LoBorraYLoRechazaConReciboOOrdenDePago()
        {
            Ejecuta("INSERT INTO InscripcionxConsejoTecnico VALUES (123456, '2026-2027', 'S1', 12, 1004, 502, 6, '2026-12-01', 601, 'x', '001', 2020, 2020)");
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);
            FormAutorizacionDeExamenes_SIAA.Materia fisica = MateriaDeLista(f.MATERIAS_REGULARIZACIONES, 1004);
            Assert.Equal(FormAutorizacionDeExamenes_SIAA.TipoPermiso.RegularizacionExtraordinario, fisica.permiso);

            // Only the in-memory entry gets a receipt, and quitaPermiso refuses from that value
            // alone, keeping the row.
            fisica.no_recibo = "R-3001";
            Assert.Equal("ERROR: Esta materia ya tiene un número de recibo capturado.\r\nNo se puede quitar el permiso.", f.quitaPermiso(fisica));
            Assert.Equal(1, Cuenta("InscripcionxConsejoTecnico WHERE clave_unica = 123456"));

            fisica.no_recibo = "";
            // A group with a payment order and an exam row for the student now block removal.
            Ejecuta("INSERT INTO GruposExamenes VALUES (502, 1004, '003', '2026-2027', 'S1', 12, 1, 4, '001', 0, 2020, '000', NULL, 'OP-9')");
            Ejecuta("INSERT INTO AlumnosExamenes VALUES (123456, 1004, '003', '2026-2027', 'S1', 12, NULL, 502, 4, '001', 0, 4, 2020, '000', 2020)");
            Assert.Equal("ERROR: Los datos de esta materia no se pueden modificar porque la orden de pago al profesor ya fue emitida", f.quitaPermiso(fisica));
            Assert.Equal(1, Cuenta("InscripcionxConsejoTecnico WHERE clave_unica = 123456"));

            // With the exam rows gone, removal succeeds.
            Ejecuta("DELETE FROM AlumnosExamenes");
            Assert.Equal("Bien", f.quitaPermiso(fisica));
            Assert.Equal(0, Cuenta("InscripcionxConsejoTecnico WHERE clave_unica = 123456"));

            //a título el permiso está en el ciclo de títulos
            Ejecuta("INSERT INTO InscripcionxConsejoTecnico VALUES (123456, '2026-2027', 'S1', 12, 1001, 502, 4, '2026-12-01', 601, 'x', '001', 2020, 2020)");
            // A fresh screen on the titles list, type 3, removes the permission seeded for 1001.
            f = AbrePantalla(123456, 3);
            Assert.Equal("Bien", f.quitaPermiso(MateriaDeLista(f.MATERIAS_TITULOS, 1001)));
            Assert.Equal(0, Cuenta("InscripcionxConsejoTecnico WHERE clave_unica = 123456"));
        }

        [Fact]
        public void EliminaPermisoMateria_ConOrdenDePagoNoMueveElRecibo()
        {
            Ejecuta("INSERT INTO InscripcionxConsejoTecnico VALUES (123456, '2026-2027', 'S1', 12, 1004, 502, 6, '2026-12-01', 601, 'x', '001', 2020, 2020)");
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);
            // Capturing under the permission writes an exam row with R-3001, and then every group
            // gets a payment order.
            OprimeCaptura(f, "FISICA I");
            Ejecuta("UPDATE GruposExamenes SET orden_pago = 'OP-1'");

            string respuesta = f.eliminaPermisoMateria(MateriaDeLista(f.MATERIAS_REGULARIZACIONES, 1004));

            Assert.Equal("ERROR: Los datos de esta materia no se pueden modificar porque la orden de pago al profesor ya fue emitida", respuesta);
            // The error comes back as text and the receipt stays on the exam.
            Assert.Equal(1, Cuenta("AlumnosExamenes WHERE clave_materia = 1004 AND no_recibo = 'R-3001'"));
        }

        [Fact]
        public void EliminaPermisoMateria_SiLaMateriaYaNoSaleElReciboNoPasaAOtra()
        {
            // This type 5 permission for 1001 with professor 501 is what lets CALCULO DIFERENCIAL
            // be captured from the regularization list.
            Ejecuta("INSERT INTO InscripcionxConsejoTecnico VALUES (123456, '2026-2027', 'S1', 12, 1001, 501, 5, '2026-12-01', 601, 'x', '001', 2020, 2020)");
            FormAutorizacionDeExamenes_SIAA f = AbrePantalla(123456, 4);
            OprimeCaptura(f, "CALCULO DIFERENCIAL");
            Assert.Equal(1, Cuenta("AlumnosExamenes WHERE clave_materia = 1001 AND no_recibo = 'R-3001'"));

            // With no other subject to take it, removing the permission deletes the exam and group
            // rows and returns R-3001 to unused.
            f.eliminaPermisoMateria(MateriaDeLista(f.MATERIAS_REGULARIZACIONES, 1001));

            Assert.Equal(0, Cuenta("InscripcionxConsejoTecnico WHERE clave_unica = 123456"));
            Assert.Equal(0, Cuenta("AlumnosExamenes"));
            Assert.Equal(0, Cuenta("GruposExamenes"));
            Assert.Equal(1, Cuenta("AlumnosPagos WHERE numero_recibo = 'R-3001' AND recibo_usado = 0"));
        }
    }
}
