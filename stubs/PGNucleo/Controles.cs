// Stand-in for the maker's framework PGNucleo: the field manager GestorClase (fields bound by name to an object's
// properties), the management panel, the grid and the composed text label.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace PGNucleo
{
    /// <summary>A column of titled fields, each bound by its Nombre to a property of Objeto.</summary>
    public class GestorClase : UserControl, ISupportInitialize
    {
        private bool _Creado;

        public List<Campo> Configuracion { get; } = new List<Campo>();
        public OrigenDatos_Objeto OrigenDatos { get; set; } = new OrigenDatos_Objeto();
        public object Objeto { get { return OrigenDatos.Objeto; } set { OrigenDatos.Objeto = value; } }
        public Image ImagenCabecera { get; set; }
        public bool MostrarCabecera { get; set; }
        public bool MostrarColumnaChecks { get; set; }
        public int SeparacionCabecera { get; set; }
        public int SeparacionVertical { get; set; }
        public bool SoloLectura { get; set; }
        /// <summary>Width of the value column (0: to the right edge).</summary>
        public int TamanoColumnaDatos { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnLoad(EventArgs e)
        {
            Crear();
            base.OnLoad(e);
        }

        private void Crear()
        {
            if (_Creado)
                return;
            _Creado = true;
            int y = MostrarCabecera ? SeparacionCabecera : 0;
            foreach (Campo campo in Configuracion)
            {
                y += campo.SeparacionVertical;
                Label titulo = new Label { Text = campo.Titulo, Location = new Point(3, y + 3), Width = 140, AutoEllipsis = true };
                if (campo.Obligatorio)
                    titulo.Font = new Font(Font, FontStyle.Bold);
                Control control = campo.Control;
                control.Location = new Point(150, y);
                control.Width = TamanoColumnaDatos > 0 ? TamanoColumnaDatos : Math.Max(100, Width - 156);
                if (TamanoColumnaDatos == 0)
                    control.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                control.Enabled = !SoloLectura;
                Controls.Add(titulo);
                Controls.Add(control);
                y += control.Height + SeparacionVertical;
            }
        }

        public void EscribirDatosEnControles()
        {
            Crear();
            foreach (Campo campo in Configuracion)
            {
                if (campo.EnOrigenDatos && Objeto != null)
                    campo.Valor = Objeto.GetType().GetProperty(campo.Nombre).GetValue(Objeto);
                campo.Escribir();
            }
        }

        public void LeerDatosDeControles()
        {
            Crear();
            foreach (Campo campo in Configuracion)
            {
                campo.Leer();
                if (campo.EnOrigenDatos && Objeto != null)
                {
                    var propiedad = Objeto.GetType().GetProperty(campo.Nombre);
                    Type tipo = Nullable.GetUnderlyingType(propiedad.PropertyType) ?? propiedad.PropertyType;
                    propiedad.SetValue(Objeto, campo.Valor == null ? null : Convert.ChangeType(campo.Valor, tipo));
                }
            }
        }

        public abstract class Campo
        {
            private Control _Control;

            public string Titulo { get; set; }
            public string Nombre { get; set; }
            public bool EnOrigenDatos { get; set; }
            public bool Obligatorio { get; set; }
            public int SeparacionVertical { get; set; }
            public object Tag { get; set; }
            public object ValorInicial { get; set; }
            public object Valor { get; set; }

            internal Control Control => _Control ?? (_Control = CrearControl());
            protected abstract Control CrearControl();
            internal abstract void Escribir();
            internal abstract void Leer();
        }

        public class CampoTexto : Campo
        {
            public int Tamano { get; set; }
            public bool MultiLinea { get; set; }
            public int Altura { get; set; }

            protected override Control CrearControl()
            {
                TextBox texto = new TextBox { MaxLength = Tamano > 0 ? Tamano : 32767, Multiline = MultiLinea };
                if (MultiLinea)
                {
                    texto.Height = Altura > 0 ? Altura : 60;
                    texto.ScrollBars = ScrollBars.Vertical;
                }
                return texto;
            }

            internal override void Escribir() { Control.Text = (Valor ?? ValorInicial)?.ToString() ?? ""; }
            internal override void Leer() { Valor = Control.Text; }
        }

        public class CampoNumero : Campo
        {
            public bool PermitirNegativos { get; set; } = true;

            protected override Control CrearControl()
            {
                return new NumericUpDown { Minimum = PermitirNegativos ? int.MinValue : 0, Maximum = int.MaxValue };
            }

            internal override void Escribir()
            {
                NumericUpDown numero = (NumericUpDown)Control;
                numero.Value = Math.Max(numero.Minimum, Convert.ToDecimal(Valor ?? ValorInicial ?? 0));
            }

            internal override void Leer() { Valor = (int)((NumericUpDown)Control).Value; }
        }

        /// <summary>A button showing TextoBoton; its Click lets the caller choose the Valor, and Quitar clears it.</summary>
        public class CampoBoton : Campo
        {
            private string _TextoBoton;
            private Button _Boton;

            public CampoBoton() { }
            public CampoBoton(string titulo) { Titulo = titulo; }

            public delegate void BotonPulsado_Delegate(object sender, CampoBoton campo, EventArgs e);
            public event BotonPulsado_Delegate Click;

            public string TextoBoton
            {
                get { return _TextoBoton; }
                set { _TextoBoton = value; Control.Controls[0].Text = value; }
            }

            protected override Control CrearControl()
            {
                Panel panel = new Panel { Height = 26 };
                _Boton = new Button { Name = "CampoBoton", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
                _Boton.Click += (s, e) => Click?.Invoke(s, this, e);
                Button quitar = new Button { Name = "Quitar", Text = "×", Dock = DockStyle.Right, Width = 26 };
                quitar.Click += (s, e) =>
                {
                    Valor = null;
                    TextoBoton = "";
                };
                panel.Controls.Add(_Boton);
                panel.Controls.Add(quitar);
                return panel;
            }

            internal override void Escribir() { _Boton.Text = TextoBoton; }
            internal override void Leer() { }
        }

        public class OrigenDatos_Objeto
        {
            public string ClaseOrigenString { get; set; }
            public object Objeto { get; set; }
        }
    }

    /// <summary>A panel over a grid with a bar of management buttons; Eliminar comes on when the grid has a selected row.</summary>
    public class PGControlPanelGestion : Panel
    {
        private readonly ToolStrip _Barra = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
        private readonly ToolStripButton _Nuevo = new ToolStripButton("Nuevo") { Name = "Nuevo" }, _Editar = new ToolStripButton("Editar"),
            _Eliminar = new ToolStripButton("Eliminar") { Name = "Eliminar" }, _Subir = new ToolStripButton("Subir"), _Bajar = new ToolStripButton("Bajar"),
            _Extra1 = new ToolStripButton(), _Extra2 = new ToolStripButton();

        public delegate void Delegate_BotonPulsado(object sender);
        public event Delegate_BotonPulsado BotonNuevoPulsado;
        public event Delegate_BotonPulsado BotonEliminarPulsado;

        public PGControlPanelGestion()
        {
            _Barra.Items.AddRange(new ToolStripItem[] { _Nuevo, _Editar, _Eliminar, _Subir, _Bajar, _Extra1, _Extra2 });
            _Nuevo.Click += (s, e) => BotonNuevoPulsado?.Invoke(this);
            _Eliminar.Click += (s, e) => BotonEliminarPulsado?.Invoke(this);
            Controls.Add(_Barra);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            DataGridView grid = e.Control as DataGridView;
            if (grid == null)
                return;
            grid.BringToFront();
            grid.SelectionChanged += (s, a) => BotonEliminarEnabled = grid.SelectedRows.Count > 0;
        }

        public bool BotonNuevoEnabled { get { return _Nuevo.Enabled; } set { _Nuevo.Enabled = value; } }
        public bool BotonNuevoVisible { get { return _Nuevo.Visible; } set { _Nuevo.Visible = value; } }
        public bool BotonEditarEnabled { get { return _Editar.Enabled; } set { _Editar.Enabled = value; } }
        public bool BotonEditarVisible { get { return _Editar.Visible; } set { _Editar.Visible = value; } }
        public bool BotonEliminarEnabled { get { return _Eliminar.Enabled; } set { _Eliminar.Enabled = value; } }
        public bool BotonEliminarVisible { get { return _Eliminar.Visible; } set { _Eliminar.Visible = value; } }
        public bool BotonSubirEnabled { get { return _Subir.Enabled; } set { _Subir.Enabled = value; } }
        public bool BotonSubirVisible { get { return _Subir.Visible; } set { _Subir.Visible = value; } }
        public bool BotonBajarEnabled { get { return _Bajar.Enabled; } set { _Bajar.Enabled = value; } }
        public bool BotonBajarVisible { get { return _Bajar.Visible; } set { _Bajar.Visible = value; } }
        public bool BotonExtra1Enabled { get { return _Extra1.Enabled; } set { _Extra1.Enabled = value; } }
        public bool BotonExtra1Visible { get { return _Extra1.Visible; } set { _Extra1.Visible = value; } }
        public Image BotonExtra1Imagen { get { return _Extra1.Image; } set { _Extra1.Image = value; } }
        public bool BotonExtra2Enabled { get { return _Extra2.Enabled; } set { _Extra2.Enabled = value; } }
        public bool BotonExtra2Visible { get { return _Extra2.Visible; } set { _Extra2.Visible = value; } }
        public Image BotonExtra2Imagen { get { return _Extra2.Image; } set { _Extra2.Image = value; } }
        public Image Imagen { get; set; }
        public bool SoloLectura { get { return !_Barra.Enabled; } set { _Barra.Enabled = !value; } }
    }

    /// <summary>Title, description and titled sections (Apartados) of a composed text.</summary>
    public class PGTextoCompuesto
    {
        public string Titulo { get; set; }
        public string Descripcion { get; set; }
        public object Tag { get; set; }
        public List<Apartado> Apartados { get; } = new List<Apartado>();

        public Apartado ApartadoPorID(string id) => Apartados.FirstOrDefault(a => a.ID == id);

        public class Apartado
        {
            public string ID { get; set; }
            public string Titulo { get; set; }
            public string Valor { get; set; }
        }

        public class ParametrosPintado
        {
            public Image BolaApartado { get; set; }
            public Color ColorSombra { get; set; }
            public Color ColorTexto { get; set; }
            public bool DibujarSombra { get; set; }
            public StringFormat FormatoTexto { get; set; }
            public Font FuenteNormal { get; set; }
            public Font FuenteTitulo { get; set; }
            public int MargenX { get; set; }
            public int MargenY { get; set; }
        }

        public void Dibujar(Graphics g, Rectangle area, ParametrosPintado p)
        {
            float y = area.Top + p.MargenY, ancho = area.Width - 2 * p.MargenX;
            using (Brush brocha = new SolidBrush(p.ColorTexto))
            {
                Action<string, Font> linea = (texto, fuente) =>
                {
                    if (string.IsNullOrEmpty(texto))
                        return;
                    SizeF tam = g.MeasureString(texto, fuente, (int)ancho, p.FormatoTexto);
                    g.DrawString(texto, fuente, brocha, new RectangleF(area.Left + p.MargenX, y, ancho, tam.Height + 1), p.FormatoTexto);
                    y += tam.Height + 2;
                };
                linea(Titulo, p.FuenteTitulo);
                linea(Descripcion, p.FuenteNormal);
                foreach (Apartado a in Apartados)
                {
                    linea(a.Titulo, p.FuenteTitulo);
                    linea(a.Valor, p.FuenteNormal);
                }
            }
        }
    }

    public class PGLabelCompuesto : Control
    {
        public PGLabelCompuesto()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public PGTextoCompuesto TextoCompuesto { get; } = new PGTextoCompuesto();
        public PGTextoCompuesto.ParametrosPintado ParametrosTexto { get; set; } = new PGTextoCompuesto.ParametrosPintado { FuenteNormal = SystemFonts.DefaultFont, FuenteTitulo = SystemFonts.DefaultFont, FormatoTexto = new StringFormat() };

        protected override void OnPaint(PaintEventArgs e)
        {
            TextoCompuesto.Dibujar(e.Graphics, ClientRectangle, ParametrosTexto);
        }
    }
}

namespace PGNucleo.Controles
{
    /// <summary>Under Mono a combo cell neither shows the DisplayMember of its value nor parses the text chosen to its
    /// ValueMember, and its editor starts on the first item and follows the other editors of the same DataSource: this
    /// grid's combo cells map each way through the column's DataSource, each editor on its own binding context.</summary>
    public class PGDataGridEnPanel : KryptonDataGridView
    {
        private static object Item(DataGridViewComboBoxColumn columna, string miembro, object valor) =>
            columna == null || valor == null || string.IsNullOrEmpty(columna.ValueMember) ? null : (columna.DataSource as System.Collections.IEnumerable)?.Cast<object>()
                .FirstOrDefault(i => Equals(Convert.ToString(TypeDescriptor.GetProperties(i)[miembro].GetValue(i)), Convert.ToString(valor)));

        private DataGridViewComboBoxColumn Combo(int columna, int fila) => columna >= 0 && fila >= 0 ? Columns[columna] as DataGridViewComboBoxColumn : null;

        private class CeldaCombo : DataGridViewComboBoxCell
        {
            public override void InitializeEditingControl(int fila, object valorInicial, DataGridViewCellStyle estilo)
            {
                ComboBox combo = (ComboBox)DataGridView.EditingControl;
                combo.BindingContext = new BindingContext();
                base.InitializeEditingControl(fila, valorInicial, estilo);
                combo.SelectedIndex = combo.FindStringExact(Convert.ToString(valorInicial));
            }

            public override object ParseFormattedValue(object valor, DataGridViewCellStyle estilo, TypeConverter conversorTexto, TypeConverter conversorValor)
            {
                DataGridViewComboBoxColumn columna = (DataGridViewComboBoxColumn)OwningColumn;
                object item = Item(columna, columna.DisplayMember, valor);
                return item != null ? TypeDescriptor.GetProperties(item)[columna.ValueMember].GetValue(item) : base.ParseFormattedValue(valor, estilo, conversorTexto, conversorValor);
            }
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            if (e.Column is DataGridViewComboBoxColumn)
                e.Column.CellTemplate = new CeldaCombo();
            base.OnColumnAdded(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            DataGridViewComboBoxColumn columna = Combo(e.ColumnIndex, e.RowIndex);
            object item = Item(columna, columna?.ValueMember, e.Value);
            if (item != null)
            {
                e.Value = TypeDescriptor.GetProperties(item)[columna.DisplayMember].GetValue(item) ?? "";
                e.FormattingApplied = true;
            }
            base.OnCellFormatting(e);
        }
    }
}
