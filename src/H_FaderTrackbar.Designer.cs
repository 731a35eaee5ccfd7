namespace MelbeTro
{
	partial class H_FaderTrackbar
	{
		/// <summary> 
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージド、アンマネージド両方のリソースを破棄する場合は true、マネージドのみを破棄する場合は false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing)
			{
				bmpFaderH.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナーで生成されたコード

		/// <summary> 
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// H_FaderTrackbar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.DoubleClick += new System.EventHandler(this.H_FaderTrackbar_DoubleClick);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.H_FaderTrackbar_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.H_FaderTrackbar_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.H_FaderTrackbar_MouseUp);
			this.Name = "H_FaderTrackbar";
			this.Size = new System.Drawing.Size(182, 23);
			this.Resize += new System.EventHandler(this.H_FaderTrackbar_Resize);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
