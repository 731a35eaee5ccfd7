namespace MelbeTro
{
	partial class MiniFaderTrackbar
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
				bmpMiniFader.Dispose();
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
			// MiniFaderTrackbar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.DoubleClick += new System.EventHandler(this.MiniFaderTrackbar_DoubleClick);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MiniFaderTrackbar_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MiniFaderTrackbar_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MiniFaderTrackbar_MouseUp);
			this.Name = "MiniFaderTrackbar";
			this.Size = new System.Drawing.Size(37, 124);
			this.Resize += new System.EventHandler(this.MiniFaderTrackbar_Resize);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
