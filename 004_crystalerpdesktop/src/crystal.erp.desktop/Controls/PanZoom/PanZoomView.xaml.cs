/*
 * Shows an image from a URL in a window, with a loading indicator while the image downloads. The
 * constructor starts the download only for a URL that ValidatorHelper accepts; otherwise it shows
 * an error straight away. The download handlers turn the loader off, and on failure they also log,
 * notify and close the window. The Closing handler detaches both handlers from the bitmap.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Notification.Wpf;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Views;

namespace crystal.erp.desktop.Controls.PanZoom
{
    public partial class PanZoomView : BaseView
    {
        BitmapImage loadedImage;

        public PanZoomView(string imageSrc)
        {
            InitializeComponent();

            // Runs on every close, including the one started by a failed download.
            this.Closing += (s, e) =>
            {
                if(loadedImage is not null)
                {
                    loadedImage.DownloadCompleted -= Bitmap_DownloadCompleted;
                    loadedImage.DownloadFailed -= LoadedImage_DownloadFailed;
                }
            };

            if (ValidatorHelper.IsValidURL(imageSrc))
            {

                loadedImage = new BitmapImage(new System.Uri(imageSrc));
                loadedImage.DownloadCompleted += Bitmap_DownloadCompleted;
                loadedImage.DownloadFailed += LoadedImage_DownloadFailed;


                // The loader shows the download state at this moment; DownloadCompleted or
                // DownloadFailed switches it off later.
                Loader.IsLoading = loadedImage.IsDownloading;

                TheImage.Source = loadedImage;
            }
            else
            {
                ErrorMessage.Visibility = Visibility.Visible;
                App.Notification.Show("Error", "Failed to download image", NotificationType.Error);
            }
        }

        private void LoadedImage_DownloadFailed(object sender, ExceptionEventArgs e)
        {
            ErrorMessage.Visibility = Visibility.Visible;
            App.LogError(e.ErrorException);
            App.Notification.Show("Error", "Failed to download image", NotificationType.Error);
            Loader.IsLoading = false;
            Close();
        }

        private void Bitmap_DownloadCompleted(object sender, System.EventArgs e)
        {
            Loader.IsLoading = false;
        }
    }
}
