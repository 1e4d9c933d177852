// Stand-in for the maker's framework PGNucleo: search configurations, the search panel and result grid shared by
// the modal search (PGBuscador) and the report viewer (PGVisorInformes). A search runs VistaSQL on the database
// with a WHERE built from the filled fields (as parameters) and ORDER BY CampoOrden.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using PGNucleo.Clases.Areas.PGBuscador;
using PGNucleo.Clases.Areas.PGConfigInforme;

namespace PGNucleo.Clases.Areas.PGConfigInforme
{
    /// <summary>The printed layout of a report (the module passes none).</summary>
    public class PGConfigInforme { }
}

namespace PGNucleo.Clases.Areas.PGBuscador
{
    public class PGConfigBuscador
    {
        public string Titulo { get; set; }
        public string Descripcion { get; set; }
        public bool BuscarAlIniciar { get; set; }
        public bool PermitirConfigurarBusqueda { get; set; }
        public bool BusquedaPorCamposActiva { get; set; }
        public List<PGCampoBusqueda> CamposBusqueda { get; } = new List<PGCampoBusqueda>();
        public List<PGCampoResultado> CamposResultado { get; } = new List<PGCampoResultado>();
        public string CampoID { get; set; }
        public string CampoOrden { get; set; }
        public bool OrdenarAscendente { get; set; } = true;

        public virtual DataTable Buscar() => new DataTable();
    }

    public class PGConfigBuscadorSQL : PGConfigBuscador
    {
        public string VistaSQL { get; set; }

        /// <summary>The rows of VistaSQL that the filled fields let through, in CampoOrden order.</summary>
        public override DataTable Buscar()
        {
            var parametros = new List<KeyValuePair<string, object>>();
            Func<object, string> parametro = valor =>
            {
                parametros.Add(new KeyValuePair<string, object>("f" + parametros.Count, valor));
                return "@f" + (parametros.Count - 1);
            };
            List<string> condiciones = CamposBusqueda.Select(c => c.Condicion("v." + c.Campo, parametro)).Where(c => c != null).ToList();
            string sql = "SELECT * FROM (" + VistaSQL + ") AS v" + (condiciones.Count == 0 ? "" : " WHERE " + string.Join(" AND ", condiciones))
                + (string.IsNullOrEmpty(CampoOrden) ? "" : " ORDER BY v." + CampoOrden + (OrdenarAscendente ? "" : " DESC"));
            DataTable tabla = BD.BDDataContext.Consultar(sql, parametros);
            foreach (string campo in CamposResultado.Select(c => c.Campo).Concat(new[] { CampoID }))
                if (campo != null && tabla.Columns.Contains(campo))
                    tabla.Columns[campo].ColumnName = campo;
            return tabla;
        }
    }

    public abstract class PGCampoBusqueda
    {
        private Control _Editor;

        protected PGCampoBusqueda(string campo, string titulo)
        {
            Campo = campo;
            Titulo = titulo;
        }

        public string Campo { get; set; }
        public string Titulo { get; set; }
        public string TextoAyuda { get; set; }

        public static PGCampoBusqueda InsertarDescripcion(PGCampoBusqueda campo, string descripcion)
        {
            campo.TextoAyuda = descripcion;
            return campo;
        }

        /// <summary>The field's editor in the search panel.</summary>
        public Control Editor => _Editor ?? (_Editor = CrearEditor());
        protected abstract Control CrearEditor();
        /// <summary>The SQL condition on the column for the editor's value, or null when the field is empty.</summary>
        internal abstract string Condicion(string columna, Func<object, string> parametro);
    }

    /// <summary>Rows whose column contains the text, whatever the case.</summary>
    public class PGCampoBusqueda_Cadena : PGCampoBusqueda
    {
        public PGCampoBusqueda_Cadena(string campo, string titulo) : base(campo, titulo) { }
        protected override Control CrearEditor() => new TextBox { Width = 160 };

        internal override string Condicion(string columna, Func<object, string> parametro)
        {
            string texto = Editor.Text.Trim();
            return texto == "" ? null : "CAST(" + columna + " AS text) ILIKE " + parametro("%" + texto.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_") + "%");
        }
    }

