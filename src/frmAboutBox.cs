using System;
using System.Reflection;
using System.Windows.Forms;

namespace MelbeTro
{
    /// <summary>
    /// バージョン情報。アセンブリの属性からタイトル・バージョン・著作権を表示する。
    /// </summary>
    public class frmAboutBox : Form
    {
        public frmAboutBox()
        {
            InitializeComponent();

            Assembly assembly = Assembly.GetExecutingAssembly();
            // GetCustomAttribute returns null when an attribute is absent, so both attributes have
            // to be defined on the assembly for this constructor to succeed.
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
            lblTitle.Text = title.Title;
            // Version.ToString() prints all four parts of the assembly version, for example
            // 1.2.0.0.
            lblVersion.Text = "バージョン " + assembly.GetName().Version.ToString();
            lblCopyright.Text = copyright.Copyright;
            this.Text = title.Title + " のバージョン情報";
        }

        #region Windows フォーム デザイナで生成されたコード

        private PictureBox picLogo;
        private Label lblTitle;
        private Label lblVersion;
        private Label lblCopyright;
        private Button cmdOK;

        private void InitializeComponent()
        {
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // picLogo
            // 
            this.picLogo.Image = Properties.Resources.Logo;
            this.picLogo.Location = new System.Drawing.Point(12, 12);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(96, 96);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(120, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(240, 20);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(120, 44);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(240, 20);
            // 
            // lblCopyright
            // 
            this.lblCopyright.Location = new System.Drawing.Point(120, 72);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(240, 20);
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(285, 116);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 25);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            // 
            // frmAboutBox
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(372, 153);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
