namespace Modulo_Localizacion.Apartado_PerfilLocalizacion
{
    partial class FPerfilLocalizacion
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PGNucleo.GestorClase.CampoTexto campoTexto1 = new PGNucleo.GestorClase.CampoTexto();
            PGNucleo.GestorClase.CampoTexto campoTexto2 = new PGNucleo.GestorClase.CampoTexto();
            PGNucleo.GestorClase.OrigenDatos_Objeto origenDatos_Objeto1 = new PGNucleo.GestorClase.OrigenDatos_Objeto();
            PGNucleo.GestorClase.CampoNumero campoNumero1 = new PGNucleo.GestorClase.CampoNumero();
            PGNucleo.GestorClase.OrigenDatos_Objeto origenDatos_Objeto2 = new PGNucleo.GestorClase.OrigenDatos_Objeto();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPerfilLocalizacion));
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana1 = new PGNucleo.PGVentana.PGCategoriaVentana();
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana2 = new PGNucleo.PGVentana.PGCategoriaVentana();
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana3 = new PGNucleo.PGVentana.PGCategoriaVentana();
            this._GCPerfil = new PGNucleo.GestorClase();
            this._GCPerfilZonasObligatorias = new PGNucleo.GestorClase();
            this._PanelGestionZonasObligatorias = new PGNucleo.PGControlPanelGestion();
            this._GridZonasObligatorias = new PGNucleo.Controles.PGDataGridEnPanel();
            this._GridZonasObligatorias_IDZona = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._GridZonasObligatorias_Zona = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._GridZonasObligatorias_Tipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._GridZonasObligatorias_Calendario = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this._PanelGestionZonasNoPermitidas = new PGNucleo.PGControlPanelGestion();
            this._GridZonasNoPermitidas = new PGNucleo.Controles.PGDataGridEnPanel();
            this._GridZonasNoPermitidas_ColIDZona = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._GridZonasNoPermitidas_ColZona = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._GridZonasNoPermitidas_ColTipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._GridZonasNoPermitidas_ColTiempo = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this._GridZonasNoPermitidas_ColCalendario = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this._LBAcompañantes = new ComponentFactory.Krypton.Toolkit.KryptonCheckedListBox();
            this.kryptonHeader1 = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.kryptonWrapLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria1)).BeginInit();
            this.PanelCategoria1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria2)).BeginInit();
            this.PanelCategoria2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria3)).BeginInit();
            this.PanelCategoria3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._PanelFondo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCPerfil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCPerfilZonasObligatorias)).BeginInit();
            this._PanelGestionZonasObligatorias.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._GridZonasObligatorias)).BeginInit();
            this._PanelGestionZonasNoPermitidas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._GridZonasNoPermitidas)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelCategoria1
            // 
            this.PanelCategoria1.Controls.Add(this.kryptonHeader1);
            this.PanelCategoria1.Controls.Add(this._LBAcompañantes);
            this.PanelCategoria1.Controls.Add(this._GCPerfil);
            this.PanelCategoria1.Controls.Add(this.kryptonWrapLabel1);
            // 
            // PanelCategoria2
            // 
            this.PanelCategoria2.Controls.Add(this._PanelGestionZonasObligatorias);
            this.PanelCategoria2.Controls.Add(this._GCPerfilZonasObligatorias);
            // 
            // PanelCategoria3
            // 
            this.PanelCategoria3.Controls.Add(this._PanelGestionZonasNoPermitidas);
            // 
            // _GCPerfil
            // 
            this._GCPerfil.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCPerfil.BackColor = System.Drawing.Color.Transparent;
            campoTexto1.EnOrigenDatos = true;
            resources.ApplyResources(campoTexto1, "campoTexto1");
            campoTexto1.Nombre = "Nombre";
            campoTexto1.Obligatorio = true;
            campoTexto1.SeparacionVertical = 3;
            campoTexto1.Tag = null;
            campoTexto1.Tamano = 50;
            campoTexto1.ValorInicial = null;
            campoTexto2.Altura = 150;
            campoTexto2.EnOrigenDatos = true;
            resources.ApplyResources(campoTexto2, "campoTexto2");
            campoTexto2.MultiLinea = true;
            campoTexto2.Nombre = "Descripcion";
            campoTexto2.SeparacionVertical = 3;
            campoTexto2.Tag = null;
            campoTexto2.Tamano = 300;
            campoTexto2.ValorInicial = null;
            this._GCPerfil.Configuracion.Add(campoTexto1);
            this._GCPerfil.Configuracion.Add(campoTexto2);
            this._GCPerfil.ImagenCabecera = null;
            resources.ApplyResources(this._GCPerfil, "_GCPerfil");
            this._GCPerfil.MostrarCabecera = true;
            this._GCPerfil.MostrarColumnaChecks = false;
            this._GCPerfil.Name = "_GCPerfil";
            origenDatos_Objeto1.ClaseOrigenString = "BD.LOC_Perfil,BD";
            origenDatos_Objeto1.Objeto = null;
            this._GCPerfil.OrigenDatos = origenDatos_Objeto1;
            this._GCPerfil.SeparacionCabecera = 13;
            this._GCPerfil.SeparacionVertical = 3;
            this._GCPerfil.SoloLectura = false;
            // 
            // _GCPerfilZonasObligatorias
            // 
            this._GCPerfilZonasObligatorias.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCPerfilZonasObligatorias.BackColor = System.Drawing.Color.Transparent;
            campoNumero1.EnOrigenDatos = true;
            resources.ApplyResources(campoNumero1, "campoNumero1");
            campoNumero1.Nombre = "MaxTiempoFueraDeZonasPermitidas";
            campoNumero1.Obligatorio = true;
            campoNumero1.PermitirNegativos = false;
            campoNumero1.SeparacionVertical = 3;
            campoNumero1.Tag = null;
            campoNumero1.ValorInicial = null;
            this._GCPerfilZonasObligatorias.Configuracion.Add(campoNumero1);
            this._GCPerfilZonasObligatorias.ImagenCabecera = null;
            resources.ApplyResources(this._GCPerfilZonasObligatorias, "_GCPerfilZonasObligatorias");
            this._GCPerfilZonasObligatorias.MostrarCabecera = false;
            this._GCPerfilZonasObligatorias.MostrarColumnaChecks = false;
            this._GCPerfilZonasObligatorias.Name = "_GCPerfilZonasObligatorias";
            origenDatos_Objeto2.ClaseOrigenString = "BD.LOC_Perfil,BD";
            origenDatos_Objeto2.Objeto = null;
            this._GCPerfilZonasObligatorias.OrigenDatos = origenDatos_Objeto2;
            this._GCPerfilZonasObligatorias.SeparacionCabecera = 13;
            this._GCPerfilZonasObligatorias.SeparacionVertical = 3;
            this._GCPerfilZonasObligatorias.SoloLectura = false;
            this._GCPerfilZonasObligatorias.TamanoColumnaDatos = 75;
            // 
            // _PanelGestionZonasObligatorias
            // 
            resources.ApplyResources(this._PanelGestionZonasObligatorias, "_PanelGestionZonasObligatorias");
            this._PanelGestionZonasObligatorias.BackColor = System.Drawing.Color.Transparent;
            this._PanelGestionZonasObligatorias.BotonBajarEnabled = false;
            this._PanelGestionZonasObligatorias.BotonBajarVisible = false;
            this._PanelGestionZonasObligatorias.BotonEditarEnabled = false;
            this._PanelGestionZonasObligatorias.BotonEditarVisible = false;
            this._PanelGestionZonasObligatorias.BotonEliminarEnabled = false;
            this._PanelGestionZonasObligatorias.BotonEliminarVisible = true;
            this._PanelGestionZonasObligatorias.BotonExtra1Enabled = true;
            this._PanelGestionZonasObligatorias.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelGestionZonasObligatorias.BotonExtra1Imagen")));
            this._PanelGestionZonasObligatorias.BotonExtra1Visible = false;
            this._PanelGestionZonasObligatorias.BotonExtra2Enabled = true;
            this._PanelGestionZonasObligatorias.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelGestionZonasObligatorias.BotonExtra2Imagen")));
            this._PanelGestionZonasObligatorias.BotonExtra2Visible = false;
            this._PanelGestionZonasObligatorias.BotonNuevoEnabled = true;
            this._PanelGestionZonasObligatorias.BotonNuevoVisible = true;
            this._PanelGestionZonasObligatorias.BotonSubirEnabled = false;
            this._PanelGestionZonasObligatorias.BotonSubirVisible = false;
            this._PanelGestionZonasObligatorias.Controls.Add(this._GridZonasObligatorias);
            this._PanelGestionZonasObligatorias.Imagen = null;
            this._PanelGestionZonasObligatorias.Name = "_PanelGestionZonasObligatorias";
            this._PanelGestionZonasObligatorias.SoloLectura = false;
            this._PanelGestionZonasObligatorias.BotonEliminarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelGestionZonasObligatorias_BotonEliminarPulsado);
            this._PanelGestionZonasObligatorias.BotonNuevoPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelGestionZonasObligatorias_BotonNuevoPulsado);
            // 
            // _GridZonasObligatorias
            // 
            this._GridZonasObligatorias.AllowUserToAddRows = false;
            this._GridZonasObligatorias.AllowUserToDeleteRows = false;
            this._GridZonasObligatorias.AllowUserToResizeRows = false;
            this._GridZonasObligatorias.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this._GridZonasObligatorias.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._GridZonasObligatorias.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._GridZonasObligatorias_IDZona,
            this._GridZonasObligatorias_Zona,
            this._GridZonasObligatorias_Tipo,
            this._GridZonasObligatorias_Calendario});
            resources.ApplyResources(this._GridZonasObligatorias, "_GridZonasObligatorias");
            this._GridZonasObligatorias.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._GridZonasObligatorias.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this._GridZonasObligatorias.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundCustom1;
            this._GridZonasObligatorias.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._GridZonasObligatorias.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._GridZonasObligatorias.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._GridZonasObligatorias.MultiSelect = false;
            this._GridZonasObligatorias.Name = "_GridZonasObligatorias";
            this._GridZonasObligatorias.ReadOnly = true;
            this._GridZonasObligatorias.RowHeadersVisible = false;
            this._GridZonasObligatorias.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._GridZonasObligatorias.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // _GridZonasObligatorias_IDZona
            // 
            resources.ApplyResources(this._GridZonasObligatorias_IDZona, "_GridZonasObligatorias_IDZona");
            this._GridZonasObligatorias_IDZona.Name = "_GridZonasObligatorias_IDZona";
            this._GridZonasObligatorias_IDZona.ReadOnly = true;
            // 
            // _GridZonasObligatorias_Zona
            // 
            this._GridZonasObligatorias_Zona.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._GridZonasObligatorias_Zona.FillWeight = 30F;
            resources.ApplyResources(this._GridZonasObligatorias_Zona, "_GridZonasObligatorias_Zona");
            this._GridZonasObligatorias_Zona.Name = "_GridZonasObligatorias_Zona";
            this._GridZonasObligatorias_Zona.ReadOnly = true;
            // 
            // _GridZonasObligatorias_Tipo
            // 
            this._GridZonasObligatorias_Tipo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._GridZonasObligatorias_Tipo.FillWeight = 30F;
            resources.ApplyResources(this._GridZonasObligatorias_Tipo, "_GridZonasObligatorias_Tipo");
            this._GridZonasObligatorias_Tipo.Name = "_GridZonasObligatorias_Tipo";
            this._GridZonasObligatorias_Tipo.ReadOnly = true;
            // 
            // _GridZonasObligatorias_Calendario
            // 
            this._GridZonasObligatorias_Calendario.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._GridZonasObligatorias_Calendario.FillWeight = 40F;
            resources.ApplyResources(this._GridZonasObligatorias_Calendario, "_GridZonasObligatorias_Calendario");
            this._GridZonasObligatorias_Calendario.Name = "_GridZonasObligatorias_Calendario";
            this._GridZonasObligatorias_Calendario.ReadOnly = true;
            // 
            // _PanelGestionZonasNoPermitidas
            // 
            resources.ApplyResources(this._PanelGestionZonasNoPermitidas, "_PanelGestionZonasNoPermitidas");
            this._PanelGestionZonasNoPermitidas.BackColor = System.Drawing.Color.Transparent;
            this._PanelGestionZonasNoPermitidas.BotonBajarEnabled = true;
            this._PanelGestionZonasNoPermitidas.BotonBajarVisible = false;
            this._PanelGestionZonasNoPermitidas.BotonEditarEnabled = true;
            this._PanelGestionZonasNoPermitidas.BotonEditarVisible = false;
            this._PanelGestionZonasNoPermitidas.BotonEliminarEnabled = true;
            this._PanelGestionZonasNoPermitidas.BotonEliminarVisible = true;
            this._PanelGestionZonasNoPermitidas.BotonExtra1Enabled = true;
            this._PanelGestionZonasNoPermitidas.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelGestionZonasNoPermitidas.BotonExtra1Imagen")));
            this._PanelGestionZonasNoPermitidas.BotonExtra1Visible = false;
            this._PanelGestionZonasNoPermitidas.BotonExtra2Enabled = true;
            this._PanelGestionZonasNoPermitidas.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelGestionZonasNoPermitidas.BotonExtra2Imagen")));
            this._PanelGestionZonasNoPermitidas.BotonExtra2Visible = false;
            this._PanelGestionZonasNoPermitidas.BotonNuevoEnabled = true;
            this._PanelGestionZonasNoPermitidas.BotonNuevoVisible = true;
            this._PanelGestionZonasNoPermitidas.BotonSubirEnabled = true;
            this._PanelGestionZonasNoPermitidas.BotonSubirVisible = false;
            this._PanelGestionZonasNoPermitidas.Controls.Add(this._GridZonasNoPermitidas);
            this._PanelGestionZonasNoPermitidas.Imagen = null;
            this._PanelGestionZonasNoPermitidas.Name = "_PanelGestionZonasNoPermitidas";
            this._PanelGestionZonasNoPermitidas.SoloLectura = false;
            this._PanelGestionZonasNoPermitidas.BotonEliminarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelGestionZonasNoPermitidas_BotonEliminarPulsado);
            this._PanelGestionZonasNoPermitidas.BotonNuevoPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelGestionZonasNoPermitidas_BotonNuevoPulsado);
            // 
            // _GridZonasNoPermitidas
            // 
            this._GridZonasNoPermitidas.AllowUserToAddRows = false;
            this._GridZonasNoPermitidas.AllowUserToDeleteRows = false;
            this._GridZonasNoPermitidas.AllowUserToResizeRows = false;
            this._GridZonasNoPermitidas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this._GridZonasNoPermitidas.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._GridZonasNoPermitidas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._GridZonasNoPermitidas_ColIDZona,
            this._GridZonasNoPermitidas_ColZona,
            this._GridZonasNoPermitidas_ColTipo,
            this._GridZonasNoPermitidas_ColTiempo,
            this._GridZonasNoPermitidas_ColCalendario});
            resources.ApplyResources(this._GridZonasNoPermitidas, "_GridZonasNoPermitidas");
            this._GridZonasNoPermitidas.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._GridZonasNoPermitidas.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this._GridZonasNoPermitidas.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundCustom1;
            this._GridZonasNoPermitidas.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._GridZonasNoPermitidas.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._GridZonasNoPermitidas.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._GridZonasNoPermitidas.MultiSelect = false;
            this._GridZonasNoPermitidas.Name = "_GridZonasNoPermitidas";
            this._GridZonasNoPermitidas.ReadOnly = true;
            this._GridZonasNoPermitidas.RowHeadersVisible = false;
            this._GridZonasNoPermitidas.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._GridZonasNoPermitidas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._GridZonasNoPermitidas.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this._GridZonasNoPermitidas_CellLeave);
            this._GridZonasNoPermitidas.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this._GridZonasNoPermitidas_CellValidated);
            this._GridZonasNoPermitidas.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this._GridZonasNoPermitidas_CellValidating);
            this._GridZonasNoPermitidas.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this._GridZonasNoPermitidas_CellEndEdit);
            // 
            // _GridZonasNoPermitidas_ColIDZona
            // 
            resources.ApplyResources(this._GridZonasNoPermitidas_ColIDZona, "_GridZonasNoPermitidas_ColIDZona");
            this._GridZonasNoPermitidas_ColIDZona.Name = "_GridZonasNoPermitidas_ColIDZona";
            this._GridZonasNoPermitidas_ColIDZona.ReadOnly = true;
            // 
            // _GridZonasNoPermitidas_ColZona
            // 
            this._GridZonasNoPermitidas_ColZona.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._GridZonasNoPermitidas_ColZona.FillWeight = 30F;
            resources.ApplyResources(this._GridZonasNoPermitidas_ColZona, "_GridZonasNoPermitidas_ColZona");
            this._GridZonasNoPermitidas_ColZona.Name = "_GridZonasNoPermitidas_ColZona";
            this._GridZonasNoPermitidas_ColZona.ReadOnly = true;
            // 
            // _GridZonasNoPermitidas_ColTipo
            // 
            this._GridZonasNoPermitidas_ColTipo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._GridZonasNoPermitidas_ColTipo.FillWeight = 30F;
            resources.ApplyResources(this._GridZonasNoPermitidas_ColTipo, "_GridZonasNoPermitidas_ColTipo");
            this._GridZonasNoPermitidas_ColTipo.Name = "_GridZonasNoPermitidas_ColTipo";
            this._GridZonasNoPermitidas_ColTipo.ReadOnly = true;
            // 
            // _GridZonasNoPermitidas_ColTiempo
            // 
            this._GridZonasNoPermitidas_ColTiempo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Format = "N0";
            dataGridViewCellStyle1.NullValue = null;
            this._GridZonasNoPermitidas_ColTiempo.DefaultCellStyle = dataGridViewCellStyle1;
            this._GridZonasNoPermitidas_ColTiempo.FillWeight = 10F;
            resources.ApplyResources(this._GridZonasNoPermitidas_ColTiempo, "_GridZonasNoPermitidas_ColTiempo");
            this._GridZonasNoPermitidas_ColTiempo.MaxInputLength = 10;
            this._GridZonasNoPermitidas_ColTiempo.Name = "_GridZonasNoPermitidas_ColTiempo";
            this._GridZonasNoPermitidas_ColTiempo.ReadOnly = true;
            // 
            // _GridZonasNoPermitidas_ColCalendario
            // 
            this._GridZonasNoPermitidas_ColCalendario.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this._GridZonasNoPermitidas_ColCalendario.FillWeight = 30F;
            resources.ApplyResources(this._GridZonasNoPermitidas_ColCalendario, "_GridZonasNoPermitidas_ColCalendario");
            this._GridZonasNoPermitidas_ColCalendario.Name = "_GridZonasNoPermitidas_ColCalendario";
            this._GridZonasNoPermitidas_ColCalendario.ReadOnly = true;
            // 
            // _LBAcompañantes
            // 
            this._LBAcompañantes.CheckOnClick = true;
            resources.ApplyResources(this._LBAcompañantes, "_LBAcompañantes");
            this._LBAcompañantes.Name = "_LBAcompañantes";
            // 
            // kryptonHeader1
            // 
            resources.ApplyResources(this.kryptonHeader1, "kryptonHeader1");
            this.kryptonHeader1.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Custom2;
            this.kryptonHeader1.Name = "kryptonHeader1";
            this.kryptonHeader1.Values.Description = resources.GetString("kryptonHeader1.Values.Description");
            this.kryptonHeader1.Values.Heading = resources.GetString("kryptonHeader1.Values.Heading");
            this.kryptonHeader1.Values.Image = null;
            // 
            // kryptonWrapLabel1
            // 
            resources.ApplyResources(this.kryptonWrapLabel1, "kryptonWrapLabel1");
            this.kryptonWrapLabel1.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
            this.kryptonWrapLabel1.Name = "kryptonWrapLabel1";
            // 
            // FPerfilLocalizacion
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            resources.ApplyResources(pgCategoriaVentana1, "pgCategoriaVentana1");
            pgCategoriaVentana1.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana1.NumPanel = 0;
            pgCategoriaVentana1.Panel = this.PanelCategoria1;
            pgCategoriaVentana1.SoloLectura = false;
            resources.ApplyResources(pgCategoriaVentana2, "pgCategoriaVentana2");
            pgCategoriaVentana2.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana2.NumPanel = 1;
            pgCategoriaVentana2.Panel = this.PanelCategoria2;
            pgCategoriaVentana2.SoloLectura = false;
            resources.ApplyResources(pgCategoriaVentana3, "pgCategoriaVentana3");
            pgCategoriaVentana3.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana3.NumPanel = 2;
            pgCategoriaVentana3.Panel = this.PanelCategoria3;
            pgCategoriaVentana3.SoloLectura = false;
            this.Categorias.Add(pgCategoriaVentana1);
            this.Categorias.Add(pgCategoriaVentana2);
            this.Categorias.Add(pgCategoriaVentana3);
            this.Name = "FPerfilLocalizacion";
            this.Load += new System.EventHandler(this.FPerfilLocalizacion_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria1)).EndInit();
            this.PanelCategoria1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria2)).EndInit();
            this.PanelCategoria2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria3)).EndInit();
            this.PanelCategoria3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._PanelFondo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCPerfil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCPerfilZonasObligatorias)).EndInit();
            this._PanelGestionZonasObligatorias.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GridZonasObligatorias)).EndInit();
            this._PanelGestionZonasNoPermitidas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GridZonasNoPermitidas)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PGNucleo.GestorClase _GCPerfil;
        private PGNucleo.GestorClase _GCPerfilZonasObligatorias;
        private PGNucleo.PGControlPanelGestion _PanelGestionZonasObligatorias;
        private PGNucleo.Controles.PGDataGridEnPanel _GridZonasObligatorias;
        private PGNucleo.PGControlPanelGestion _PanelGestionZonasNoPermitidas;
        private PGNucleo.Controles.PGDataGridEnPanel _GridZonasNoPermitidas;
        private ComponentFactory.Krypton.Toolkit.KryptonHeader kryptonHeader1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckedListBox _LBAcompañantes;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel kryptonWrapLabel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn _GridZonasObligatorias_IDZona;
        private System.Windows.Forms.DataGridViewTextBoxColumn _GridZonasObligatorias_Zona;
        private System.Windows.Forms.DataGridViewTextBoxColumn _GridZonasObligatorias_Tipo;
        private System.Windows.Forms.DataGridViewComboBoxColumn _GridZonasObligatorias_Calendario;
        private System.Windows.Forms.DataGridViewTextBoxColumn _GridZonasNoPermitidas_ColIDZona;
        private System.Windows.Forms.DataGridViewTextBoxColumn _GridZonasNoPermitidas_ColZona;
        private System.Windows.Forms.DataGridViewTextBoxColumn _GridZonasNoPermitidas_ColTipo;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn _GridZonasNoPermitidas_ColTiempo;
        private System.Windows.Forms.DataGridViewComboBoxColumn _GridZonasNoPermitidas_ColCalendario;
    }
}
