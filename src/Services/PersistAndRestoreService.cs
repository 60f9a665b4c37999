/*
 * Saves the application-wide Properties dictionary to a file under the user's local application
 * data folder and loads it back. Serialization is left to the injected file service. Both methods
 * build the same folder and file name from AppConfig, so RestoreData reads back the file that
 * PersistData wrote.
 */
using System;
using System.Collections;
using System.IO;

using Daltevia.Contracts.Services;
using Daltevia.Core.Contracts.Services;
using Daltevia.Models;

namespace Daltevia.Services
{
    public class PersistAndRestoreService : IPersistAndRestoreService
    {
        private readonly IFileService _fileService;
        private readonly AppConfig _appConfig;

        /// <summary>
        /// Resolved once per instance. The configured subfolder is appended to it on each save and
        /// each load.
        /// </summary>
        private readonly string _localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        public PersistAndRestoreService(IFileService fileService, AppConfig appConfig)
        {
            _fileService = fileService;
            _appConfig = appConfig;
        }

        public void PersistData()
        {
            if (App.Current.Properties != null)
            {
                var folderPath = Path.Combine(_localAppData, _appConfig.ConfigurationsFolder);
                var fileName = _appConfig.AppPropertiesFileName;

                _fileService.Save(folderPath, fileName, App.Current.Properties);
            }
        }

        public void RestoreData()
        {
            var folderPath = Path.Combine(_localAppData, _appConfig.ConfigurationsFolder);
            var fileName = _appConfig.AppPropertiesFileName;
            // When the file service returns null, no properties are added.
            var properties = _fileService.Read<IDictionary>(folderPath, fileName);
            if (properties != null)
            {
                foreach (DictionaryEntry property in properties)
                {
                    // Add throws on a key already present, so this expects Properties to hold none
                    // of the saved keys yet.
                    App.Current.Properties.Add(property.Key, property.Value);
                }
            }
        }
    }
}
