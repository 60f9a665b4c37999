namespace Daltevia.Core.Contracts.Services
{
    /// <summary>
    /// Saves content to a file in a folder and reads it back.
    /// </summary>
    public interface IFileService
    {
        T Read<T>(string folderPath, string fileName);

        void Save<T>(string folderPath, string fileName, T content);
    }
}
