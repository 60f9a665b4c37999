using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

using DalteviaHub.Model;

namespace DalteviaHub
{
    /// <summary>
    /// The terminal's store: one JSON file, written whenever a value is set. isNew is true when
    /// the file did not exist when the store was opened.
    /// </summary>
    public class StoreDB
    {
        public static StoreDB Instance { get; } = new StoreDB(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Daltevia", "store.json"));

        private readonly string _path;
        private readonly StoreData _data;

        public StoreDB(string path)
        {
            _path = path;
            isNew = !File.Exists(path);
            _data = isNew ? new StoreData() : JsonSerializer.Deserialize<StoreData>(File.ReadAllText(path));
        }

        public bool isNew { get; }

        public List<Item> Items
        {
            get => _data.Items;
            set { _data.Items = value; Save(); }
        }

        public PosInfo PosInfo
        {
            get => _data.PosInfo;
            set { _data.PosInfo = value; Save(); }
        }

        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllText(_path, JsonSerializer.Serialize(_data));
        }

        private class StoreData
        {
            public List<Item> Items { get; set; } = new List<Item>();

            public PosInfo PosInfo { get; set; }
        }
    }
}
