/*
 * Shows a free-text comment as a symbol on the logic canvas. The text lives in a hidden Label,
 * which is rendered into a bitmap that becomes the control's image. Initialize sets the label up
 * once and then calls LoadImage, which sizes the control from the label and redraws. The property
 * dialog and XML reading both change the label text, and LoadImage must run afterwards for the
 * picture to match. The label's font comes from the layout settings and is handed back to the font
 * manager on dispose.
 */
namespace ALRIRIO
{
    using CommonParts;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    public class CustomizableLogicCommentControl : CustomizableLogicSymbolControl
    {
        private const string XML_TAG_COMMENT = "Comment";
        public const string INNER_TYPE = "Comment";
        /// <summary>
        /// Holds the comment text and serves as the renderer; it is added to Controls but kept
        /// invisible, so only the bitmap drawn from it is seen.
        /// </summary>
        private Label m_label = new Label();

        public CustomizableLogicCommentControl()
        {
        }

        /// <summary>
        /// Left empty so a comment symbol gets no connectors.
        /// </summary>
        protected override void CreateConnector()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.m_label != null)
                {
                    // The font was built in Initialize from the layout's comment font, so it is
                    // handed back to the font manager before the label itself is disposed.
                    CustomizableLogicFontManager.DeleteFont(this.m_label.Font);
                    this.m_label.Dispose();
                }
                this.m_label = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the comment text is carried over to the clone.
        /// </summary>
        public override CustomizableLogicSymbolControl CreateClone() => 
            new CustomizableLogicCommentControl { Comment = this.Comment };

        private Bitmap DrawComment()
        {
            Bitmap bitmap = null;
            // Empty or null text yields a null image, which SetImage passes on to SwapImage.
            if (!string.IsNullOrEmpty(this.m_label.Text))
            {
                bitmap = new Bitmap(this.Width100, this.Height100);
                // The bitmap has the grid-rounded size, while only the label's own area is drawn
                // into its top-left corner.
                this.m_label.DrawToBitmap(bitmap, new Rectangle(Point.Empty, this.m_label.Size));
            }
            return bitmap;
        }

        public override void Initialize()
        {
            // The Contains guard lets Initialize run again without adding the label twice, while
            // the image is still rebuilt on every call.
            if (!base.Controls.Contains(this.m_label))
            {
                this.m_label.AutoSize = true;
                this.m_label.BackColor = this.BackColor;
                this.m_label.Location = Point.Empty;
                // With mnemonics off, an ampersand in the comment is drawn as literal text.
                this.m_label.UseMnemonic = false;
                this.m_label.Visible = false;
                this.m_label.Font = CustomizableLogicIni.LAYOUT.GetCommentFont().ChangeFont(this.m_label.Font);
                base.Controls.Add(this.m_label);
            }
            this.LoadImage();
        }

        public override bool IsSeatchTarget(ICustomizableLogicSearch search, out string strResultString)
        {
            strResultString = string.Empty;
            if (base.IsSeatchTarget(search, out strResultString))
            {
                return true;
            }
            if ((search.IsSearchComment && (this.m_label != null)) && CustomizableLogicFunc.SearchString(this.m_label.Text, search.SearchString))
            {
                strResultString = this.m_label.Text;
                return true;
            }
            return false;
        }

        protected override void LoadImage()
        {
            // The grid-rounded size at scale 100 is stored on the draggable first, then converted
            // with DisplayScale to the on-screen size before the bitmap is drawn.
            base.Draggable.Scale100Width = this.Width100;
            base.Draggable.Scale100Height = this.Height100;
            base.Size = (Size) CustomizableLogicFunc.Convert_ViewPoint((Point) base.Draggable.Scale100Size, base.DisplayScale);
            this.SetImage(this.DrawComment());
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            this.ShowPropertyDialog();
            base.OnDoubleClick(e);
        }

        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            if (xmlReader.Name == "Comment")
            {
                this.m_label.Text = xmlReader.ReadElementString();
            }
            else
            {
                base.ReadXmlElement(xmlReader);
            }
        }

        public override void ShowPropertyDialog()
        {
            this.ShowPropertyDialog(base.IsEditable);
        }

        public void ShowPropertyDialog(bool bEditable)
        {
            using (CustomizableLogicCommentPropertyDialog dialog = new CustomizableLogicCommentPropertyDialog(this))
            {
                // The dialog is shown even when the symbol is not editable; the image is rebuilt
                // only when it closes with OK.
                dialog.ReadOnly = !bEditable;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.LoadImage();
                }
            }
        }

        protected override void SetImage(Image newImage)
        {
            ControlFunc.SwapImage(this, newImage);
        }

        protected override void WriteXmlElement(XmlWriter xmlWriter)
        {
            base.WriteXmlElement(xmlWriter);
            xmlWriter.WriteElementString("Comment", this.m_label.Text);
        }

        public string Comment
        {
            get => 
                this.m_label.Text;
            set
            {
                this.m_label.Text = value;
            }
        }

        public override bool IsSupportProperty =>
            true;

        public override string SymbolName
        {
            get
            {
                // A locked ancestor hides the comment text behind the locked-symbol resource
                // string.
                if (this.IsAncestorLocked)
                {
                    return CustomizableLogicResources.Locked_Symbol;
                }
                return this.Comment;
            }
        }

        protected override string InnerType =>
            "Comment";

        /// <summary>
        /// Math.Max keeps the input at least 1, so an empty label of height 0 still gives the grid
        /// helper a positive value to round.
        /// </summary>
        private int Height100 =>
            CustomizableLogicFunc.GetNearyGridPoint(Math.Max(this.m_label.Height, 1), 100, true);

        private int Width100 =>
            CustomizableLogicFunc.GetNearyGridPoint(Math.Max(this.m_label.Width, 1), 100, true);
    }
}
