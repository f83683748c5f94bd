using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Realize.Net.Master;
using UnityEngine;

namespace Realize.Start
{
    /// <summary>
    /// What the app would have downloaded: the master DB. When the file MasterData reads (REALIZE_MASTER_DB, default
    /// master.db under StreamingAssets) is not there yet, it is built from the seed (table name → rows) with EasySQLiteManager.
    /// </summary>
    public static class MasterSeed
    {
        public static readonly string SeedFile = Path.Combine(AppContext.BaseDirectory, "MasterData", "master.json");

        /// <summary>Builds the DB file from the seed unless it exists.</summary>
        public static void Build()
        {
            var go = new GameObject("MasterSeed");
            go.SetActive(false);
            var db = go.AddComponent<EasySQLiteManager>();
            string name = Environment.GetEnvironmentVariable(MasterData.DbSetting);
            db.dataBaseFileName = string.IsNullOrEmpty(name) ? "master.db" : name;
            string path = db.GetDataBasePath();
            bool built = !File.Exists(path);
            if (built)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                go.SetActive(true);
                var insertAll = typeof(EasySQLiteManager).GetMethod("InsertAll");
                foreach (var table in JObject.Parse(File.ReadAllText(SeedFile)).Properties())
                {
                    var type = typeof(MasterData).Assembly.GetType(typeof(MasterData).Namespace + "." + table.Name, true);
                    var columns = type.GetProperties().Where(p => p.CanWrite).Select(p => p.Name);
                    if (!db.ExecuteNonQuery("CREATE TABLE " + table.Name + " (" + string.Join(",", columns) + ")"))
                    {
                        throw new InvalidOperationException("master seed: table " + table.Name);
                    }
                    insertAll.MakeGenericMethod(type).Invoke(db, new[] { table.Value.ToObject(typeof(List<>).MakeGenericType(type)) });
                }
            }
            UnityEngine.Object.DestroyImmediate(go);
            Console.WriteLine("master DB: " + path + (built ? " (built from " + SeedFile + ")" : ""));
        }
    }
}
