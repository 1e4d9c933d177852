namespace Modulo_Localizacion.MonitorLocalizacion
{
    partial class FMonitorLocalizacion
    {
        private System.ComponentModel.IContainer components = null;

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
            PGNucleo.PGTextoCompuesto.ParametrosPintado parametrosPintado1 = new PGNucleo.PGTextoCompuesto.ParametrosPintado();
            System.Drawing.StringFormat stringFormat1 = new System.Drawing.StringFormat();
            PGNucleo.PGTextoCompuesto.Apartado apartado1 = new PGNucleo.PGTextoCompuesto.Apartado();
            PGNucleo.PGTextoCompuesto.Apartado apartado2 = new PGNucleo.PGTextoCompuesto.Apartado();
            PGNucleo.PGTextoCompuesto.Apartado apartado3 = new PGNucleo.PGTextoCompuesto.Apartado();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMonitorLocalizacion));
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana1 = new PGNucleo.PGVentana.PGCategoriaVentana();
            this._HGAlarmaEnPlano = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this._CHVerClientes = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this._CHVerTrabajadores = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this._CHVerRecursos = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this._PanelPropiedades = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this._HGNavegador = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this._BPlanoPrevio = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this._BVolver = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this._VisorNavegador = new PAComun.Zonas.PAVisorPlano();
            this._HGControl = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this._CHVerRuta = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this._HPuntoRuta = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.kryptonHeader1 = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.kryptonBorderEdge1 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this._DTFechaRuta = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this._GBImagen = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this._PPBImagen = new System.Windows.Forms.PictureBox();
            this._CBElemento = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this._LCElemento = new PGNucleo.PGLabelCompuesto();
            this.kryptonWrapLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this._Visor = new PAComun.Zonas.PAVisorPlano();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria1)).BeginInit();
            this.PanelCategoria1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria3)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this._HGAlarmaEnPlano)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._HGAlarmaEnPlano.Panel)).BeginInit();
            this._HGAlarmaEnPlano.Panel.SuspendLayout();
            this._HGAlarmaEnPlano.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._PanelPropiedades)).BeginInit();
            this._PanelPropiedades.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._HGNavegador)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._HGNavegador.Panel)).BeginInit();
            this._HGNavegador.Panel.SuspendLayout();
            this._HGNavegador.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._HGControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._HGControl.Panel)).BeginInit();
            this._HGControl.Panel.SuspendLayout();
            this._HGControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._GBImagen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._GBImagen.Panel)).BeginInit();
            this._GBImagen.Panel.SuspendLayout();
            this._GBImagen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._PPBImagen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._CBElemento)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelCategoria1
            // 
            this.PanelCategoria1.Controls.Add(this._Visor);
            this.PanelCategoria1.Controls.Add(this._HGAlarmaEnPlano);
            // 
            // _HGAlarmaEnPlano
            // 
            this._HGAlarmaEnPlano.AllowButtonSpecToolTips = true;
            this._HGAlarmaEnPlano.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this._CHVerClientes,
            this._CHVerTrabajadores,
            this._CHVerRecursos});
            resources.ApplyResources(this._HGAlarmaEnPlano, "_HGAlarmaEnPlano");
            this._HGAlarmaEnPlano.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Custom1;
            this._HGAlarmaEnPlano.HeaderVisibleSecondary = false;
            this._HGAlarmaEnPlano.Name = "_HGAlarmaEnPlano";
            // 
            // _HGAlarmaEnPlano.Panel
            // 
            this._HGAlarmaEnPlano.Panel.Controls.Add(this._PanelPropiedades);
            this._HGAlarmaEnPlano.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right;
            this._HGAlarmaEnPlano.StateCommon.Border.Width = 2;
            this._HGAlarmaEnPlano.StateCommon.HeaderPrimary.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right;
            this._HGAlarmaEnPlano.StateCommon.HeaderPrimary.Border.Width = 2;
            this._HGAlarmaEnPlano.StateCommon.HeaderPrimary.Content.LongText.MultiLine = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this._HGAlarmaEnPlano.StateCommon.HeaderPrimary.Content.Padding = new System.Windows.Forms.Padding(20);
            this._HGAlarmaEnPlano.StateCommon.HeaderPrimary.Content.ShortText.MultiLine = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this._HGAlarmaEnPlano.StateCommon.HeaderPrimary.HeaderPadding = new System.Windows.Forms.Padding(0);
            this._HGAlarmaEnPlano.ValuesPrimary.Heading = resources.GetString("_HGAlarmaEnPlano.ValuesPrimary.Heading");
            this._HGAlarmaEnPlano.ValuesPrimary.Image = null;
            // 
            // _CHVerClientes
            // 
            resources.ApplyResources(this._CHVerClientes, "_CHVerClientes");
            this._CHVerClientes.UniqueName = "C8378D65074A4F6C81AAF9E0581B9087";
            this._CHVerClientes.Click += new System.EventHandler(this._CHVerClientes_Click);
            // 
            // _CHVerTrabajadores
            // 
            resources.ApplyResources(this._CHVerTrabajadores, "_CHVerTrabajadores");
            this._CHVerTrabajadores.UniqueName = "F539844E0E504ED69A8F796841080AE7";
            this._CHVerTrabajadores.Click += new System.EventHandler(this._CHVerClientes_Click);
            // 
            // _CHVerRecursos
            // 
            resources.ApplyResources(this._CHVerRecursos, "_CHVerRecursos");
            this._CHVerRecursos.UniqueName = "53FF2F711F7440DFFE8D38C07514EF5F";
            this._CHVerRecursos.Click += new System.EventHandler(this._CHVerClientes_Click);
            // 
            // _PanelPropiedades
            // 
            resources.ApplyResources(this._PanelPropiedades, "_PanelPropiedades");
            this._PanelPropiedades.Controls.Add(this._HGNavegador);
            this._PanelPropiedades.Controls.Add(this._HGControl);
            this._PanelPropiedades.Name = "_PanelPropiedades";
            // 
            // _HGNavegador
            // 
            this._HGNavegador.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this._BPlanoPrevio,
            this._BVolver});
            resources.ApplyResources(this._HGNavegador, "_HGNavegador");
            this._HGNavegador.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Custom1;
            this._HGNavegador.HeaderVisibleSecondary = false;
            this._HGNavegador.Name = "_HGNavegador";
            // 
            // _HGNavegador.Panel
            // 
            this._HGNavegador.Panel.Controls.Add(this._VisorNavegador);
            this._HGNavegador.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.LeftRight;
            this._HGNavegador.StateCommon.HeaderPrimary.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this._HGNavegador.ValuesPrimary.Heading = resources.GetString("_HGNavegador.ValuesPrimary.Heading");
            this._HGNavegador.ValuesPrimary.Image = null;
            // 
            // _BPlanoPrevio
            // 
            resources.ApplyResources(this._BPlanoPrevio, "_BPlanoPrevio");
            this._BPlanoPrevio.UniqueName = "029B4A4413EC4AAE029B4A4413EC4AAE";
            // 
            // _BVolver
            // 
            resources.ApplyResources(this._BVolver, "_BVolver");
            this._BVolver.UniqueName = "F3BF022C006E49BD4FAA4E17AC7F0CA1";
            // 
            // _VisorNavegador
            // 
            this._VisorNavegador.AutoAjustar = true;
            this._VisorNavegador.BackColor = System.Drawing.Color.White;
            this._VisorNavegador.BDZonaSeleccionada = null;
            resources.ApplyResources(this._VisorNavegador, "_VisorNavegador");
            this._VisorNavegador.MostrarBarraControles = false;
            this._VisorNavegador.Name = "_VisorNavegador";
            this._VisorNavegador.TituloVisor = "";
            // 
            // _HGControl
            // 
            resources.ApplyResources(this._HGControl, "_HGControl");
            this._HGControl.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this._HGControl.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Custom1;
            this._HGControl.HeaderVisibleSecondary = false;
            this._HGControl.Name = "_HGControl";
            // 
            // _HGControl.Panel
            // 
            this._HGControl.Panel.Controls.Add(this._CHVerRuta);
            this._HGControl.Panel.Controls.Add(this._HPuntoRuta);
            this._HGControl.Panel.Controls.Add(this.kryptonHeader1);
            this._HGControl.Panel.Controls.Add(this.kryptonBorderEdge1);
            this._HGControl.Panel.Controls.Add(this._DTFechaRuta);
            this._HGControl.Panel.Controls.Add(this._GBImagen);
            this._HGControl.Panel.Controls.Add(this._CBElemento);
            this._HGControl.Panel.Controls.Add(this._LCElemento);
            this._HGControl.Panel.Controls.Add(this.kryptonWrapLabel1);
            this._HGControl.Panel.Controls.Add(this.kryptonLabel1);
            this._HGControl.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.LeftRight;
            this._HGControl.StateCommon.HeaderPrimary.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this._HGControl.StateCommon.HeaderPrimary.Content.Padding = new System.Windows.Forms.Padding(5);
            this._HGControl.ValuesPrimary.Heading = resources.GetString("_HGControl.ValuesPrimary.Heading");
            this._HGControl.ValuesPrimary.Image = null;
            // 
            // _CHVerRuta
            // 
            resources.ApplyResources(this._CHVerRuta, "_CHVerRuta");
            this._CHVerRuta.Name = "_CHVerRuta";
            this._CHVerRuta.StateCommon.Content.LongText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this._CHVerRuta.StateCommon.Content.LongText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this._CHVerRuta.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-2);
            this._CHVerRuta.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._CHVerRuta.StateCommon.Content.ShortText.MultiLineH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this._CHVerRuta.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this._CHVerRuta.StateCommon.Content.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this._CHVerRuta.Values.Image = ((System.Drawing.Image)(resources.GetObject("_CHVerRuta.Values.Image")));
            this._CHVerRuta.Values.Text = resources.GetString("_CHVerRuta.Values.Text");
            this._CHVerRuta.CheckedChanging += new System.ComponentModel.CancelEventHandler(this._CHVerRuta_CheckedChanging);
            this._CHVerRuta.Click += new System.EventHandler(this._CHVerRuta_Click);
            // 
            // _HPuntoRuta
            // 
            resources.ApplyResources(this._HPuntoRuta, "_HPuntoRuta");
            this._HPuntoRuta.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Custom1;
            this._HPuntoRuta.Name = "_HPuntoRuta";
            this._HPuntoRuta.StateCommon.Content.LongText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this._HPuntoRuta.Values.Description = resources.GetString("_HPuntoRuta.Values.Description");
            this._HPuntoRuta.Values.Heading = resources.GetString("_HPuntoRuta.Values.Heading");
            this._HPuntoRuta.Values.Image = null;
            // 
            // kryptonHeader1
            // 
            resources.ApplyResources(this.kryptonHeader1, "kryptonHeader1");
            this.kryptonHeader1.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Custom1;
            this.kryptonHeader1.Name = "kryptonHeader1";
            this.kryptonHeader1.Values.Description = resources.GetString("kryptonHeader1.Values.Description");
            this.kryptonHeader1.Values.Heading = resources.GetString("kryptonHeader1.Values.Heading");
            this.kryptonHeader1.Values.Image = null;
            // 
            // kryptonBorderEdge1
            // 
            resources.ApplyResources(this.kryptonBorderEdge1, "kryptonBorderEdge1");
            this.kryptonBorderEdge1.Name = "kryptonBorderEdge1";
            // 
            // _DTFechaRuta
            // 
            this._DTFechaRuta.Checked = false;
            resources.ApplyResources(this._DTFechaRuta, "_DTFechaRuta");
            this._DTFechaRuta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._DTFechaRuta.Name = "_DTFechaRuta";
            this._DTFechaRuta.ShowCheckBox = true;
            this._DTFechaRuta.ShowUpDown = true;
            this._DTFechaRuta.ValueChanged += new System.EventHandler(this._DTFechaRuta_ValueChanged);
            // 
            // _GBImagen
            // 
            resources.ApplyResources(this._GBImagen, "_GBImagen");
            this._GBImagen.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlGroupBox;
            this._GBImagen.Name = "_GBImagen";
            // 
            // _GBImagen.Panel
            // 
            this._GBImagen.Panel.Controls.Add(this._PPBImagen);
            this._GBImagen.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this._GBImagen.StateCommon.Border.Rounding = 3;
            // 
            // _PPBImagen
            // 
            this._PPBImagen.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this._PPBImagen, "_PPBImagen");
            this._PPBImagen.Name = "_PPBImagen";
            this._PPBImagen.TabStop = false;
            // 
            // _CBElemento
            // 
            resources.ApplyResources(this._CBElemento, "_CBElemento");
            this._CBElemento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CBElemento.DropDownWidth = 274;
            this._CBElemento.Name = "_CBElemento";
            this._CBElemento.SelectedIndexChanged += new System.EventHandler(this._CBElemento_SelectedIndexChanged);
            this._CBElemento.DropDownClosed += new System.EventHandler(this._CBElemento_DropDownClosed);
            // 
            // _LCElemento
            // 
            this._LCElemento.BackColor = System.Drawing.Color.Transparent;
            this._LCElemento.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            resources.ApplyResources(this._LCElemento, "_LCElemento");
            this._LCElemento.Name = "_LCElemento";
            parametrosPintado1.BolaApartado = null;
            parametrosPintado1.ColorSombra = System.Drawing.Color.Black;
            parametrosPintado1.ColorTexto = System.Drawing.SystemColors.Desktop;
            parametrosPintado1.DibujarSombra = false;
            stringFormat1.Alignment = System.Drawing.StringAlignment.Near;
            stringFormat1.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat1.LineAlignment = System.Drawing.StringAlignment.Near;
            stringFormat1.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            parametrosPintado1.FormatoTexto = stringFormat1;
            parametrosPintado1.FuenteNormal = new System.Drawing.Font("Segoe UI", 8.25F);
            parametrosPintado1.FuenteTitulo = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            parametrosPintado1.MargenX = 4;
            parametrosPintado1.MargenY = 4;
            this._LCElemento.ParametrosTexto = parametrosPintado1;
            resources.ApplyResources(apartado1, "apartado1");
            apartado1.ID = "ZONA";
            resources.ApplyResources(apartado2, "apartado2");
            apartado2.ID = "FECHA";
            resources.ApplyResources(apartado3, "apartado3");
            apartado3.ID = "TAG";
            this._LCElemento.TextoCompuesto.Apartados.Add(apartado1);
            this._LCElemento.TextoCompuesto.Apartados.Add(apartado2);
            this._LCElemento.TextoCompuesto.Apartados.Add(apartado3);
            this._LCElemento.TextoCompuesto.Descripcion = resources.GetString("resource.Descripcion");
            this._LCElemento.TextoCompuesto.Tag = null;
            this._LCElemento.TextoCompuesto.Titulo = resources.GetString("resource.Titulo");
            // 
            // kryptonWrapLabel1
            // 
            resources.ApplyResources(this.kryptonWrapLabel1, "kryptonWrapLabel1");
            this.kryptonWrapLabel1.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
            this.kryptonWrapLabel1.Name = "kryptonWrapLabel1";
            // 
            // kryptonLabel1
            // 
            resources.ApplyResources(this.kryptonLabel1, "kryptonLabel1");
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.ToolTipVentana.SetTexto(this.kryptonLabel1, resources.GetString("kryptonLabel1.Texto"));
            this.ToolTipVentana.SetTitulo(this.kryptonLabel1, resources.GetString("kryptonLabel1.Titulo"));
            this.kryptonLabel1.Values.Text = resources.GetString("kryptonLabel1.Values.Text");
            // 
            // _Visor
            // 
            this._Visor.AutoAjustar = true;
            this._Visor.BackColor = System.Drawing.Color.White;
            this._Visor.BDZonaSeleccionada = null;
            resources.ApplyResources(this._Visor, "_Visor");
            this._Visor.MostrarBarraControles = true;
            this._Visor.Name = "_Visor";
            this._Visor.TituloVisor = "Planta Residentes nº 1";
            this._Visor.MouseMove += new System.Windows.Forms.MouseEventHandler(this._Visor_MouseMove);
            // 
            // FMonitorLocalizacion
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            resources.ApplyResources(pgCategoriaVentana1, "pgCategoriaVentana1");
            pgCategoriaVentana1.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana1.NumPanel = 0;
            pgCategoriaVentana1.Panel = this.PanelCategoria1;
            pgCategoriaVentana1.SoloLectura = false;
            this.Categorias.Add(pgCategoriaVentana1);
            this.Name = "FMonitorLocalizacion";
            this.Load += new System.EventHandler(this.FMonitorLocalizacion_Load);
            this.Shown += new System.EventHandler(this.FMonitorLocalizacion_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FMonitorLocalizacion_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria1)).EndInit();
            this.PanelCategoria1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria3)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this._HGAlarmaEnPlano.Panel)).EndInit();
            this._HGAlarmaEnPlano.Panel.ResumeLayout(false);
            this._HGAlarmaEnPlano.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._HGAlarmaEnPlano)).EndInit();
            this._HGAlarmaEnPlano.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._PanelPropiedades)).EndInit();
            this._PanelPropiedades.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._HGNavegador.Panel)).EndInit();
            this._HGNavegador.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._HGNavegador)).EndInit();
            this._HGNavegador.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._HGControl.Panel)).EndInit();
            this._HGControl.Panel.ResumeLayout(false);
            this._HGControl.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._HGControl)).EndInit();
            this._HGControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GBImagen.Panel)).EndInit();
            this._GBImagen.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GBImagen)).EndInit();
            this._GBImagen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._PPBImagen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._CBElemento)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup _HGAlarmaEnPlano;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel _PanelPropiedades;
        private PAComun.Zonas.PAVisorPlano _Visor;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup _HGNavegador;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup _BPlanoPrevio;
        private PAComun.Zonas.PAVisorPlano _VisorNavegador;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup _HGControl;
        private System.Windows.Forms.PictureBox _PPBImagen;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox _CBElemento;
        private PGNucleo.PGLabelCompuesto _LCElemento;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup _CHVerClientes;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup _CHVerTrabajadores;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup _CHVerRecursos;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup _GBImagen;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge1;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker _DTFechaRuta;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton _CHVerRuta;
        private ComponentFactory.Krypton.Toolkit.KryptonHeader kryptonHeader1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonHeader _HPuntoRuta;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel kryptonWrapLabel1;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup _BVolver;
    }
}
