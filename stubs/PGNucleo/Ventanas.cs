// Stand-in for the maker's framework PGNucleo: the windows of an apartado (categories, tool strip, entity life
// cycle), the modal dialog and the message boxes.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using PGNucleo.Clases.Areas.PGBuscador;

namespace PGNucleo
{
    /// <summary>A window of categories: a selector on the left switches the category panel shown.</summary>
    public class PGVentana : Form
    {
        /// <summary>False while the host only inspects the window classes.</summary>
        public static bool InicializarComponentes = true;

        protected KryptonPanel PanelCategoria1 = new KryptonPanel(), PanelCategoria2 = new KryptonPanel(), PanelCategoria3 = new KryptonPanel(),
            PanelCategoria4 = new KryptonPanel(), PanelCategoria5 = new KryptonPanel(), PanelCategoria6 = new KryptonPanel(),
            PanelCategoria7 = new KryptonPanel(), PanelCategoria8 = new KryptonPanel(), PanelCategoria9 = new KryptonPanel(),
            PanelCategoria10 = new KryptonPanel(), PanelCategoria11 = new KryptonPanel(), PanelCategoria12 = new KryptonPanel(),
            PanelCategoria13 = new KryptonPanel(), PanelCategoria14 = new KryptonPanel(), PanelCategoria15 = new KryptonPanel(),
            PanelCategoria16 = new KryptonPanel(), PanelCategoria17 = new KryptonPanel(), PanelCategoria18 = new KryptonPanel(),
            PanelCategoria19 = new KryptonPanel(), PanelCategoria20 = new KryptonPanel(), _PanelFondo = new KryptonPanel();

        private readonly FlowLayoutPanel _Selector = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 170, FlowDirection = FlowDirection.TopDown, BackColor = Color.FromArgb(221, 231, 245), Visible = false };
        private readonly KryptonHeader _Cabecera = new KryptonHeader { Dock = DockStyle.Top, Height = 46 };
        private PGCategoriaVentana _CategoriaSeleccionada;

        public PGVentana()
        {
            _PanelFondo.Dock = DockStyle.Fill;
            foreach (KryptonPanel panel in new[] { PanelCategoria1, PanelCategoria2, PanelCategoria3, PanelCategoria4, PanelCategoria5,
                PanelCategoria6, PanelCategoria7, PanelCategoria8, PanelCategoria9, PanelCategoria10, PanelCategoria11, PanelCategoria12,
                PanelCategoria13, PanelCategoria14, PanelCategoria15, PanelCategoria16, PanelCategoria17, PanelCategoria18, PanelCategoria19, PanelCategoria20 })
            {
                panel.Dock = DockStyle.Fill;
                panel.Visible = false;
                _PanelFondo.Controls.Add(panel);
            }
            _PanelFondo.Controls.Add(_Cabecera);
            Controls.Add(_PanelFondo);
            Controls.Add(_Selector);
        }

        public List<PGCategoriaVentana> Categorias { get; } = new List<PGCategoriaVentana>();
        public PGToolTipVentana ToolTipVentana { get; } = new PGToolTipVentana();

        public PGCategoriaVentana CategoriaSeleccionada
        {
            get { return _CategoriaSeleccionada; }
            set
            {
                _CategoriaSeleccionada = value;
                foreach (PGCategoriaVentana c in Categorias)
                {
                    c.Panel.Visible = c == value;
                    c.Pagina.BackColor = c == value ? Color.FromArgb(255, 214, 128) : SystemColors.Control;
                }
                _Cabecera.Values.Heading = value?.Titulo;
                _Cabecera.Values.Description = value?.Descripcion;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            foreach (PGCategoriaVentana c in Categorias)
            {
                PGCategoriaVentana categoria = c;
                c.Pagina.Click += (s, a) => CategoriaSeleccionada = categoria;
                _Selector.Controls.Add(c.Pagina);
            }
            _Selector.Visible = Categorias.Count > 1;
            if (CategoriaSeleccionada == null)
                CategoriaSeleccionada = Categorias.FirstOrDefault();
            base.OnLoad(e);
        }

        public class PGCategoriaVentana
        {
            private Button _Pagina;

            public string Titulo { get; set; }
            public string Descripcion { get; set; }
            public bool IncluirTituloEnDescripcion { get; set; }
            public int NumPanel { get; set; }
            public Control Panel { get; set; }
            public bool SoloLectura { get; set; }

            /// <summary>The category's entry in the window's selector.</summary>
            public Button Pagina => _Pagina ?? (_Pagina = new Button { Text = Titulo, Width = 160, Height = 40, FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft });
        }
    }

    public class PGToolTipVentana
    {
        private readonly ToolTip _ToolTip = new ToolTip();
        private readonly Dictionary<Control, string[]> _Textos = new Dictionary<Control, string[]>();