    /// <summary>Yes, no or either.</summary>
    public class PGCampoBusqueda_SiNo : PGCampoBusqueda
    {
        public const string Si = "Sí", No = "No";
        public PGCampoBusqueda_SiNo(string campo, string titulo) : base(campo, titulo) { }
        protected override Control CrearEditor()
        {
            ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
            combo.Items.AddRange(new object[] { "", Si, No });
            combo.SelectedIndex = 0;
            return combo;
        }

        internal override string Condicion(string columna, Func<object, string> parametro)
        {
            string valor = Editor.Text;
            return valor == "" ? null : "CAST(" + columna + " AS int) = " + parametro(valor == Si ? 1 : 0);
        }
    }

    /// <summary>From and to, each optional (its box unchecked); "to" takes in the whole day.</summary>
    public class PGCampoBusqueda_RangoFecha : PGCampoBusqueda
    {
        public PGCampoBusqueda_RangoFecha(string campo, string titulo) : base(campo, titulo) { }
        public DateTimePicker Desde => (DateTimePicker)Editor.Controls[0];
        public DateTimePicker Hasta => (DateTimePicker)Editor.Controls[1];

        protected override Control CrearEditor()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            panel.Controls.Add(new DateTimePicker { Name = "Desde", ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short, Width = 120 });
            panel.Controls.Add(new DateTimePicker { Name = "Hasta", ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short, Width = 120 });
            return panel;
        }

        internal override string Condicion(string columna, Func<object, string> parametro)
        {
            List<string> c = new List<string>();
            if (Desde.Checked)
                c.Add(columna + " >= " + parametro(Desde.Value.Date));
            if (Hasta.Checked)
                c.Add(columna + " < " + parametro(Hasta.Value.Date.AddDays(1)));
            return c.Count == 0 ? null : string.Join(" AND ", c);
        }
    }

    /// <summary>One of the rows of DataSourceSQL (DisplayMember shown, ValueMember compared), or any.</summary>
    public class PGCampoBusqueda_ComboBox : PGCampoBusqueda
    {
        public PGCampoBusqueda_ComboBox(string campo, string titulo) : base(campo, titulo) { }
        public string DataSourceSQL { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }

        protected override Control CrearEditor()
        {
            DataTable tabla = BD.BDDataContext.Consultar("SELECT * FROM (" + DataSourceSQL + ") AS d ORDER BY 1");
            tabla.Columns[DisplayMember].ColumnName = DisplayMember;
            tabla.Columns[ValueMember].ColumnName = ValueMember;
            tabla.Rows.InsertAt(tabla.NewRow(), 0);
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 140, BindingContext = new BindingContext(), DisplayMember = DisplayMember, ValueMember = ValueMember, DataSource = tabla };
        }

        internal override string Condicion(string columna, Func<object, string> parametro)
        {
            object valor = ((ComboBox)Editor).SelectedValue;
            return valor == null || valor is DBNull ? null : columna + " = " + parametro(valor);
        }
    }

    public class PGCampoResultado
    {
        public PGCampoResultado(string campo, string titulo, bool visible = true)
        {
            Campo = campo;
            Titulo = titulo;
            Visible = visible;
        }

        public string Campo { get; set; }
        public string Titulo { get; set; }
        public bool Visible { get; set; }
    }
}

namespace PGNucleo
{
    /// <summary>The modal search: the config's search panel and results, and the rows the user accepts.</summary>
    public static class PGBuscador
    {
        public static DataRow BuscarDataRowModal(PGConfigBuscador config)
        {
            return Buscar(config, false).FirstOrDefault();
        }

        public static DataRow[] BuscarDataRowsModal(PGConfigBuscador config)
        {
            return Buscar(config, true);
        }

