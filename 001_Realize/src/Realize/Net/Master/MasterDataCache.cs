/*
 * Keeps master tables per row type for the life of the instance. Get<T>() reads a table once
 * through MasterData.SelectAll, and Get<T>(id) builds a dictionary from that list, keyed by each
 * row's [PrimaryKey] value, on first use. Nothing is evicted, so rows are never read again.
 */
using System;
using System.Collections.Generic;
using Realize.Api.Models.Enums;

namespace Realize.Net.Master {
    /// <summary>
    /// Keeps each master table once read through MasterData.
    /// </summary>
    public class MasterDataCache : SingletonMonoBehaviour<MasterDataCache> {
        readonly Dictionary<Type, object> tables = new Dictionary<Type, object>();
        readonly Dictionary<Type, object> indexes = new Dictionary<Type, object>();

        public List<T> Get<T>() where T : class, new() {
            object table;
            if (!tables.TryGetValue(typeof(T), out table)) {
                table = MasterData.SelectAll<T>();
                // A null table is not stored, so the next call reads it again.
                if (table == null) {
                    return null;
                }
                tables[typeof(T)] = table;
            }
            // Callers get the cached list itself, so changing it changes what every later Get<T>()
            // returns.
            return (List<T>)table;
        }

        /// <summary>
        /// The row whose [PrimaryKey] is id (the first one), or null.
        /// </summary>
        public T Get<T>(int? id) where T : class, new() {
            object index;
            if (!indexes.TryGetValue(typeof(T), out index)) {
                var rows = Get<T>();
                if (rows == null) {
                    return null;
                }
                var key = MasterData.KeyOf(typeof(T));
                var byId = new Dictionary<int, T>();
                foreach (var row in rows) {
                    int rowId = Convert.ToInt32(key.GetValue(row));
                    // With duplicate keys the first row wins, e.g. of two rows with Id 5 only the
                    // earlier one can be found.
                    if (!byId.ContainsKey(rowId)) {
                        byId[rowId] = row;
                    }
                }
                indexes[typeof(T)] = index = byId;
            }
            T found = null;
            // A null id still builds the index and then returns null.
            if (id.HasValue) {
                ((Dictionary<int, T>)index).TryGetValue(id.Value, out found);
            }
            return found;
        }

        public float GetMGameParameterValue(GameParameterType type) {
            var parameter = Get<MGameParameters>().Find(p => p.GameParameterType == (int)type);
            if (parameter == null) {
                // A missing parameter type throws rather than returning 0.
                throw new KeyNotFoundException("MGameParameters: " + type);
            }
            return parameter.Param;
        }
    }
}
