/*
 * File tasks for the client: an image picker dialog, downloading a url into a file, and deleting a
 * file or everything inside a folder.
 */
using crystal.erp.desktop;
using Microsoft.Win32;
using System.IO;
using System.Net.Http;

namespace Crystal.ERP.Desktop.Helpers
{
  public static class FileHelpers
  {
    /// <summary>
    /// One HttpClient shared by all downloads.
    /// </summary>
    private static readonly HttpClient HttpClient = new HttpClient();

    public static OpenFileDialog GetOpenDialogForImage()
    {
      return new OpenFileDialog
      {
        Title = "Select an image",
        Filter = "Image files (*.png;*.jpg;*.jpeg;*.bmp)|*.png;*.jpg;*.jpeg;*.bmp",
        Multiselect = false
      };
    }

    // Saves the file at the url to the path; false when it cannot be downloaded.
    public static async Task<bool> DownloadFileAsync(string url, string path)
    {
      try
      {
        var bytes = await HttpClient.GetByteArrayAsync(url);
        // The target folder is created first; GetFullPath makes a bare file name resolve to the
        // current directory.
        var folder = Path.GetDirectoryName(Path.GetFullPath(path));
        Directory.CreateDirectory(folder);
        await File.WriteAllBytesAsync(path, bytes);
        return true;
      }
      catch (Exception ex)
      {
        // Any failure, of the download or of the write, is logged and reported as false.
        App.LogError(ex);
        return false;
      }
    }

    public static void DeleteFile(string path)
    {
      if (File.Exists(path))
        File.Delete(path);
    }

    public static void DeleteFolderContents(string path)
    {
      // A missing folder is left alone; otherwise the folder itself is kept and only what it holds
      // is deleted.
      if (!Directory.Exists(path))
        return;

      foreach (var file in Directory.GetFiles(path))
        File.Delete(file);
      foreach (var folder in Directory.GetDirectories(path))
        Directory.Delete(folder, true);
    }
  }
}
