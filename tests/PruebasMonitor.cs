using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Modulo_Localizacion.MonitorLocalizacion;
using PAComun.Zonas;
using PGNucleo;
using PGNucleo.SCN;
using Xunit;

namespace Modulo_Localizacion.Tests
{
    public class PruebasMonitor
    {
        private static int Localizar(DateTime fecha, int? persona, int? recurso, int? tag, int? plano, int? zona, double? x, double? y) =>
            Datos.Id("INSERT INTO LOC_Localizacion (Fecha, IDPersonaLocalizada, IDRecursoLocalizado, IDRecursoTag, IDZonaPlano, IDZona, X, Y) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                fecha, (object)persona ?? DBNull.Value, (object)recurso ?? DBNull.Value, (object)tag ?? DBNull.Value, (object)plano ?? DBNull.Value,
                (object)zona ?? DBNull.Value, (object)x ?? DBNull.Value, (object)y ?? DBNull.Value);

        private static int Persona(string nombre, string tabla)
        {
            int id = Datos.Id("INSERT INTO PAC_Persona (NombreCompleto) VALUES (@p0)", nombre);
            Datos.Valor("INSERT INTO " + tabla + " (IDPersona) VALUES (@p0)", id);
            return id;
        }

        [Fact]
        public void ElMonitorMuestraLosElementosLocalizadosYElSeleccionado()
        {
            int imagen = Datos.Id("INSERT INTO PAC_Imagen (TamX, TamY) VALUES (1000, 700)");
            int plano = Datos.Zona("Centro", esPlano: true, imagen: imagen), salon = Datos.Zona("Salón", plano, x: 100, y: 100, ancho: 400, alto: 300);
            int estado = Datos.Id("INSERT INTO REC_TipoEstadoRecurso (Nombre) VALUES ('Operativo')");
            int tipo = Datos.Id("INSERT INTO REC_TipoRecurso (Nombre, IDImagen) VALUES ('Grúa', @p0)", imagen);
            int grua = Datos.Id("INSERT INTO REC_Recurso (IDTipoRecurso, IDTipoEstadoRecurso, NSerie) VALUES (@p0, @p1, 'G-1')", tipo, estado);
            int pulsera = Datos.Id("INSERT INTO REC_Recurso (IDTipoRecurso, IDTipoEstadoRecurso, NSerie) VALUES (-100, @p0, 'T-9')", estado);
            int cliente = Persona("Zoe Vidal", "CLI_Cliente"), trabajador = Persona("Ángel Mora", "TRA_Trabajador"), fuera = Persona("Eva Sanz", "CLI_Cliente");
            DateTime ahora = DateTime.Now;
            Localizar(ahora.AddMinutes(-30), cliente, null, pulsera, plano, salon, 150, 150);
            Localizar(ahora.AddMinutes(-20), cliente, null, pulsera, null, null, null, null);
            Localizar(ahora.AddMinutes(-10), cliente, null, pulsera, plano, salon, 300, 200);
            Localizar(ahora.AddMinutes(-5), cliente, null, pulsera, plano, salon, 400, 250);
            Localizar(ahora.AddMinutes(-5), trabajador, null, null, plano, salon, 200, 300);
            Localizar(ahora.AddMinutes(-5), null, grua, null, plano, salon, 250, 150);
            Localizar(ahora.AddMinutes(-5), fuera, null, null, null, null, null, null);

            using (var monitor = new FMonitorLocalizacion())
            {
                monitor.Show();
                var combo = Ui.Campo<KryptonComboBox>(monitor, "_CBElemento");
                var visor = Ui.Campo<PAVisorPlano>(monitor, "_Visor");
                Ui.Esperar(() => combo.Items.Count >= 4 && visor.Escena.ObjetoRaiz != null);
                var elementos = combo.Items.Cast<object>().Select(o => o.ToString()).ToList();
                Assert.Equal(elementos.OrderBy(e => e), elementos);
                Assert.Empty(new[] { "Cliente - Zoe Vidal", "Cliente - Eva Sanz", "Trabajador - Ángel Mora", "Recurso - Grúa G-1" }.Except(elementos));

                var info = Ui.Campo<PGLabelCompuesto>(monitor, "_LCElemento").TextoCompuesto;
                combo.SelectedItem = combo.Items.Cast<object>().First(o => o.ToString() == "Cliente - Zoe Vidal");
                Assert.Equal(new[] { "Salón", "Tag de localización T-9" }, new[] { info.ApartadoPorID("ZONA").Valor, info.ApartadoPorID("TAG").Valor });
                combo.SelectedItem = combo.Items.Cast<object>().First(o => o.ToString() == "Cliente - Eva Sanz");
                Assert.Equal("Fuera del centro", info.ApartadoPorID("ZONA").Valor);

                // The type filters: unchecking workers takes their figures off the plan.
                Func<int> figuras = () => visor.Escena.Objetos.OfType<SCNObjeto_Alarma>().Count();
                int todas = figuras();
                Ui.Campo<ButtonSpecHeaderGroup>(monitor, "_CHVerTrabajadores").PerformClick();
                Assert.Equal(todas - 1, figuras());
                Ui.Campo<ButtonSpecHeaderGroup>(monitor, "_CHVerTrabajadores").PerformClick();
                Assert.Equal(todas, figuras());

                // The route of the last hour, in time order; hovering its first point after the gap says ENTRADA.
                combo.SelectedItem = combo.Items.Cast<object>().First(o => o.ToString() == "Cliente - Zoe Vidal");
                Ui.Llamar(Ui.Campo<KryptonCheckButton>(monitor, "_CHVerRuta"), "OnClick", EventArgs.Empty);
                var ruta = (SCNObjeto_Ruta)visor.Escena.Objetos.Single(o => o is SCNObjeto_Ruta);
                Assert.Equal(new PointF?[] { new PointF(150, 150), null, new PointF(300, 200), new PointF(400, 250) }, ruta.Puntos);
                Assert.Single(visor.Escena.Objetos.OfType<SCNObjeto_Alarma>());
                visor.ControlEscena.Refresh();
                Point[] pixel = { new Point(300, 200) };
                visor.Escena.Transformacion.TransformPoints(pixel);
                Ui.Llamar(visor.ControlEscena, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, pixel[0].X, pixel[0].Y, 0));
                Assert.StartsWith("ENTRADA: Zona: Salón", Ui.Campo<KryptonHeader>(monitor, "_HPuntoRuta").Values.Heading);
                monitor.Close();
            }
        }
    }
}
