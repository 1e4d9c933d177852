/*
 * Builds a plan with one zone, a crane, a tag and three people, stores their fixes, then opens
 * FMonitorLocalizacion and drives it through its private fields. It waits until the element list
 * and the plan scene have loaded. It then checks the sorted list, the info label of a selected
 * element and the worker filter. Last it checks the route of the last hour, including the hover
 * text over a route point.
 */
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
        [Fact]
        public void ElMonitorMuestraLosElementosLocalizadosYElSeleccionado()
        {
            int imagen = Datos.Id("INSERT INTO PAC_Imagen (TamX, TamY) VALUES (1000, 700)");
            // The plan uses a 1000×700 image. The Salón rectangle spans x 100–500 and y 100–400,
            // which holds every coordinate given below.
            int plano = Datos.Zona("Centro", esPlano: true, imagen: imagen), salon = Datos.Zona("Salón", plano, x: 100, y: 100, ancho: 400, alto: 300);
            int grua = Datos.Recurso("G-1", Datos.TipoRecurso("Grúa", imagen)), pulsera = Datos.Recurso("T-9", -100);
            int cliente = Datos.Persona("Zoe Vidal"), trabajador = Datos.Persona("Ángel Mora", "TRA_Trabajador"), fuera = Datos.Persona("Eva Sanz");
            DateTime ahora = DateTime.Now;
            // Zoe's four fixes make the route. The fix from 20 minutes ago has a tag but no zone
            // or coordinates, and it appears as the null gap in second position.
            Datos.Localizar(ahora.AddMinutes(-30), cliente, null, salon, pulsera, plano, 150, 150);
            Datos.Localizar(ahora.AddMinutes(-20), cliente, tag: pulsera);
            Datos.Localizar(ahora.AddMinutes(-10), cliente, null, salon, pulsera, plano, 300, 200);
            Datos.Localizar(ahora.AddMinutes(-5), cliente, null, salon, pulsera, plano, 400, 250);
            Datos.Localizar(ahora.AddMinutes(-5), trabajador, null, salon, null, plano, 200, 300);
            Datos.Localizar(ahora.AddMinutes(-5), null, grua, salon, null, plano, 250, 150);
            // Eva's fix has no zone, so her info reads Fuera del centro.
            Datos.Localizar(ahora.AddMinutes(-5), fuera);

            using (var monitor = new FMonitorLocalizacion())
            {
                monitor.Show();
                var combo = Ui.Campo<KryptonComboBox>(monitor, "_CBElemento");
                var visor = Ui.Campo<PAVisorPlano>(monitor, "_Visor");
                // The form fills its list and scene after Show returns, so the test pumps messages
                // until the list holds at least four elements and the scene has a root object.
                Ui.Esperar(() => combo.Items.Count >= 4 && visor.Escena.ObjetoRaiz != null);
                var elementos = combo.Items.Cast<object>().Select(o => o.ToString()).ToList();
                Assert.Equal(elementos.OrderBy(e => e), elementos);
                // An empty Except only proves these four are present; other elements may be listed
                // too.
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
                // Ángel is the only worker, so hiding workers removes exactly one figure, and the
                // second click brings it back.
                Assert.Equal(todas - 1, figuras());
                Ui.Campo<ButtonSpecHeaderGroup>(monitor, "_CHVerTrabajadores").PerformClick();
                Assert.Equal(todas, figuras());

                // The route of the last hour, in time order; hovering its first point after the gap says ENTRADA.
                combo.SelectedItem = combo.Items.Cast<object>().First(o => o.ToString() == "Cliente - Zoe Vidal");
                // Calls the protected OnClick through reflection to switch the route on.
                Ui.Llamar(Ui.Campo<KryptonCheckButton>(monitor, "_CHVerRuta"), "OnClick", EventArgs.Empty);
                var ruta = (SCNObjeto_Ruta)visor.Escena.Objetos.Single(o => o is SCNObjeto_Ruta);
                Assert.Equal(new PointF?[] { new PointF(150, 150), null, new PointF(300, 200), new PointF(400, 250) }, ruta.Puntos);
                // With the route on, the plan keeps a single alarm figure, the selected element's.
                Assert.Single(visor.Escena.Objetos.OfType<SCNObjeto_Alarma>());
                visor.ControlEscena.Refresh();
                var puntoRuta = Ui.Campo<KryptonHeader>(monitor, "_HPuntoRuta");
                // Converts plan coordinates to control pixels with the scene's Transformacion and
                // passes them to the protected OnMouseMove. The Refresh above paints the control
                // before this runs.
                Action<int, int> pasar = (x, y) =>
                {
                    Point[] pixel = { new Point(x, y) };
                    visor.Escena.Transformacion.TransformPoints(pixel);
                    Ui.Llamar(visor.ControlEscena, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, pixel[0].X, pixel[0].Y, 0));
                };
                pasar(300, 200);
                Assert.StartsWith("ENTRADA: Zona: Salón", puntoRuta.Values.Heading);
                // Away from every point the panel hides, though the gap has no point either.
                pasar(700, 600);
                Assert.False(puntoRuta.Visible);
                monitor.Close();
            }
        }
    }
}
