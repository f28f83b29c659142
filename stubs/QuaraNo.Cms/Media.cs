// Stand-in for the CMS host: media files of nodes and uploaded temp files, kept on disk in the
// folder that the host's setting Cms:FilesFolder names (under the content root), else in the
// system's temp folder.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using QuaraNo.Orm;

namespace QuaraNo.Cms.Media
{
    public class MediaEntity : Entity
    {
        public int FkNode { get; set; }
        public string Filename { get; set; }
        public string Mimetype { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public bool IsDefault { get; set; }
        public bool Hidden { get; set; }
    }

    public class MediaHelper : IDisposable
    {
        private readonly string folder;
        private readonly bool temporary;

        public MediaHelper(IConfiguration configuration, IHostEnvironment environment)
        {
            var setting = configuration["Cms:FilesFolder"];
            temporary = String.IsNullOrWhiteSpace(setting);
            folder = temporary
                ? Path.Combine(Path.GetTempPath(), "QuaraNo.Cms", Guid.NewGuid().ToString("N"))
                : Path.Combine(environment.ContentRootPath, setting);
        }

        public FileInfo FileInfo(MediaEntity media)
        {
            return new FileInfo(Path.Combine(folder, "media", media.FkNode.ToString(), media.Id.ToString(), media.Filename));
        }

        public FileInfo TempFileInfo(string key, string filename)
        {
            return new FileInfo(Path.Combine(folder, "temp", key, filename));
        }

        /// <summary>The uploaded file of a temp key, or null for a key that is no upload's.</summary>
        public FileInfo TempFile(string key)
        {
            var directory = new DirectoryInfo(Path.Combine(folder, "temp", key ?? ""));
            if (key == null || !Regex.IsMatch(key, "^[0-9a-f]{32}$") || !directory.Exists)
                return null;
            return directory.GetFiles().FirstOrDefault();
        }

        /// <summary>A folder under the system's temp folder lives as long as the host.</summary>
        public void Dispose()
        {
            if (temporary && Directory.Exists(folder))
                Directory.Delete(folder, true);
        }
    }
}
