using System;
using System.Drawing;

namespace CommonUserControl
{
    /// <summary>
    /// GIF 動畫：幀變化時觸發 OnFrameChanged，Image 返回當前幀
    /// </summary>
    public class AnimateImage
    {
        private readonly Image image;
        private readonly bool canAnimate;
        private bool isPlaying = false;

        public event EventHandler<EventArgs> OnFrameChanged;

        public AnimateImage(Image gif)
        {
            image = gif;
            canAnimate = gif != null && ImageAnimator.CanAnimate(gif);
        }

        /// <summary>
        /// 當前幀
        /// </summary>
        public Image Image
        {
            get
            {
                if (isPlaying)
                {
                    lock (image)
                    {
                        ImageAnimator.UpdateFrames(image);
                    }
                }
                return image;
            }
        }

        /// <summary>
        /// 開始播放動畫（單幀圖像無需播放）
        /// </summary>
        public void Play()
        {
            if (isPlaying || !canAnimate) return;
            ImageAnimator.Animate(image, FrameChanged);
            isPlaying = true;
        }

        private void FrameChanged(object sender, EventArgs e)
        {
            if (OnFrameChanged != null) OnFrameChanged(image, e);
        }
    }
}