        public void SetTitulo(Control control, string titulo) { Poner(control, 0, titulo); }
        public void SetTexto(Control control, string texto) { Poner(control, 1, texto); }

        private void Poner(Control control, int i, string valor)
        {
            if (!_Textos.ContainsKey(control))
                _Textos[control] = new string[2];
            _Textos[control][i] = valor;
            _ToolTip.SetToolTip(control, string.Join(Environment.NewLine, _Textos[control].Where(t => !string.IsNullOrEmpty(t))));
        }
    }

    public interface PGIFormulario
    {
        bool PermitirMultiplesInstancias { get; }
        bool BotonNuevoActivo { get; }
        bool BotonBuscarActivo { get; }
        bool BotonGuardarActivo { get; }
        bool BotonEliminarActivo { get; }
        bool BotonActualizarActivo { get; }
        bool BotonImprimirActivo { get; }
        bool BotonDeshacerActivo { get; }
        void OnBotonNuevo();
        void OnBotonBuscar();
        void OnBotonGuardar();
        void OnBotonEliminar();
        void OnBotonActualizar();
        void OnBotonImprimir();
        void OnBotonDeshacer();
    }

    /// <summary>An apartado's window: a tool strip whose buttons the window's PGIFormulario enables and answers.</summary>
    public class PGVentanaCliente : PGVentana
    {
        private readonly ToolStrip _Herramientas = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
        private readonly Dictionary<ToolStripButton, Func<PGIFormulario, bool>> _Activo = new Dictionary<ToolStripButton, Func<PGIFormulario, bool>>();

        public PGVentanaCliente()
        {
            Boton("Nuevo", f => f.BotonNuevoActivo, f => f.OnBotonNuevo());
            Boton("Buscar", f => f.BotonBuscarActivo, f => f.OnBotonBuscar());
            Boton("Guardar", f => f.BotonGuardarActivo, f => f.OnBotonGuardar());
            Boton("Eliminar", f => f.BotonEliminarActivo, f => f.OnBotonEliminar());
            Boton("Actualizar", f => f.BotonActualizarActivo, f => f.OnBotonActualizar());
            Boton("Imprimir", f => f.BotonImprimirActivo, f => f.OnBotonImprimir());
            Boton("Deshacer", f => f.BotonDeshacerActivo, f => f.OnBotonDeshacer());
            Controls.Add(_Herramientas);
            _PanelFondo.BringToFront();
        }

        private void Boton(string texto, Func<PGIFormulario, bool> activo, Action<PGIFormulario> accion)
        {
            ToolStripButton boton = new ToolStripButton(texto) { Name = "_Boton" + texto };
            boton.Click += (s, e) =>
            {
                accion((PGIFormulario)this);
                ActualizarBotones();
            };
            _Activo[boton] = activo;
            _Herramientas.Items.Add(boton);
        }

        public void ActualizarBotones()
        {
            PGIFormulario formulario = this as PGIFormulario;
            foreach (var b in _Activo)
                b.Key.Enabled = formulario != null && b.Value(formulario);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ActualizarBotones();
        }
    }

    public interface PGIFormularioEntidad
    {
        Type ClaseEntidad { get; }
        void EscribirDatosEnControles();
        void LeerDatosDeControles();
        bool ValidarControles();
    }

    /// <summary>An entity held in its own data context.</summary>
    public abstract class PGEntidadBD
    {
        public BD.BDDataContext DC { get; internal set; } = new BD.BDDataContext();
        public abstract void NuevoBD();
        public abstract void CargarBD(int id);
        public abstract int? ID { get; }
        public abstract PGConfigBuscador ConfiguracionBuscador { get; }
        public abstract bool Eliminar(int id);
        public virtual void Validar() { }
        public abstract string NombreTipo { get; }
        public abstract string NombreElemento { get; }
    }

    /// <summary>A window over one entity: new, search, save, delete and refresh through the tool strip.</summary>
    public class PGVentanaEntidad : PGVentanaCliente, PGIFormulario
    {
        private PGEntidadBD _Entidad;
        private bool _Cargada, _ConElemento;

        public PGEntidadBD Entidad => _Entidad ?? (_Entidad = (PGEntidadBD)Activator.CreateInstance(Formulario.ClaseEntidad));
        private PGIFormularioEntidad Formulario => (PGIFormularioEntidad)this;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _Cargada = true;
            if (_ConElemento)
                Escribir();
            else
                Nuevo();
        }

        private void Escribir()
        {
            Text = Entidad.NombreTipo + (Entidad.ID > 0 ? " - " + Entidad.NombreElemento : "");
            if (_Cargada)
                Formulario.EscribirDatosEnControles();
            ActualizarBotones();
        }

