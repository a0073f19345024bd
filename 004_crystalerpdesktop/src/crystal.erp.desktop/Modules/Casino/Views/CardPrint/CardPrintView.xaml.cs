/*
 * Produces and prints both sides of a guest's membership card. When the view loads,
 * LoadCardDataAsync starts the front and back builders together. Each builder fetches the guest
 * details, downloads its images from App.BaseAddress into the CASINO_CARD_IMAGES folder and draws
 * with System.Drawing onto a 1004 × 638 bitmap at 150 dpi. The front combines the background,
 * company logo, guest photo, class name, name, padded membership number and company website; the
 * back places a QR code of the membership id. Each finished bitmap is published as an ImageSource
 * for the view and saved as a PNG, and the print commands send those saved PNGs to the shell's
 * Print verb.
 */
using Crystal.ERP.Desktop.Helpers;
using Crystal.Erp.Contracts.ApiModel.Casino.Guest;
using Crystal.Erp.Contracts.EndPoints;

using CommunityToolkit.Mvvm.ComponentModel;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Views;

using QRCoder;

using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using Application = System.Windows.Application;
using Brush = System.Drawing.Brush;
using Brushes = System.Drawing.Brushes;
using Color = System.Drawing.Color;
using FontStyle = System.Drawing.FontStyle;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace crystal.erp.desktop.Modules.Casino.Views.CardPrint;

public partial class CardPrintViewModel : ObservableBase
{
    /// <summary>
    /// Used both to request the guest details and as the text encoded in the back-side QR code.
    /// </summary>
    private readonly long _membershipId;

    [ObservableProperty]
    public partial ImageSource? FrontCardImageSource { get; set; }
    [ObservableProperty]
    public partial ImageSource? BackCardImageSource { get; set; }

    public ICommand PrintFrontCardCommand { get; }
    public ICommand PrintBackCardCommand { get; }

    /// <summary>
    /// These paths are relative, so they resolve against the process's working directory.
    /// DashboardViewModel's clear-cache command deletes the folder's contents and the logo file.
    /// </summary>
    public const string COMPANY_LOGO = "COMPANY_LOGO.png";
    public const string CASINO_CARD_FRONT = "CASINO_CARD_FRONT.png";
    public const string CASINO_CARD_BACK = "CASINO_CARD_BACK.png";
    public const string CASINO_CARD_IMAGES_ROOT_PATH = "CASINO_CARD_IMAGES";

    public CardPrintViewModel(long membershipId)
    {
        _membershipId = membershipId;
        PrintFrontCardCommand = new Command(HandleFrontCardPrint);
        PrintBackCardCommand = new Command(HandleBackCardPrint);

        // Created up front so that downloads into the folder and the PNG saves have somewhere to
        // go.
        if (!Directory.Exists(CASINO_CARD_IMAGES_ROOT_PATH))
        {
            Directory.CreateDirectory(CASINO_CARD_IMAGES_ROOT_PATH);
        }
    }

    private void HandleFrontCardPrint()
    {
        // The image source is set only after the front card has been drawn. Null means generation
        // has not finished or stopped early on a failed download.
        if (FrontCardImageSource is null)
        {
            App.Notification.Show("The card is not ready", "Please wait until the card is generated", Notification.Wpf.NotificationType.Error);
            return;
        }

        // With UseShellExecute and the Print verb, the operating system prints the saved PNG
        // through the application registered for that file type.
        var startinfo = new ProcessStartInfo
        {
            FileName = Path.Combine(CASINO_CARD_IMAGES_ROOT_PATH, CASINO_CARD_FRONT),
            UseShellExecute = true,
            Verb = "Print"
        };

        Process.Start(startinfo);
    }
    private void HandleBackCardPrint()
    {
        if (BackCardImageSource is null)
        {
            App.Notification.Show("The card is not ready", "Please wait until the card is generated", Notification.Wpf.NotificationType.Error);
            return;
        }

        var startinfo = new ProcessStartInfo
        {
            FileName = Path.Combine(CASINO_CARD_IMAGES_ROOT_PATH, CASINO_CARD_BACK),
            UseShellExecute = true,
            Verb = "Print"
        };

        Process.Start(startinfo);
    }

