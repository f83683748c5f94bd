using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Realize.Net.Master {
    /// <summary>
    /// Reads the master tables (one table per M* class, named as the class) from the master DB file.
    /// </summary>
    public static class MasterData {
        /// <summary>
        /// Setting (env var) with the master DB file; default "master.db", which EasySQLiteManager puts under Application.streamingAssetsPath.
        /// </summary>
        public const string DbSetting = "REALIZE_MASTER_DB";

        static EasySQLiteManager db;

        static EasySQLiteManager Db {
            get {
                string fileName = Environment.GetEnvironmentVariable(DbSetting);
                if (string.IsNullOrEmpty(fileName)) {
                    fileName = "master.db";
                }
                if (db == null) {
                    var go = new GameObject("MasterData");
                    go.SetActive(false);
                    db = go.AddComponent<EasySQLiteManager>();
                    db.dataBaseFileName = fileName;
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    go.SetActive(true);
                } else if (db.dataBaseFileName != fileName) {
                    db.SetDatabaseFilename(fileName);
                }
                return db;
            }
        }

        public static List<T> SelectAll<T>() where T : new() {
            return Db.Select<T>("SELECT * FROM " + typeof(T).Name);
        }

        /// <summary>
        /// The rows whose [PrimaryKey] equals id.
        /// </summary>
        public static List<T> Select<T>(int id) where T : new() {
            var key = KeyOf(typeof(T));
            return SelectAll<T>().FindAll(row => Convert.ToInt32(key.GetValue(row)) == id);
        }

        internal static PropertyInfo KeyOf(Type type) {
            foreach (var property in type.GetProperties()) {
                if (Attribute.IsDefined(property, typeof(EasySQLiteManager.PrimaryKey))) {
                    return property;
                }
            }
            throw new InvalidOperationException(type.Name + " has no [PrimaryKey]");
        }
    }
}
