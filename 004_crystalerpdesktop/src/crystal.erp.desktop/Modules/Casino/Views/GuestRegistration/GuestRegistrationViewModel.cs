/*
 * Collects a new guest's details, uploads profile and document images, and submits the
 * registration to the casino API. LoadRegistrationDataAsync fills the nationality, class, group
 * and country-code lists in parallel and preselects defaults. Each upload handler posts the chosen
 * image right away and keeps the returned server path, which RegisterAsync later sends instead of
 * the file; the local FileToUpload only marks that a file was picked. RegisterAsync runs
 * IsFormValid first, then needs both stored paths before posting.
 */
using Crystal.Erp.Contracts.ApiModel.Casino.Guest;
using Crystal.Erp.Contracts.ApiModel.Casino.GuestClass;
using Crystal.Erp.Contracts.ApiModel.Casino.GuestGroup;
using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.EndPoints;
using crystal.erp.desktop.Controls;
using crystal.erp.desktop.Helpers;
using crystal.erp.desktop.Helpers.ApiHelper;
using crystal.erp.desktop.Helpers.ApiRequest;
using crystal.erp.desktop.Models.Api;
using crystal.erp.desktop.Models.Response;
using Crystal.ERP.Desktop.Helpers;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Notification.Wpf;
using Notification.Wpf.Classes;

namespace crystal.erp.desktop.Modules.Casino.Views.GuestRegistration;

public class GuestRegistrationViewModel : ObservableBase
{
    #region Fields
    /// <summary>
    /// Shown in the profile preview before any upload and restored by reset; the document title
    /// fallback below works the same way.
    /// </summary>
    private const string FALLBACK_PROFILE = "/Assets/Images/fallback_profile.png";
    private const string FALLBACK_DOCUMENT_TITLE = "Click or drag to upload";
    /// <summary>
    /// Server-side paths returned by the image upload endpoint; these, not the local files, go into
    /// the registration request.
    /// </summary>
    private string _guestTempProfilePath;
    private string _guestTempDocumentPath;
    #endregion

    #region Properties
    public string FullName { get; set; }
    /// <summary>
    /// Set by IsFormValid to flag the first missing required text field.
    /// </summary>
    public bool HasErrorOnFullName { get; set; }
    public string MobileNumber { get; set; }
    public bool HasErrorOnMobileNumber { get; set; }
    public string Address { get; set; }
    public bool HasErrorOnAddress { get; set; }
    public string BusinessProfession { get; set; }
    public ICommand RegisterCommand { get; }
    public ICommand ResetCommand { get; }
    public ICommand GenderCheckedCommand { get; }
    public ICommand UploadProfileCommand { get; }
    public ICommand UploadDocumentCommand { get; }
    public ICommand MaritalStatusCheckedCommand { get; }
    public NationalityResponseApiModel SelectedNationality { get; set; }
    public GuestClassResponseApiModel SelectedGuestClass { get; set; }
    public GuestGroupResponseApiModel SelectedGuestGroup { get; set; }
    public CountryCodeResponse SelectedCountryCode { get; set; }

    public string DocumentDisplayImage { get; set; }
    public FileToUpload ProfileImageFile { get; set; }
    public FileToUpload DocumentImageFile { get; set; }

    public string Gender { get; set; } = "Male";
    /// <summary>
    /// Both dates default to the moment the view model is created.
    /// </summary>
    public DateTime DateOfBirth { get; set; } = DateTime.Now;
    public DateTime AnniversaryDate { get; set; } = DateTime.Now;
    public string MaritalStatus { get; set; } = "Single";
    public ObservableCollection<NationalityResponseApiModel> Nationalities { get; set; } = [];
    public ObservableCollection<GuestClassResponseApiModel> GuestClass { get; set; } = [];
    public ObservableCollection<GuestGroupResponseApiModel> GuestGroups { get; set; } = [];
    public ObservableCollection<CountryCodeResponse> CountryCodes { get; set; } = [];
    public string ProfileDisplayImage { get; set; } = FALLBACK_PROFILE;
    public string DocumentTitle { get; set; } = FALLBACK_DOCUMENT_TITLE;

    #endregion
    public GuestRegistrationViewModel()
    {
        ResetCommand = new Command(HandleReset);
        RegisterCommand = new Command(async _ => await RegisterAsync());
        // Radio-style commands: the command parameter becomes the stored value directly.
        MaritalStatusCheckedCommand = new Command<string>(status => MaritalStatus = status);
        GenderCheckedCommand = new Command<string>(gender => Gender = gender);
        UploadProfileCommand = new Command(async _ => await HandleProfileUplaodAsync());
        UploadDocumentCommand = new Command(async _ => await HandleDocumentUploadAsync());
    }
    #region Command Handlers