        public void Nuevo()
        {
            Entidad.DC = new BD.BDDataContext();
            Entidad.NuevoBD();
            _ConElemento = true;
            Escribir();
        }

        public void Cargar(int id)
        {
            Entidad.DC = new BD.BDDataContext();
            Entidad.CargarBD(id);
            _ConElemento = true;
            Escribir();
        }

        /// <summary>Ends the edit left pending in any grid, as the host's tool strip does before a window reads its controls.</summary>
        private static void TerminarEdicion(Control control)
        {
            (control as DataGridView)?.EndEdit();
            foreach (Control hijo in control.Controls)
                TerminarEdicion(hijo);
        }

        public bool Guardar()
        {
            TerminarEdicion(this);
            Formulario.LeerDatosDeControles();
            if (!Formulario.ValidarControles())
                return false;
            try
            {
                Entidad.Validar();
                Entidad.DC.SubmitChanges();
            }
            catch (Exception ex)
            {
                PGMessageBox.Avisar(ex.Message, Entidad.NombreTipo);
                return false;
            }
            Cargar(Entidad.ID.Value);
            return true;
        }

        public virtual void Actualizar()
        {
            if (Entidad.ID > 0)
                Cargar(Entidad.ID.Value);
        }

        public bool PermitirMultiplesInstancias => false;
        public bool BotonNuevoActivo => true;
        public bool BotonBuscarActivo => true;
        public bool BotonGuardarActivo => _ConElemento;
        public bool BotonEliminarActivo => Entidad.ID > 0;
        public bool BotonActualizarActivo => Entidad.ID > 0;
        public bool BotonImprimirActivo => false;
        public bool BotonDeshacerActivo => Entidad.ID > 0;

        public void OnBotonNuevo() { Nuevo(); }

        public void OnBotonBuscar()
        {
            PGConfigBuscador config = Entidad.ConfiguracionBuscador;
            DataRow fila = PGBuscador.BuscarDataRowModal(config);
            if (fila != null)
                Cargar(Convert.ToInt32(fila[config.CampoID ?? "ID"]));
        }

        public void OnBotonGuardar() { Guardar(); }

        public void OnBotonEliminar()
        {
            if (!(Entidad.ID > 0) || !PGMessageBox.Preguntar("¿Desea eliminar " + Entidad.NombreElemento + "?", Entidad.NombreTipo))
                return;
            if (Entidad.Eliminar(Entidad.ID.Value))
                Nuevo();
        }

        public void OnBotonActualizar() { Actualizar(); }
        public void OnBotonImprimir() { }
        public void OnBotonDeshacer() { Actualizar(); }
    }

    /// <summary>A modal dialog: title and description over the child control, with Aceptar / Cancelar.</summary>
    public class PGDialogoModal : Form
    {
        private readonly KryptonHeader _Cabecera = new KryptonHeader { Dock = DockStyle.Top, Height = 56 };
        private readonly FlowLayoutPanel _Botones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        internal readonly Button Aceptar = new Button { Text = "Aceptar", Name = "Aceptar", DialogResult = DialogResult.OK };
        internal readonly Button Cancelar = new Button { Text = "Cancelar", Name = "Cancelar", DialogResult = DialogResult.Cancel };

        public PGDialogoModal()
        {
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            _Botones.Controls.Add(Cancelar);
            _Botones.Controls.Add(Aceptar);
            AcceptButton = Aceptar;
            CancelButton = Cancelar;
            Controls.Add(_Botones);
            Controls.Add(_Cabecera);
        }

        public bool Mostrar(string titulo, string descripcion, Control hijo)
        {
            Text = titulo;
            _Cabecera.Values.Heading = titulo;
            _Cabecera.Values.Description = descripcion;
            Size tam = hijo == null ? new Size(420, 30) : new Size(Math.Max(hijo.Width, 420), Math.Max(hijo.Height, 30));
            ClientSize = new Size(tam.Width, tam.Height + _Cabecera.Height + _Botones.Height);
            if (hijo != null)
            {
                hijo.Dock = DockStyle.Fill;
                Controls.Add(hijo);
                hijo.BringToFront();
            }
            return ShowDialog() == DialogResult.OK;
        }
    }

    public static class PGMessageBox
    {
        public static void Avisar(string texto, string titulo)
        {
            using (PGDialogoModal dialogo = new PGDialogoModal())
            {
                dialogo.Cancelar.Visible = false;
                dialogo.Mostrar(titulo, texto, null);
            }
        }

        public static bool Preguntar(string texto, string titulo)
        {
            using (PGDialogoModal dialogo = new PGDialogoModal())
            {
                dialogo.Aceptar.Text = "Sí";
                dialogo.Cancelar.Text = "No";
                return dialogo.Mostrar(titulo, texto, null);
            }
        }
    }
}
