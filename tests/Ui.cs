using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Modulo_Localizacion.Tests
{
    /// <summary>Works a window as a person does: waits for it, reads its controls, answers its modal dialogs.</summary>
    static class Ui
    {
        public static void Esperar(Func<bool> condicion)
        {
            // Ten seconds, then the assertion fails instead of hanging.
            DateTime limite = DateTime.Now.AddSeconds(10);
            while (!condicion())
            {
                Assert.True(DateTime.Now < limite, "la ventana no llegó al estado esperado");
                // Tests run on the window's thread, so it only progresses while messages are
                // pumped here.
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Only fields declared on the runtime type are found. A wrong name makes GetField return
        /// null, and the call then throws.
        /// </summary>
        public static T Campo<T>(object objeto, string nombre) =>
            (T)objeto.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objeto);

        public static object Llamar(object objeto, string metodo, params object[] argumentos) =>
            objeto.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(objeto, argumentos);

        /// <summary>Once a modal window opens, lets the test fill it, then clicks its button of that name.</summary>
        public static void Responder(string titulo, string boton, Action<Form> rellenar = null)
        {
            // A Forms timer ticks inside the modal loop. The call that opens the dialog blocks, so
            // this must be armed before it.
            Timer t = new Timer { Interval = 50 };
            DateTime limite = DateTime.Now.AddSeconds(10);
            t.Tick += (s, e) =>
            {
                Form dialogo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.Text == titulo);
                if (dialogo == null && DateTime.Now > limite)
                {
                    // The expected window never came: close whatever modal window waits, so the test fails instead of hanging.
                    t.Stop();
                    Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.Abort);
                }
                if (dialogo == null)
                    return;
                // Stopped before filling, since the fill may pump messages and would otherwise
                // re-enter this handler.
                t.Stop();
                t.Dispose();
                rellenar?.Invoke(dialogo);
                Buscar<Button>(dialogo, boton).PerformClick();
            };
            t.Start();
        }

        /// <summary>In a search dialog, selects the result rows whose column holds one of the values.</summary>
        public static void Seleccionar(Form dialogo, string columna, params string[] valores)
        {
            DataGridView grid = Buscar<DataGridView>(dialogo, "Resultados");
            Esperar(() => grid.Rows.Count > 0);
            // Cleared first so only the matching rows end up selected.
            grid.ClearSelection();
            foreach (DataGridViewRow fila in grid.Rows)
                fila.Selected = valores.Contains(fila.Cells[columna].Value?.ToString());
        }

        /// <summary>Runs what opens a report viewer; lets the test fill its search and returns the rows shown.</summary>
        public static System.Data.DataTable Informe(string titulo, Action abrir, Action<Form> rellenar = null)
        {
            System.Data.DataTable filas = null;
            // The rows are captured before Cancel closes the dialog. The result is null if the
            // dialog never opened.
            Responder(titulo, "Cancelar", d =>
            {
                rellenar?.Invoke(d);
                filas = (System.Data.DataTable)Buscar<DataGridView>(d, "Resultados").DataSource;
            });
            abrir();
            return filas;
        }

        public static T Buscar<T>(Control padre, string nombre) where T : Control =>
            padre.Controls.Find(nombre, true).OfType<T>().First(c => c.Visible);
    }
}
