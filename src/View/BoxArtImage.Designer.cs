namespace GameManager.View
{
    partial class BoxArtImage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.mnuSetImage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuResetImage = new System.Windows.Forms.ToolStripMenuItem();
            this.labNoImage = new System.Windows.Forms.Label();
            this.labRemark = new System.Windows.Forms.Label();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.picImage ) ).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // picImage
            // 
            this.picImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picImage.ContextMenuStrip = this.contextMenu;
            this.picImage.Location = new System.Drawing.Point( 0, 0 );
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size( 256, 256 );
            this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
                this.mnuSetImage,
                this.mnuResetImage} );
            this.contextMenu.Name = "contextMenuStrip1";
            this.contextMenu.Size = new System.Drawing.Size( 153, 70 );
            // 
            // mnuSetImage
            // 
            this.mnuSetImage.Name = "mnuSetImage";
            this.mnuSetImage.Size = new System.Drawing.Size( 152, 22 );
            this.mnuSetImage.Text = "设置新图片(&S)";
            this.mnuSetImage.Click += new System.EventHandler( this.mnuSetImage_Click );
            // 
            // mnuResetImage
            // 
            this.mnuResetImage.Name = "mnuResetImage";
            this.mnuResetImage.Size = new System.Drawing.Size( 152, 22 );
            this.mnuResetImage.Text = "重设图片(&R)";
            this.mnuResetImage.Click += new System.EventHandler( this.mnuResetImage_Click );
            // 
            // labNoImage
            // 
            this.labNoImage.AutoSize = true;
            this.labNoImage.ContextMenuStrip = this.contextMenu;
            this.labNoImage.Location = new System.Drawing.Point( 96, 105 );
            this.labNoImage.Name = "labNoImage";
            this.labNoImage.Size = new System.Drawing.Size( 65, 12 );
            this.labNoImage.TabIndex = 1;
            this.labNoImage.Text = "无游戏图片";
            // 
            // labRemark
            // 
            this.labRemark.AutoSize = true;
            this.labRemark.ContextMenuStrip = this.contextMenu;
            this.labRemark.Location = new System.Drawing.Point( 72, 134 );
            this.labRemark.Name = "labRemark";
            this.labRemark.Size = new System.Drawing.Size( 113, 12 );
            this.labRemark.TabIndex = 2;
            this.labRemark.Text = "右击方框内弹出菜单";
            this.labRemark.Visible = false;
            // 
            // BoxArtImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.labRemark );
            this.Controls.Add( this.labNoImage );
            this.Controls.Add( this.picImage );
            this.Name = "BoxArtImage";
            this.Size = new System.Drawing.Size( 256, 256 );
            this.EnabledChanged += new System.EventHandler( this.BoxArtImage_EnabledChanged );
            ( ( System.ComponentModel.ISupportInitialize ) ( this.picImage ) ).EndInit();
            this.contextMenu.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Label labNoImage;
        private System.Windows.Forms.Label labRemark;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuSetImage;
        private System.Windows.Forms.ToolStripMenuItem mnuResetImage;
    }
}