    private async Task GetFrontCardAsync()
    {
        var guest = await GetGuestAsync();
        // GetFileName drops the server-side folders, e.g. a photo path "uploads/guests/p1.jpg" is
        // cached as "CASINO_CARD_IMAGES/p1.jpg".
        var guestProfile = Path.Combine(CASINO_CARD_IMAGES_ROOT_PATH, Path.GetFileName(guest.Photo));
        var background = Path.Combine(CASINO_CARD_IMAGES_ROOT_PATH, Path.GetFileName(guest.MembershipCardImage.FrontImage));

        // The logo is cached and downloaded only when missing, while the background and photo
        // below are downloaded on every build. Any failed download shows a notification and
        // returns, leaving FrontCardImageSource null.
        if (!File.Exists(COMPANY_LOGO))
        {
            if (!await FileHelpers.DownloadFileAsync(App.BaseAddress + "/logo.png", COMPANY_LOGO))
            {
                App.Notification.Show("Failed to download company logo", "please try again later", Notification.Wpf.NotificationType.Error);
                return;
            }
        }

        if (!await FileHelpers.DownloadFileAsync(App.BaseAddress + "/" + guest.MembershipCardImage.FrontImage, background))
        {
            App.Notification.Show("Failed to download the guest front card", "Please try again later or contact your system administrator", Notification.Wpf.NotificationType.Error);
            return;
        }

        if (!await FileHelpers.DownloadFileAsync(App.BaseAddress + "/" + guest.Photo, guestProfile))
        {
            App.Notification.Show("Failed to download guest profile", "Please contact your adminsitrator to view error log", Notification.Wpf.NotificationType.Error);
            return;
        }

        // At 150 dpi this is about 170 × 108 mm (1004 / 150 × 25.4 and 638 / 150 × 25.4), the area
        // the millimetre coordinates below are laid out in.
        Size size = new(1004, 638);
        var _dpi = 150;

        using var backgroundImage = Image.FromFile(background);
        var bkbmp = ImageHelpers.ResizeImage(backgroundImage, size.Width, size.Height);
        var bmp = new Bitmap(bkbmp, size.Width, size.Height);
        bmp.SetResolution(_dpi, _dpi);

        var sf = StringFormat.GenericTypographic;
        var fontName = "Verdana";

        var smallFont = new System.Drawing.Font(fontName, 10);
        var mediumFont = new System.Drawing.Font(fontName, 16, FontStyle.Bold);
        var hugeFont = new System.Drawing.Font(fontName, 40, FontStyle.Bold);

        System.Drawing.SolidBrush whiteBrush = new(Color.White);

        SolidBrush darkBrush = new(Color.Black);

        using var logoOriginal = new Bitmap(COMPANY_LOGO);
        // A resolution of width × 25.4 / 30 makes the logo draw 30 mm wide whatever its pixel
        // size, because DrawImage at a point uses the image's physical size.
        var _dpiCLogo = logoOriginal.Width * 25.4f / 30;
        logoOriginal.SetResolution(_dpiCLogo, _dpiCLogo);

        using var profileOriginal = new Bitmap(guestProfile);
        // The photo is forced to 500 × 500 px and then given 500 × 14.4 / 30 = 240 dpi, so it
        // draws about 2.08 in (roughly 53 mm) square.
        var profileImage = ImageHelpers.FixedSize(profileOriginal, 500, 500);

        var _dpiCI = profileImage.Width * 14.4f / 30;
        profileImage.SetResolution(_dpiCI, _dpiCI);

        // Layout values in millimetres once PageUnit is set. The x values are offsets from the
        // left edge and from a right-hand reference at 160 mm; the y values are the rows for logo,
        // class name, name and number.
        var halfBorder = 10;
        var rBorder = 160;

        var yLogo = 15;
        var ySearch = 62;
        var yname = 78;
        var yNumber = 95;

        using (System.Drawing.Graphics G = System.Drawing.Graphics.FromImage(bmp))
        {
            G.InterpolationMode = InterpolationMode.HighQualityBicubic;
            // From here on, all drawing coordinates and measured sizes are in millimetres.
            G.PageUnit = GraphicsUnit.Millimeter;
            G.SmoothingMode = SmoothingMode.AntiAlias;

            G.DrawImage(logoOriginal, new Point(halfBorder + 20, yLogo));

            ImageHelpers.DrawBitmapWithBorder(profileImage, 3);
            // Placed at (112, 5) mm, i.e. rBorder − 48 and yLogo − 10.
            G.DrawImage(profileImage, new Point(rBorder - 48, yLogo - 10));

            var largeGuestText = $"{guest.ClassName}";
            // The measured width is subtracted from rBorder + 5, so the class name ends near 165
            // mm.
            var largeGuestTextSize = G.MeasureString(largeGuestText, hugeFont, System.Drawing.PointF.Empty, sf);
            GraphicsPath guestClassPath = new GraphicsPath();
            // G.DpiY is the bitmap's 150 dpi, so the em size is 150 × 10 / 110 ≈ 13.6, in the
            // millimetre page unit.
            guestClassPath.AddString(
                largeGuestText,       // text to draw
                hugeFont.FontFamily,  // or any other font family
                (int)FontStyle.Bold,      // font style (bold, italic, etc.)
                G.DpiY * smallFont.Size / 110,  // em size
                new Point((int)(rBorder + 5 - largeGuestTextSize.Width), ySearch),  // location where to draw text
                new StringFormat());          // set options here (e.g. center alignment)

            // Stroking first and filling second leaves the goldenrod fill on top of the black
            // outline.
            G.DrawPath(System.Drawing.Pens.Black, guestClassPath);
            G.FillPath(System.Drawing.Brushes.Goldenrod, guestClassPath);

            var fullNameText = $"{guest.Name}";
            var fullNameTextSize = G.MeasureString(fullNameText, mediumFont, System.Drawing.Point.Empty, sf);
            // Right-aligned to end at 165 mm, like the class name.
            G.DrawString(fullNameText, mediumFont, whiteBrush, new Point((int)(rBorder + 5 - fullNameTextSize.Width), yname));

            // D5 pads to at least five digits, e.g. 42 becomes "00042"; longer numbers print in
            // full.
            G.DrawString(guest.MembershipNumber.ToString("D5"), smallFont, darkBrush, new Point(halfBorder + 7, yNumber));

            var company = await CompanyHelper.GetCompanyDetailAsync();

            var website = company?.Website ?? Properties.Settings.Default.CompanyWebsite;
            try
            {
                website = new Uri(website)?.Host;
            }
            catch
            {
                // A null, relative or malformed value makes the Uri constructor throw, and the raw
                // setting is used as is.
                website = Properties.Settings.Default.CompanyWebsite;
            }

            var websiteSize = G.MeasureString(website, smallFont, PointF.Empty, sf);
            // Right-aligned to end at 160 mm on the membership-number row.
            G.DrawString(website, smallFont, whiteBrush, new Point((int)(rBorder - websiteSize.Width), yNumber));

            // The view image and the saved PNG come from the same bitmap. The PNG overwrites the
            // previous card's file at the fixed path that HandleFrontCardPrint prints.
            FrontCardImageSource = ImageHelpers.BitmapToImageSource(bmp);

            bmp.Save(Path.Combine(CASINO_CARD_IMAGES_ROOT_PATH, CASINO_CARD_FRONT), ImageFormat.Png);
        }
    }

