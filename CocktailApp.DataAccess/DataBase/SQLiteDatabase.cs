/*
 * Caches open SQLite connections by file path behind a lazily created, lock-guarded singleton.
 * GetConnection opens and stores a connection on a path's first use and reuses it afterwards;
 * CloseConnection and CloseAllConnections dispose connections and drop them from the cache, so a
 * later request opens a new one.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace CocktailApp.DataAccess.DataBase
{
    public class SQLiteDatabase
    {
        private static SQLiteDatabase _instance;
        private static readonly object _instanceLock = new object();
        /// <summary>
        /// Keyed by the exact path string, so two spellings of the same file get separate
        /// connections.
        /// </summary>
        private Dictionary<string, SQLiteConnection> _sqliteConnections;

        private SQLiteDatabase()
        {
            _sqliteConnections = new Dictionary<string, SQLiteConnection>();
        }

        public static SQLiteDatabase Instance
        {
            get
            {
                // The lock stops concurrent first callers from each constructing their own
                // instance.
                lock (_instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new SQLiteDatabase();
                    }
                    return _instance;
                }
            }
        }

        public SQLiteConnection GetConnection(string file)
        {
            SQLiteConnection sqliteConnection = null;
            if (this._sqliteConnections.TryGetValue(file, out sqliteConnection))
            {
                if (sqliteConnection == null)
                {
                    sqliteConnection = new SQLiteConnection(file, SQLiteOpenFlags.FullMutex | SQLiteOpenFlags.Create | SQLiteOpenFlags.ReadWrite, true);
                }
            }
            else
            {
                // FullMutex serializes use of this connection across threads; Create makes the
                // file if it does not exist.
                sqliteConnection = new SQLiteConnection(file, SQLiteOpenFlags.FullMutex | SQLiteOpenFlags.Create | SQLiteOpenFlags.ReadWrite, true);
                this._sqliteConnections.Add(file, sqliteConnection);
            }

            return sqliteConnection;
        }

        public void CloseConnection(string file)
        {
            SQLiteConnection sqliteConnection = null;
            if (this._sqliteConnections.TryGetValue(file, out sqliteConnection))
            {
                sqliteConnection.Close();
                sqliteConnection.Dispose();
                sqliteConnection = null;
                // Removing the entry makes the next GetConnection for this path open a fresh
                // connection.
                this._sqliteConnections.Remove(file);
                GC.Collect();
            }
        }

        public void CloseAllConnections()
        {
            foreach (var sqliteConnection in this._sqliteConnections)
            {
                sqliteConnection.Value.Close();
                sqliteConnection.Value.Dispose();
            }
            // Cleared only after the loop, since changing the dictionary while enumerating it
            // would throw.
            this._sqliteConnections.Clear();
            GC.Collect();
        }
    }
}
