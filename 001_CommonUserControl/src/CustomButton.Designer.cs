using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CommonUserControl
{
    partial class CustomButton
    {
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;

        private bool _isDrawImageWhenMouseDown = false;
        public bool isDrawImageWhenMouseDown
        {
            get
            {
                return _isDrawImageWhenMouseDown;
            }
            set
            {
                _isDrawImageWhenMouseDown = value;
                Invalidate();
            }
        }


        [DefaultValue(typeof(bool), "true")]
        [Browsable(false)]
        public bool isFinishTask
        {
            get
            {
                return _isFinishTask;
            }
            set
            {
                _isFinishTask = value;
                Invalidate();
            }
        }



        [DefaultValue(typeof(bool), "false")]
        [Browsable(false)]
        public bool isClickAndReturn
        {
            get
            {
                return _isClickAndReturn;
            }
            set
            {
                _isClickAndReturn = value;
                Invalidate();

            }
        }



        [DefaultValue(typeof(bool), "false")]
        public bool isStarTaskTmp
        {
            get
            {
                return _isStarTaskTmp;
            }
            set
            {
                _isStarTaskTmp = value;
                Invalidate();
            }
        }


        [DefaultValue(typeof(bool), "false")]
        public bool isShowAnimateImage
        {
            get
            {
                return _isShowAnimateImage;
            }
            set
            {
                _isShowAnimateImage = value;
                Invalidate();
            }
        }


        /// <summary>
        /// 等待檢測是否完成
        /// </summary>
        private bool _isFinishTask = true;

        /// <summary>
        /// isClickAndReturn:=false為需要等待結果才能進行操作，=true為不管等待結果
        /// </summary>
        private bool _isClickAndReturn = false;
        /// <summary>
        /// isStarTaskTmp啟動加載等待：=false為不啟動加載等待，=true為啟動加載等待
        /// </summary>
        private bool _isStarTaskTmp = false;

        private bool _isShowAnimateImage = false;

        AnimateImage gif;

        #region 組件設計器生成的代碼

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomButton));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.picLoading = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // picLoading
            // 
            this.picLoading.Image = ((System.Drawing.Image)(resources.GetObject("picLoading.Image")));
            this.picLoading.Location = new System.Drawing.Point(0, 0);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new System.Drawing.Size(100, 50);
            this.picLoading.TabIndex = 0;
            this.picLoading.TabStop = false;
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox picLoading;

        #endregion

    }
}
