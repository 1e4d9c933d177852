// Stand-in for the maker's client program (the host): it loads Modulo_Localizacion.dll, reads its module as the
// host does (apartados, report views, the actions found by reflection, grouped by apartado, the manual's file name)
// and lists them. Opening any of them first asks for the module's licence, which the licence stand-in always refuses.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PGNucleo;

namespace PGCliente
{
    /// <summary>Stand-in for the licence server: it always refuses.</summary>
    public static class Licencias
    {
        public static bool Conceder(PGModulo modulo) => false;
    }

    public class FPrincipal : Form
    {
        public readonly TreeView Arbol = new TreeView { Dock = DockStyle.Fill, Name = "Arbol" };

        public FPrincipal(string fichero)
        {
            Text = "PGCliente";
            Size = new Size(760, 600);
            Controls.Add(Arbol);
            Controls.Add(new Label { Dock = DockStyle.Bottom, Height = 22, Text = "Doble clic para abrir un apartado, una vista de informe o una acción." });
            Assembly ensamblado = Assembly.LoadFrom(fichero);
            foreach (PGModulo modulo in ensamblado.GetTypes().Where(t => t.IsSubclassOf(typeof(PGModulo)) && !t.IsAbstract).Select(t => (PGModulo)Activator.CreateInstance(t)))
            {
                var acciones = ensamblado.GetTypes().Where(t => t.IsSubclassOf(typeof(PGAccionApartado)) && !t.IsAbstract)
                    .Select(t => (PGAccionApartado)Activator.CreateInstance(t)).ToList();
                acciones.ForEach(a => a.ContenedorCliente = new ContenedorCliente());
                TreeNode nodo = Arbol.Nodes.Add(string.Format("{0} - {1}: {2} (sección {3}, posición {4}, manual {5})", modulo.ID, modulo.Nombre,
                    modulo.Descripcion, modulo.IDSeccion, modulo.Posicion, modulo.NombreFicheroManual));
                foreach (PGApartado apartado in modulo.Apartados.OrderBy(a => a.Posicion))
                {
                    TreeNode nApartado = Nodo(nodo, modulo, apartado, "Apartado {0} - {1} ({2})", apartado.ID, apartado.Nombre, apartado.ClaseFormulario.Name);
                    foreach (PGAccionApartado accion in acciones.Where(a => a.IDApartado == apartado.ID))
                        Nodo(nApartado, modulo, accion, "Acción {0} / {1}", accion.Grupo, accion.Nombre);
                }
                foreach (PGVistaInforme vista in modulo.VistasInforme)
                    Nodo(nodo, modulo, vista, "Vista de informe {0} - {1}", vista.ID, vista.Nombre);
                foreach (var grupo in acciones.Where(a => !modulo.Apartados.Any(ap => ap.ID == a.IDApartado)).GroupBy(a => a.IDApartado))
                {
                    TreeNode nOtro = nodo.Nodes.Add("Acciones en el apartado " + grupo.Key + " de otro módulo");
                    foreach (PGAccionApartado accion in grupo)
                        Nodo(nOtro, modulo, accion, "Acción {0} / {1}", accion.Grupo, accion.Nombre);
                }
            }
            Arbol.ExpandAll();
            Arbol.NodeMouseDoubleClick += (s, e) => Abrir(e.Node);
        }

        private static TreeNode Nodo(TreeNode padre, PGModulo modulo, object elemento, string formato, params object[] valores)
        {
            TreeNode nodo = padre.Nodes.Add(string.Format(formato, valores));
            nodo.Tag = new object[] { modulo, elemento };
            return nodo;
        }

        public void Abrir(TreeNode nodo)
        {
            object[] tag = nodo.Tag as object[];
            if (tag == null)
                return;
            PGModulo modulo = (PGModulo)tag[0];
            if (modulo.RequiereLicencia && !Licencias.Conceder(modulo))
            {
                PGMessageBox.Avisar(string.Format("No hay licencia para el módulo {0} - {1} (módulos compañeros de licencia: {2}).",
                    modulo.ID, modulo.Nombre, string.Join(", ", modulo.ModulosCompañerosDeLicencia)), "Licencia");
                return;
            }
            if (tag[1] is PGApartado)
                ((Form)Activator.CreateInstance(((PGApartado)tag[1]).ClaseFormulario)).Show();
            else if (tag[1] is PGVistaInforme)
            {
                PGVistaInforme vista = (PGVistaInforme)tag[1];
                PGVisorInformes visor = new PGVisorInformes { MostrarBuscador = true, Titulo = vista.Nombre, Descripcion = vista.Descripcion };
                visor.CargarInforme(vista.ConfigBuscador, null);
                visor.Show();
            }
            else if (!((PGAccionApartado)tag[1]).RequiereIDEntidad)
                ((PGAccionApartado)tag[1]).EjecutarAccion(null, null);
        }

        [STAThread]
        public static void Main()
        {
            if (string.IsNullOrEmpty(System.Threading.Thread.CurrentThread.CurrentCulture.Name))
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
            Application.Run(new FPrincipal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Modulo_Localizacion.dll")));
        }
    }
}