        private static DataRow[] Buscar(PGConfigBuscador config, bool varias)
        {
            using (PGVisorInformes visor = new PGVisorInformes { MostrarBuscador = true, Seleccion = true })
            {
                visor.Resultados.MultiSelect = varias;
                visor.CargarInforme(config, null);
                if (visor.ShowDialog() != DialogResult.OK)
                    return new DataRow[0];
                return visor.Resultados.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => ((DataRowView)r.DataBoundItem).Row).ToArray();
            }
        }
    }

    /// <summary>A report: the search panel (when MostrarBuscador) over the result grid with the CamposResultado columns.</summary>
    public class PGVisorInformes : Form
    {
        private readonly KryptonHeader _Cabecera = new KryptonHeader { Dock = DockStyle.Top, Height = 50 };
        private readonly FlowLayoutPanel _PanelBusqueda = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(4) };
        private readonly FlowLayoutPanel _Botones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        private readonly Button _Aceptar = new Button { Text = "Aceptar", Name = "Aceptar", DialogResult = DialogResult.OK };
        private readonly Button _Cerrar = new Button { Text = "Cancelar", Name = "Cancelar", DialogResult = DialogResult.Cancel };
        private PGConfigBuscador _Config;

        public readonly DataGridView Resultados = new KryptonDataGridView
        {
            Name = "Resultados", Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public PGVisorInformes()
        {
            Size = new Size(900, 600);
            StartPosition = FormStartPosition.CenterParent;
            _Botones.Controls.Add(_Cerrar);
            _Botones.Controls.Add(_Aceptar);
            CancelButton = _Cerrar;
            Resultados.CellDoubleClick += (s, e) => { if (Seleccion && e.RowIndex >= 0) DialogResult = DialogResult.OK; };
            Resultados.CellFormatting += (s, e) => { if (e.Value is bool) e.Value = (bool)e.Value ? PGCampoBusqueda_SiNo.Si : PGCampoBusqueda_SiNo.No; };
            Controls.AddRange(new Control[] { Resultados, _PanelBusqueda, _Cabecera, _Botones });
        }

        public bool MostrarBuscador { get; set; }
        public bool PermitirCambiarDeInforme { get; set; }
        /// <summary>As the modal search: Aceptar returns the selected rows.</summary>
        internal bool Seleccion { get; set; }
        public string Titulo { get { return _Cabecera.Values.Heading; } set { _Cabecera.Values.Heading = value; Text = value; } }
        public string Descripcion { get { return _Cabecera.Values.Description; } set { _Cabecera.Values.Description = value; } }

        public void CargarInforme(PGConfigBuscador config, PGConfigInforme informe)
        {
            _Config = config;
            _PanelBusqueda.Controls.Clear();
            ToolTip ayuda = new ToolTip();
            foreach (PGCampoBusqueda campo in config.CamposBusqueda)
            {
                Label titulo = new Label { Text = campo.Titulo, AutoSize = true, Margin = new Padding(8, 7, 2, 0) };
                ayuda.SetToolTip(titulo, campo.TextoAyuda);
                campo.Editor.Name = campo.Campo;
                // Each title stays beside its editor when the row wraps.
                FlowLayoutPanel par = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = Padding.Empty };
                par.Controls.AddRange(new[] { titulo, campo.Editor });
                _PanelBusqueda.Controls.Add(par);
            }
            Button buscar = new Button { Text = "Buscar", Name = "Buscar" };
            buscar.Click += (s, e) => EjecutarBusqueda();
            _PanelBusqueda.Controls.Add(buscar);
            _PanelBusqueda.Visible = MostrarBuscador;
            Resultados.Columns.Clear();
            foreach (PGCampoResultado c in config.CamposResultado)
                Resultados.Columns.Add(new DataGridViewTextBoxColumn { Name = c.Campo, DataPropertyName = c.Campo, HeaderText = c.Titulo, Visible = c.Visible });
            if (!Seleccion)
                _Aceptar.Visible = false;
            _Cerrar.Text = Seleccion ? "Cancelar" : "Cerrar";
            Titulo = Titulo ?? config.Titulo;
            Descripcion = Descripcion ?? config.Descripcion;
        }

        public void EjecutarBusqueda()
        {
            Resultados.DataSource = _Config.Buscar();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_Config != null && _Config.BuscarAlIniciar)
                EjecutarBusqueda();
        }
    }
}
