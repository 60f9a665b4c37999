using System.IO;
using System.Text.Json;

using Daltevia.Core.Contracts.Services;

namespace Daltevia.Core.Services
{
    /// <summary>
    /// Keeps the content as JSON. Reading a file that does not exist gives default.
    /// </summary>
    public class FileService : IFileService
    {
        public T Read<T>(string folderPath, string fileName)
        {
            var path = Path.Combine(folderPath, fileName);
            return File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path)) : default;
        }

        public void Save<T>(string folderPath, string fileName, T content)
        {
            Directory.CreateDirectory(folderPath);
            File.WriteAllText(Path.Combine(folderPath, fileName), JsonSerializer.Serialize(content));
        }
    }
}
