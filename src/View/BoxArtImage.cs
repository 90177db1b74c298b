/*
 * User control that shows a box-art image with placeholder labels and a context menu to choose or
 * clear the picture. The ImageLocation setter switches the no-image label to match the path and
 * clears the picture when the path is empty. The menu handlers either load a file picked in a
 * dialog or reset through that setter. The hint label labRemark appears only while no image is
 * shown and the control is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GameManager.View
{
    public partial class BoxArtImage : UserControl
    {
        public BoxArtImage()
        {
            InitializeComponent();
            // The hint label starts visible only when the control is enabled.
            labRemark.Visible = this.Enabled;
        }

        /// <summary>
        ///     获取或设置呈现的图片路径
        /// </summary>
        public string ImageLocation
        {
            get { return picImage.ImageLocation; }
            set
            {
                //标签提示不显示图片与有无图片有关
                labNoImage.Visible = string.IsNullOrEmpty( value );

                //设置图片
                picImage.ImageLocation = value;
                // Mono不会因空路径清除异步载入的图片,在此一并清除
                if( string.IsNullOrEmpty( value ) )
                {
                    picImage.Image = null;
                }
            }
        }

        private void BoxArtImage_EnabledChanged( object sender, EventArgs e )
        {
            // The hint is toggled only while no image is present, so it never appears over a
            // loaded picture.
            if( picImage.Image == null )
            {
                labRemark.Visible = this.Enabled;
            }
        }

        private void mnuSetImage_Click( object sender, EventArgs e )
        {
            var dlg = new OpenFileDialog();
            dlg.AddExtension = false;
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;
            dlg.Filter = "图像文件(*.jpg;*.jpeg;*bmp;*png)|*.jpg;*.jpeg;*bmp;*png|" +
                         "JPG文件(*.jpg;*.jpeg)|*jpg;*jpeg|" +
                         "BMP文件(*.bmp)|*.bmp|" +
                         "PNG文件(*.png)|*.png";
            dlg.FilterIndex = 0;
            dlg.Multiselect = false;
            dlg.ShowReadOnly = false;
            dlg.Title = "选择游戏图片文件";

            // A cancelled dialog leaves the image and labels unchanged.
            if( dlg.ShowDialog(this) != DialogResult.OK )
            {
                return;
            }

            labNoImage.Visible = false;
            labRemark.Visible = false;
            // Sets the PictureBox directly rather than through the ImageLocation setter, which is
            // why both labels are hidden by hand just above.
            picImage.ImageLocation = dlg.FileName;
        }

        private void mnuResetImage_Click( object sender, EventArgs e )
        {
            ImageLocation = string.Empty;
            // Shown after a reset whatever the Enabled state is, unlike the EnabledChanged
            // handler.
            labRemark.Visible = true;
        }
    }
}