    private async Task HandleDocumentUploadAsync()
    {
        var fileDialog = FileHelpers.GetOpenDialogForImage();

        // Cancelling or closing the dialog gives false or null, and GetValueOrDefault turns null
        // into false.
        if (fileDialog.ShowDialog().GetValueOrDefault())
        {
            // Returns without uploading when the chosen path equals the FileName held by the
            // current document file.
            if (string.Equals(fileDialog.FileName, DocumentImageFile?.FileName))
                return;

            using var file = File.OpenRead(fileDialog.FileName);
            // The stream is sent keyed by the bare file name; the response body is the server path
            // kept for RegisterAsync.
            var uploadResponse = await ApiClient.PostMultipartAsync<string>(CasinoEndPoints.GuestImageUploadEndPoint, null, new Dictionary<string, Stream> { [Path.GetFileName(fileDialog.FileName)] = file });
            // On a failed upload the previous file, path and title stay as they were.
            if (!uploadResponse.IsSuccess)
                return;
            _guestTempDocumentPath = uploadResponse.Result;

            // The file is read again into memory; IsFormValid only checks that this object exists.
            DocumentImageFile = new FileToUpload(
                name: Path.GetFileName(fileDialog.FileName),
                fileName: Path.GetFileName(fileDialog.FileName),
                content: File.ReadAllBytes(fileDialog.FileName),
                contentType: "application/octet-stream"
            );
            DocumentTitle = Path.GetFileName(fileDialog.FileName);
        }
    }

    /// <summary>
    /// Same flow as the document upload, but the preview switches to the local full path of the
    /// chosen file.
    /// </summary>
    private async Task HandleProfileUplaodAsync()
    {
        var fileDialog = FileHelpers.GetOpenDialogForImage();

        if (fileDialog.ShowDialog().GetValueOrDefault())
        {
            if (string.Equals(fileDialog.FileName, ProfileImageFile?.FileName))
                return;

            using var file = File.OpenRead(fileDialog.FileName);
            var uploadResponse = await ApiClient.PostMultipartAsync<string>(CasinoEndPoints.GuestImageUploadEndPoint, null, new Dictionary<string, Stream> { [Path.GetFileName(fileDialog.FileName)] = file });
            if (!uploadResponse.IsSuccess)
                return;
            _guestTempProfilePath = uploadResponse.Result;

            ProfileImageFile = new FileToUpload(
                name: Path.GetFileName(fileDialog.FileName),
                fileName: Path.GetFileName(fileDialog.FileName),
                content: File.ReadAllBytes(fileDialog.FileName),
                contentType: "application/octet-stream"
            );

            ProfileDisplayImage = fileDialog.FileName;
        }
    }

    private void HandleReset()
    {
        // Runs only after confirmation; clears the text inputs and picked files and restores the
        // fallback preview and title, while selections, dates, gender and marital status keep
        // their values.
        UserInterfaceHelpers.Alert("Are you sure?", "You want to reset the required fields?", "Yes", () =>
        {
            MobileNumber = Address = FullName = BusinessProfession = string.Empty;

            ProfileImageFile = DocumentImageFile = null;
            ProfileDisplayImage = FALLBACK_PROFILE;
            DocumentTitle = FALLBACK_DOCUMENT_TITLE;
        }, "No", type: AlertType.Information);
    }


    private bool IsFormValid()
    {
        // All flags are cleared first so errors from a previous attempt do not linger.
        HasErrorOnMobileNumber = HasErrorOnAddress = HasErrorOnFullName = false;

        // Checks stop at the first failure, so at most one error flag is set; e.g. with FullName
        // and Address both empty only HasErrorOnFullName becomes true. The profile image is
        // checked first and the document last.
        if (ProfileImageFile == null)
        {
            App.Notification.Show("Profile is required", "Please upload a clear profile image", NotificationType.Error, "");
            return false;
        }
        if (string.IsNullOrWhiteSpace(FullName))
        {
            HasErrorOnFullName = true;
            return false;
        }
        if (string.IsNullOrWhiteSpace(MobileNumber))
        {
            HasErrorOnMobileNumber = true;
            return false;
        }
        if (string.IsNullOrWhiteSpace(Address))
        {
            HasErrorOnAddress = true;
            return false;
        }

        if (DocumentImageFile == null)
        {
            App.Notification.Show("Document is required", "Please upload a clear document image", NotificationType.Error, "");
            return false;
        }

        return true;
    }

