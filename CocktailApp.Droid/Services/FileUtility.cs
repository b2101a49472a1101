using System.IO;
using Android.App;
using Android.Content;
using Android.Support.V4.Content;
using CocktailApp.Services;

namespace CocktailApp.Droid.Services
{
    // Files in the app's own storage (personal) and its folder on the shared storage (external).
    public class FileUtility : IFileUtility
    {
        public string GetPersonalFolder() => Application.Context.FilesDir.AbsolutePath;

        public string GetExternalFolder() => Application.Context.GetExternalFilesDir(null).AbsolutePath;

        public string GetDirectorySeparator() => Path.DirectorySeparatorChar.ToString();

        public void CreateFolder(string path) => Directory.CreateDirectory(path);

        public void SaveFile(string path, byte[] data, bool overwrite)
        {
            if (overwrite || !File.Exists(path))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path)); // picture/<type>/ : nothing else creates it
                File.WriteAllBytes(path, data);
            }
        }

        public byte[] GetFile(string path) => File.ReadAllBytes(path);

        // Another app reads the file through the app's FileProvider (Android 7+ lets no file:// link leave the app).
        public void OpenPDF(string path) => MainActivity.GetActivity().StartActivity(new Intent(Intent.ActionView, FileProvider.GetUriForFile(Application.Context, "fr.oblelio.cocktailapp.fileprovider", new Java.IO.File(path))).AddFlags(ActivityFlags.GrantReadUriPermission));

        public void DeleteFile(string path) => File.Delete(path);

        public void DeleteDirectory(string path)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        public string GetFileName(string path) => Path.GetFileName(path);

        public void CopyFile(string source, string destination, bool overwrite) => File.Copy(source, destination, overwrite);
    }
}