    private async Task GetBackCardAsync()
    {
        var guest = await GetGuestAsync();
        // Only the back background is downloaded; this side needs no logo or photo.
        var background = Path.Combine(CASINO_CARD_IMAGES_ROOT_PATH, Path.GetFileName(guest.MembershipCardImage.BackImage));

        if (!await FileHelpers.DownloadFileAsync(App.BaseAddress + "/" + guest.MembershipCardImage.BackImage, background))
        {
            App.Notification.Show("Failed to downlaod back card", "Please contact your administrator", Notification.Wpf.NotificationType.Error);
            return;
        }

        Size size = new(1004, 638);
        var _dpi = 150;

        using var backgroundImage = Image.FromFile(background);
        var bkBmp = ImageHelpers.ResizeImage(backgroundImage, size.Width, size.Height);
        var bmp = new Bitmap(bkBmp, size.Width, size.Height);
        bmp.SetResolution(_dpi, _dpi);

        using (System.Drawing.Graphics G = System.Drawing.Graphics.FromImage(bmp))
        {
            QRCodeGenerator _qrGenerator = new QRCodeGenerator();
            // Encodes the membership id as decimal text with error-correction level H, the highest
            // QR level. GetGraphic(20) renders 20 pixels per module.
            QRCodeData _qrCodeData = _qrGenerator.CreateQrCode(_membershipId.ToString(), QRCodeGenerator.ECCLevel.H);
            QRCode _qrCode = new QRCode(_qrCodeData);
            var qrCodeOriginal = _qrCode.GetGraphic(20);

            // A resolution of width × 16.4 / 30 makes the code draw 30 / 16.4 ≈ 1.83 in, about 274
            // px on this 150 dpi card, whatever its pixel width.
            var _dpiCode = qrCodeOriginal.Width * 16.4f / 30;
            qrCodeOriginal.SetResolution(_dpiCode, _dpiCode);

            // No PageUnit is set on this side, so these are pixels: (502 − 125, 319 − 130) = (377,
            // 189).
            var mx = (size.Width / 2) - 125;
            var my = (size.Height / 2) - (130);
            G.DrawImage(qrCodeOriginal, new Point(mx, my));

            BackCardImageSource = ImageHelpers.BitmapToImageSource(bmp);
            // Overwrites the fixed back-card file that HandleBackCardPrint prints.
            bmp.Save(Path.Combine(CASINO_CARD_IMAGES_ROOT_PATH, CASINO_CARD_BACK), ImageFormat.Png);
        }
    }

