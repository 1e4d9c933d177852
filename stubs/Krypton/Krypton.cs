// Stand-in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit): each Krypton type that the module's designer
// files use, as a thin subclass of the nearest WinForms control. The StateCommon palette trees only hold their values
// (colours are applied where simple); Values show their heading, description, text and image.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum HeaderStyle { Primary, Secondary, Custom1, Custom2 }
    public enum PaletteDrawBorders { None, Top, Bottom, Left, Right, LeftRight, All }
    public enum InheritBool { Inherit, True, False }
    public enum PaletteBackStyle { PanelClient, PanelAlternate, ControlGroupBox, GridBackgroundCustom1 }
    public enum PaletteRelativeAlign { Inherit, Near, Center, Far }
    public enum ButtonCheckState { NotCheckButton, Unchecked, Checked }
    public enum DataGridViewStyle { List, Custom1 }
    public enum GridStyle { List, Custom1 }

    /// <summary>One node of a StateCommon palette tree: every branch and value that the designer files set.</summary>
    public class PaletteNodo
    {
        private readonly Action _Cambiado;
        private PaletteNodo _Border, _Back, _HeaderPrimary, _Content, _LongText, _ShortText;
        private Color _Color1, _Color2;
        public PaletteNodo(Action cambiado = null) { _Cambiado = cambiado ?? (() => { }); }
        public PaletteNodo Border => _Border ?? (_Border = new PaletteNodo(_Cambiado));
        public PaletteNodo Back => _Back ?? (_Back = new PaletteNodo(_Cambiado));
        public PaletteNodo HeaderPrimary => _HeaderPrimary ?? (_HeaderPrimary = new PaletteNodo(_Cambiado));
        public PaletteNodo Content => _Content ?? (_Content = new PaletteNodo(_Cambiado));
        public PaletteNodo LongText => _LongText ?? (_LongText = new PaletteNodo(_Cambiado));
        public PaletteNodo ShortText => _ShortText ?? (_ShortText = new PaletteNodo(_Cambiado));
        public PaletteDrawBorders DrawBorders { get; set; }
        public int Width { get; set; }
        public int Rounding { get; set; }
        public InheritBool MultiLine { get; set; }
        public PaletteRelativeAlign MultiLineH { get; set; }
        public PaletteRelativeAlign TextH { get; set; }
        public PaletteRelativeAlign TextV { get; set; }
        public Padding Padding { get; set; }
        public Padding HeaderPadding { get; set; }
        public Font Font { get; set; }
        public Color Color1 { get { return _Color1; } set { _Color1 = value; _Cambiado(); } }
        public Color Color2 { get { return _Color2; } set { _Color2 = value; _Cambiado(); } }
    }

    /// <summary>The Values of a header, label or button: what it shows.</summary>
    public class ContenidoValores
    {
        private readonly Action _Cambiado;
        private string _Heading, _Description, _Text;
        private Image _Image;
        public ContenidoValores(Action cambiado) { _Cambiado = cambiado; }
        public string Heading { get { return _Heading; } set { _Heading = value; _Cambiado(); } }
        public string Description { get { return _Description; } set { _Description = value; _Cambiado(); } }
        public string Text { get { return _Text; } set { _Text = value; _Cambiado(); } }
        public Image Image { get { return _Image; } set { _Image = value; _Cambiado(); } }
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        public KryptonPanel() { StateCommon = new PaletteNodo(Invalidate); }
        public PaletteNodo StateCommon { get; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A group: its Panel inside a border, the background a gradient of StateCommon.Back's two colours.</summary>
    public class KryptonGroup : KryptonPanel
    {
        public KryptonGroup()
        {
            Panel = new KryptonPanel { Dock = DockStyle.Fill, BackColor = Color.Transparent };
            Padding = new Padding(2);
            Controls.Add(Panel);
        }

        public KryptonPanel Panel { get; }
        public PaletteBackStyle GroupBackStyle { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            PaletteNodo back = StateCommon.Back, borde = StateCommon.Border;
            if (back.Color1.IsEmpty || back.Color2.IsEmpty || ClientSize.Height == 0)
                base.OnPaintBackground(e);
            else
                using (var brocha = new LinearGradientBrush(ClientRectangle, back.Color1, back.Color2, 90f))
                    e.Graphics.FillRectangle(brocha, ClientRectangle);
            using (var lapiz = new Pen(borde.Color1.IsEmpty ? SystemColors.ControlDark : borde.Color1, 2))
                e.Graphics.DrawRectangle(lapiz, 1, 1, Width - 2, Height - 2);
        }
    }

    /// <summary>A header: Values.Heading in bold over Values.Description, with Values.Image on the left.</summary>
    public class KryptonHeader : Control
    {
        public KryptonHeader()
        {
            Values = new ContenidoValores(Invalidate);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.FromArgb(221, 231, 245);
        }

        public ContenidoValores Values { get; }
        public HeaderStyle HeaderStyle { get; set; }
        /// <summary>
        /// StateCommon and HeaderStyle are only stored here, and the header is drawn in fixed
        /// colours and fonts. In Krypton they set its look.
        /// </summary>
        public PaletteNodo StateCommon { get; } = new PaletteNodo();

        protected override void OnPaint(PaintEventArgs e)
        {
            int x = 4;
            if (Values.Image != null)
            {
                e.Graphics.DrawImage(Values.Image, 4, (Height - 16) / 2, 16, 16);
                x += 20;
            }
            using (Font negrita = new Font(Font, FontStyle.Bold))
            {
                e.Graphics.DrawString(Values.Heading, negrita, Brushes.MidnightBlue, x, 3);
                e.Graphics.DrawString(Values.Description, Font, Brushes.MidnightBlue, new RectangleF(x, 5 + negrita.Height, Width - x, Height));
            }
        }
    }

    /// <summary>A button of a header group; one whose Checked is set toggles it on each click, before Click.</summary>
    public class ButtonSpecHeaderGroup : Component
    {
        private ButtonCheckState _Checked;
        private Image _Image;
        private string _Text, _ToolTipTitle;
        internal readonly CheckBox Boton = new CheckBox { Appearance = Appearance.Button, AutoCheck = false, Dock = DockStyle.Right, AutoSize = true, MinimumSize = new Size(44, 0) };
        internal ToolTip ToolTip;

        public ButtonSpecHeaderGroup()
        {
            Boton.Click += (s, e) => PerformClick();
        }

        public event EventHandler Click;
        public string UniqueName { get; set; }
        public ButtonCheckState Checked { get { return _Checked; } set { _Checked = value; Boton.Checked = value == ButtonCheckState.Checked; } }
        public Image Image { get { return _Image; } set { _Image = value; Boton.Image = value; } }
        public string Text { get { return _Text; } set { _Text = value; Boton.Text = value; } }
        public string ToolTipTitle { get { return _ToolTipTitle; } set { _ToolTipTitle = value; ToolTip?.SetToolTip(Boton, value); } }

        public void PerformClick()
        {
            if (Checked != ButtonCheckState.NotCheckButton)
                Checked = Checked == ButtonCheckState.Checked ? ButtonCheckState.Unchecked : ButtonCheckState.Checked;
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Only AddRange places a button in the header and hooks up its tooltip. An inherited Add or
    /// Insert just stores it, while Krypton's collection shows any button it holds.
    /// </summary>
    public class ButtonSpecHeaderGroupCollection : List<ButtonSpecHeaderGroup>
    {
        private readonly KryptonHeaderGroup _Grupo;
        internal ButtonSpecHeaderGroupCollection(KryptonHeaderGroup grupo) { _Grupo = grupo; }

        public new void AddRange(IEnumerable<ButtonSpecHeaderGroup> botones)
        {
            foreach (ButtonSpecHeaderGroup b in botones)
            {
                Add(b);
                b.ToolTip = _Grupo.ToolTip;
                // Tooltips are set whatever AllowButtonSpecToolTips holds. Krypton shows them only
                // when it is true.
                b.ToolTip.SetToolTip(b.Boton, b.ToolTipTitle);
                _Grupo.Cabecera.Controls.Add(b.Boton);
                _Grupo.Cabecera.Height = 48;
            }
        }
    }

    /// <summary>A header group: the primary header (ValuesPrimary and the ButtonSpecs) over its Panel.</summary>
    public class KryptonHeaderGroup : KryptonPanel
    {
        internal readonly KryptonHeader Cabecera = new KryptonHeader { Dock = DockStyle.Top, Height = 28 };
        internal readonly ToolTip ToolTip = new ToolTip();

        public KryptonHeaderGroup()
        {
            Panel = new KryptonPanel { Dock = DockStyle.Fill };
            ButtonSpecs = new ButtonSpecHeaderGroupCollection(this);
            Controls.Add(Panel);
            Controls.Add(Cabecera);
        }

        public KryptonPanel Panel { get; }
        public ButtonSpecHeaderGroupCollection ButtonSpecs { get; }
        public ContenidoValores ValuesPrimary => Cabecera.Values;
        public HeaderStyle HeaderStylePrimary { get; set; }
        /// <summary>
        /// Nothing reads HeaderVisibleSecondary, so no secondary header ever shows. In Krypton it
        /// is true by default and shows a second header.
        /// </summary>
        public bool HeaderVisibleSecondary { get; set; }
        public bool AllowButtonSpecToolTips { get; set; }
        public PaletteBackStyle GroupBackStyle { get; set; }
    }

    /// <summary>A check button: a click raises CheckedChanging, which may cancel, then toggles Checked, then Click.</summary>
    public class KryptonCheckButton : CheckBox
    {
        public KryptonCheckButton()
        {
            Appearance = Appearance.Button;
            AutoCheck = false;
            TextImageRelation = TextImageRelation.ImageAboveText;
            Values = new ContenidoValores(() => { Image = Values.Image; Text = Values.Text; });
        }

        public event CancelEventHandler CheckedChanging;
        public ContenidoValores Values { get; }
        public PaletteNodo StateCommon { get; } = new PaletteNodo();

        protected override void OnClick(EventArgs e)
        {
            CancelEventArgs cancelar = new CancelEventArgs();
            CheckedChanging?.Invoke(this, cancelar);
            if (!cancelar.Cancel)
                Checked = !Checked;
            base.OnClick(e);
        }
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel()
        {
            AutoSize = true;
            Values = new ContenidoValores(() => Text = Values.Text);
        }

        public ContenidoValores Values { get; }
        public PaletteNodo StateCommon { get; } = new PaletteNodo();
    }

    public class KryptonWrapLabel : Label { }

    public class KryptonBorderEdge : Control
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height / 2, Width, Height / 2);
        }
    }

    public class KryptonDateTimePicker : DateTimePicker { }

    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class KryptonCheckedListBox : CheckedListBox { }

    public class DataGridViewStyles
    {
        public DataGridViewStyle Style { get; set; }
        public PaletteBackStyle StyleBackground { get; set; }
        public GridStyle StyleColumn { get; set; }
        public GridStyle StyleDataCells { get; set; }
        public GridStyle StyleRow { get; set; }
    }

    public class KryptonDataGridView : DataGridView
    {
        /// <summary>
        /// GridStyles is only stored and changes no drawing. In Krypton it picks the palette styles
        /// of the grid.
        /// </summary>
        public DataGridViewStyles GridStyles { get; } = new DataGridViewStyles();
    }

    public class KryptonDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
        public KryptonDataGridViewTextBoxColumn() { CellTemplate = new KryptonDataGridViewTextBoxCell(); }
    }

    /// <summary>With no value type on its column it keeps the typed text, as .NET does (Mono parses the text to the type of the cell's current value).</summary>
    public class KryptonDataGridViewTextBoxCell : DataGridViewTextBoxCell
    {
        public override object ParseFormattedValue(object valor, DataGridViewCellStyle estilo, System.ComponentModel.TypeConverter conversorTexto, System.ComponentModel.TypeConverter conversorValor) =>
            OwningColumn?.ValueType == null ? valor : base.ParseFormattedValue(valor, estilo, conversorTexto, conversorValor);
    }
}