    private async Task RegisterAsync()
    {
        if (!IsFormValid())
            return;

        try
        {
            // IsFormValid only checks the local files; these checks require that the uploads
            // returned non-blank server paths.
            if (string.IsNullOrWhiteSpace(_guestTempProfilePath))
            {
                App.Notification.Show("Profile not found", "Please upload a valid profile image", NotificationType.Error, "");
                return;
            }
            if (string.IsNullOrWhiteSpace(_guestTempDocumentPath))
            {
                App.Notification.Show("Document not found", "Please upload a valid document image", NotificationType.Error, "");
                return;
            }

            // The selected class, group, country code and nationality are dereferenced here; if a
            // list failed to load and left its selection null, the exception is caught below and
            // only logged.
            var request = new GuestCreateRequestApiModel
            {
                Name = FullName,
                Address = Address,
                AnniversaryDate = AnniversaryDate,
                ClassId = SelectedGuestClass.ClassId,
                Gender = Gender,
                EnglishDob = DateOfBirth,
                GroupId = SelectedGuestGroup.GroupId,
                Mobile = MobileNumber,
                PhoneCode = SelectedCountryCode.DialCode,
                MaritalStatus = MaritalStatus,
                NationalityId = SelectedNationality.Id,
                Occupation = BusinessProfession,
                Profile = _guestTempProfilePath,
                Document = _guestTempDocumentPath
            };


            // Progress notification shown during the POST and disposed after it whether or not the
            // response succeeded.
            NotifierProgress<(double? Percentage, string Text, string Eta, bool? IsIndeterminate)>? progress = App.Notification.ShowProgressBar("Please wait while we register guest...", false, true);
            var response = await ApiClient.PostAsync<GuestResponseApiModel>("/Casino/api/guest", request, "application/json");

            if (response.IsSuccess)
            {
                App.Notification.Show("Success", "Guest created successfully!", NotificationType.Success);

            }
            progress.Dispose();
        }
        catch (Exception e)
        {
            App.LogError(e);
        }
    }

    #endregion


    #region Utilities
    private async Task GetCountryCodesAsync()
    {
        var response = await ApiClient.GetAsync<List<CountryCodeResponse>>("https://assets.example/countrycode.json");

        if (!response.IsSuccess)
            return;

        // Each loader replaces the whole collection instead of adding items, then picks a default;
        // FirstOrDefault leaves the selection null when nothing matches.
        CountryCodes = new ObservableCollection<CountryCodeResponse>(response.Result);
        // Preselects the entry with the hard-coded dial code.
        SelectedCountryCode = CountryCodes.FirstOrDefault(x => x.DialCode == "+91");
    }

    private async Task GetNationalitiesAsync()
    {
        var response = await ApiClient.GetAsync<List<NationalityResponseApiModel>>("https://assets.example/nationality.json");

        if (!response.IsSuccess)
            return;

        Nationalities = new ObservableCollection<NationalityResponseApiModel>(response.Result);
        // Lower-cases each name before comparing, so source casing does not matter; an entry with
        // a null Name would throw here.
        SelectedNationality = Nationalities.FirstOrDefault(x => x.Name.ToLowerInvariant() == "indian");
    }


    private async Task GetGuestGroupsAsync()
    {
        var response = await ApiClient.GetAsync<List<GuestGroupResponseApiModel>>("/Casino/api/guest-group");

        if (!response.IsSuccess)
            return;

        GuestGroups = new ObservableCollection<GuestGroupResponseApiModel>(response.Result);
        // Defaults to the first group returned; an empty list leaves it null.
        SelectedGuestGroup = GuestGroups.FirstOrDefault();
    }
    private async Task GetGuestClassAsync()
    {
        var response = await ApiClient.GetAsync<List<GuestClassResponseApiModel>>("/Casino/api/guest-class");

        if (!response.IsSuccess)
            return;

        GuestClass = new ObservableCollection<GuestClassResponseApiModel>(response.Result);
        SelectedGuestClass = GuestClass.FirstOrDefault();
    }
    #endregion

    #region Loader
    public async Task LoadRegistrationDataAsync()
    {
        // Calling the four loaders here starts them all at once, before the try block, and they
        // run concurrently.
        var tasks = new[] { GetNationalitiesAsync(), GetGuestClassAsync(), GetGuestGroupsAsync(), GetCountryCodesAsync() };
        var task = Task.WhenAll(tasks);
        // DataLoaded is set only when no loader throws; a loader with an unsuccessful response
        // just returns, so it still counts as loaded with its list left empty. On failure,
        // task.Exception holds every loader's fault, not just the first one rethrown by await.
        try
        {
            // Update UI state
            IsBusy = true;
            // Get data
            await task;
            // Update the Data loaded
            DataLoaded = true;
        }
        catch (Exception e)
        {
            // log exception
            if (task.Exception != null) App.LogError(task.Exception);
            else App.LogError(e);
        }
        finally
        {
            IsBusy = false;
        }
    }
    #endregion
}