    private async Task<GuestResponseApiModel> GetGuestAsync()
    {
        // Called separately by each builder, so one card load makes two detail requests. Result is
        // assumed non-null.
        var apiResponse = await ApiHelper.ApiClient.GetAsync<GuestResponseApiModel>(CasinoEndPoints.GuestDetailsEndPoint(_membershipId));

        return apiResponse.Result!;
    }

    public async Task LoadCardDataAsync()
    {
        // Both builders start running here, before the IsBusy check, so they go on even when that
        // check returns early. Only the awaiting, DataLoaded and logging are skipped.
        var frontTask = GetFrontCardAsync();
        var backTask = GetBackCardAsync();

        var all = Task.WhenAll(frontTask, backTask);

        if (IsBusy)
        {
            return;
        }

        try
        {
            IsBusy = true;
            await all;
            DataLoaded = true;
        }
        catch (Exception ex)
        {
            // all.Exception gathers the failures from both builders, whereas the await rethrows
            // only the first.
            if (all.Exception is not null)
            {
                App.LogError(all.Exception);
            }
            else
            {
                App.LogError(ex);
            }
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Nothing to release; the view calls this when it closes.
    /// </summary>
    public override void Dispose()
    {
    }
}

/// <summary>
/// Interaction logic for CardPrintView.xaml
/// </summary>
public partial class CardPrintView : BaseView
{
    private readonly CardPrintViewModel _vm;

    public CardPrintView(long membershipId)
    {
        InitializeComponent();
        // The view model is built from the membership id, but card generation waits for the Loaded
        // event.
        DataContext = _vm = new(membershipId);

        Loaded += CardPrintView_Loaded;
        Closing += (s, e) => { _vm.Dispose(); };
    }

    private async void CardPrintView_Loaded(object sender, RoutedEventArgs e)
    {
        // async void is the event-handler form. LoadCardDataAsync catches and logs failures
        // itself.
        await _vm.LoadCardDataAsync();
    }
}
