using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;
using SQLite;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    /// <summary>
    /// T is the subclass itself. Statics exist once per closed generic type, so each concrete DAO
    /// gets its own instance and lock.
    /// </summary>
    public abstract class DAOBase<T, U> where T : DAOBase<T, U>, new() where U : EntityBase, new()
    {
        private static T _instance;
        private static readonly object _instanceLock = new object();

        public static T Instance
        {
            get
            {
                // Every access takes the lock, and the null check runs inside it, so a thread that
                // loses the race cannot create a second instance.
                lock (_instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new T();
                    }

                    return _instance;
                }
            }
        }

        /// <summary>
        /// Pass forceMigration to rebuild even when no difference is found. A table with more than
        /// one primary key column makes the SingleOrDefault below throw.
        /// </summary>
        public void CreateTable(string databasefile, bool forceMigration = false)
        {
            var db = SQLiteDatabase.Instance.GetConnection(databasefile);
            var map = db.GetMapping<U>();
            var columns = map.Columns;

            // Existing table columns
            var existingColumns = db.Query<TableColumn>("pragma table_info(" + map.TableName + ")");

            // Existing auto increment columns
            var pk = existingColumns.Where(item => item.IsPrimaryKey).SingleOrDefault();
            if (pk != null)
            {
                pk.IsAutoIncrement = db.ExecuteScalar<bool>("select 1 from sqlite_master where lower(type) = 'table' and name = ? and lower(sql) like '%autoincrement%'", map.TableName);
            }

            // Columns kept from the existing table
            var commonColumns = new List<string>();

            // Table indexes
            var existingIndexes = db.Query<TableIndex>("pragma index_list(" + map.TableName + ")");
            
            // Index metadata is flattened to one entry per indexed column, tagged with the index
            // name and uniqueness taken from index_list.
            var existingIndexedColumns = new List<IndexedColumn>();
            foreach (var index in existingIndexes)
            {
                foreach (var column in db.Query<IndexedColumn>("pragma index_xinfo(" + index.Name + ")"))
                {
                    // index_xinfo also lists the rowid and expression entries with a negative cid.
                    // These are not entity columns, so they are skipped.
                    if (column.Id < 0)
                    {
                        continue;
                    }

                    column.IndexName = index.Name;
                    column.Unique = index.Unique;
                    existingIndexedColumns.Add(column);
                }
            }

            var indexedColumns = new List<IndexedColumn>();
            foreach (var column in columns)
            {
                foreach (var attribute in column.Indices)
                {
                    // An unnamed index attribute gets Table_Column as its name, the default
                    // sqlite-net uses, so the name lines up with the existing index.
                    var indexName = attribute.Name ?? map.TableName + "_" + column.Name;
                    indexedColumns.Add(new IndexedColumn()
                    {
                        IndexName = indexName,
                        Unique = attribute.Unique,
                        Order = attribute.Order,
                        Name = column.Name
                    });
                }
            }

            // Index column order as sqlite-net creates it (attribute Order, then declaration order)
            foreach (var index in indexedColumns.GroupBy(item => item.IndexName).ToList())
            {
                // Positions restart at 0 in each index to match index_xinfo's seqno. For example,
                // A with Order 2 and B with Order 1 in one index become B 0 and A 1.
                var order = 0;
                index.OrderBy(item => item.Order).ToList().ForEach(item => item.Order = order++);
            }

            // Check column migrations
            int columnsAdded = 0;
            int columnsRemoved = 0;
            int indexedColumnsAdded = 0;
            int indexedColumnsRemoved = 0;

            // A wanted column counts as present only if an existing column has the same name,
            // ignoring case, and the same nullability, primary key and autoincrement flags. The
            // type is not compared, so changing only a type does not trigger a rebuild.
            foreach (var column in columns)
            {
                var found = false;

                foreach (var existingColumn in existingColumns)
                {
                    found = string.Compare(column.Name, existingColumn.Name, StringComparison.OrdinalIgnoreCase) == 0
                            && column.IsNullable == !existingColumn.NotNull
                            && column.IsPK == existingColumn.IsPrimaryKey
                            && column.IsAutoInc == existingColumn.IsAutoIncrement;

                    if (found)
                    {
                        // Only fully matching columns are copied during a rebuild. A column whose
                        // nullability or key flags changed keeps none of its old values.
                        commonColumns.Add(column.Name);
                        break;
                    }
                }

                if (!found)
                {
                    columnsAdded++;
                }
            }

            // This reverse pass counts existing columns with no exact counterpart, which covers
            // dropped columns and the old form of changed ones.
            foreach (var existingColumn in existingColumns)
            {
                var found = false;

                foreach (var column in columns)
                {
                    found = string.Compare(existingColumn.Name, column.Name, StringComparison.OrdinalIgnoreCase) == 0
                            && !existingColumn.NotNull == column.IsNullable
                            && existingColumn.IsPrimaryKey == column.IsPK
                            && existingColumn.IsAutoIncrement == column.IsAutoInc;

                    if (found)
                    {
                        break;
                    }
                }

                if (!found)
                {
                    columnsRemoved++;
                }
            }

            // Check indexed columns migrations
            foreach (var indexedColumn in indexedColumns)
            {
                // Index entries match on index name and column name, ignoring case, plus
                // uniqueness and position. Renaming, reordering or toggling uniqueness therefore
                // all count as changes.
                var found = false;

                foreach (var existingIndexedColumn in existingIndexedColumns)
                {
                    found = string.Compare(indexedColumn.IndexName, existingIndexedColumn.IndexName, StringComparison.OrdinalIgnoreCase) == 0
                            && string.Compare(indexedColumn.Name, existingIndexedColumn.Name, StringComparison.OrdinalIgnoreCase) == 0
                            && indexedColumn.Unique == existingIndexedColumn.Unique
                            && indexedColumn.Order == existingIndexedColumn.Order;

                    if (found)
                    {
                        break;
                    }
                }

                if (!found)
                {
                    indexedColumnsAdded++;
                }
            }

            // An existing index entry with no wanted counterpart, such as an index no longer
            // declared on the entity, counts as removed.
            foreach (var existingIndexedColumn in existingIndexedColumns)
            {
                var found = false;

                foreach (var indexedColumn in indexedColumns)
                {
                    found = string.Compare(existingIndexedColumn.IndexName, indexedColumn.IndexName, StringComparison.OrdinalIgnoreCase) == 0
                            && string.Compare(existingIndexedColumn.Name, indexedColumn.Name, StringComparison.OrdinalIgnoreCase) == 0
                            && existingIndexedColumn.Unique == indexedColumn.Unique
                            && existingIndexedColumn.Order == indexedColumn.Order;

                    if (found)
                    {
                        break;
                    }
                }

                if (!found)
                {
                    indexedColumnsRemoved++;
                }
            }

            // Migrate
            var migrationNeeded = columnsAdded > 0 || columnsRemoved > 0 || indexedColumnsAdded > 0 || indexedColumnsRemoved > 0 || forceMigration;
            // Any nonzero count in either direction triggers a full rebuild; there is no in-place
            // alter path.
            if (migrationNeeded)
            {
                // Rename old table
                // Create new table
                // Copy data from old table to new table
                // Drop old table
                db.RunInTransaction(() =>
                {
                    // No existing columns means the table does not exist yet, so it is simply
                    // created. RunInTransaction rolls back if any step throws, so a failed copy
                    // leaves the original table in place.
                    if (existingColumns.Count > 0)
                    {
                        // Drop indexes
                        foreach (var index in existingIndexes)
                        {
                            // Indexes stay attached to a renamed table under their old names, and
                            // sqlite-net creates indexes with if not exists. Without this drop,
                            // the new table would get no indexes.
                            db.Execute("drop index if exists " + index.Name);
                        }

                        // The random suffix makes a clash with a leftover table of the same name
                        // unlikely.
                        var oldTableName = map.TableName + "_old" + new Random().Next();
                        db.Execute("alter table " + map.TableName + " rename to " + oldTableName);
                        db.CreateTable<U>();

                        // The same matched columns are listed on both sides, so added columns take
                        // their defaults and removed ones are discarded.
                        var columnNames = string.Join(",\n", commonColumns.ToArray());
                        db.Execute("insert into " + map.TableName + "(" + columnNames + ") select " + columnNames + " from " + oldTableName);
                        db.Execute("drop table " + oldTableName);
                    }
                    else
                    {
                        db.CreateTable<U>();
                    }
                });
            }
        }

        /// <summary>
        /// Returns null both when the key is absent and when SQLite reports an error, so callers
        /// cannot tell the two apart.
        /// </summary>
        public U Get(string databasefile, object id)
        {
            U item = default;
            var db = SQLiteDatabase.Instance.GetConnection(databasefile);
            try
            {
                item = db.Get<U>(id);
            }
            catch (InvalidOperationException)
            {
                // Se lance quand l'entité n'existe pas
            }
            catch (SQLiteException)
            {

            }
            
            return item;
        }

        /// <summary>
        /// Only an enumerable id yields results, in the order of the given ids; any other value
        /// returns an empty list. Unlike Get, a missing key is not caught here, so one absent id
        /// makes the whole call throw.
        /// </summary>
        public List<U> GetList(string databasefile, object id)
        {
            List<U> items = new List<U>();
            if (id is IEnumerable ids)
            {
                var db = SQLiteDatabase.Instance.GetConnection(databasefile);
                db.RunInTransaction(() =>
                {
                    foreach (var item in ids)
                    {
                        items.Add(db.Get<U>(item));
                    }
                });
            }

            return items;
        }

        public List<U> GetAll(string databasefile)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Table<U>().ToList();
        }

        public int Insert(string databasefile, U item)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Insert(item);
        }

        /// <summary>
        /// All inserts share one transaction. If any insert throws, none of them stay and the
        /// exception propagates; otherwise the result is the summed row count.
        /// </summary>
        public int InsertAll(string databasefile, IEnumerable<U> items)
        {
            var count = 0;
            var db = SQLiteDatabase.Instance.GetConnection(databasefile);
            db.RunInTransaction(() =>
            {
                foreach (var item in items)
                {
                    count += db.Insert(item);
                }
            });

            return count;
        }

        public int InsertOrReplace(string databasefile, U item)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).InsertOrReplace(item);
        }

        /// <summary>
        /// Follows the same transaction and count rules as InsertAll.
        /// </summary>
        public int InsertOrReplaceAll(string databasefile, IEnumerable<U> items)
        {
            var count = 0;
            var db = SQLiteDatabase.Instance.GetConnection(databasefile);
            db.RunInTransaction(() =>
            {
                foreach (var item in items)
                {
                    count += db.InsertOrReplace(item);
                }
            });

            return count;
        }

        /// <summary>
        /// The row is located by the entity's primary key, and the method returns 0 when no row has
        /// that key.
        /// </summary>
        public int Update(string databasefile, U item)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Update(item);
        }

        /// <summary>
        /// Follows the same rules as InsertAll; an item with no matching row adds 0 to the count.
        /// </summary>
        public int UpdateAll(string databasefile, IEnumerable<U> items)
        {
            var count = 0;
            var db = SQLiteDatabase.Instance.GetConnection(databasefile);
            db.RunInTransaction(() =>
            {
                foreach (var item in items)
                {
                    count += db.Update(item);
                }
            });

            return count;
        }

        public int Delete(string databasefile, object id)
        {
            var count = 0;
            var db = SQLiteDatabase.Instance.GetConnection(databasefile);
            // A string is excluded because it is itself enumerable and would be deleted character
            // by character. Other sequences delete each key in one transaction, so new[] {4, 9}
            // removes up to 2 rows.
            if (id is IEnumerable ids && !(id is string))
            {
                db.RunInTransaction(() =>
                {
                    foreach (var item in ids)
                    {
                        count += db.Delete<U>(item);
                    }
                });
            }
            else
            {
                count = db.Delete<U>(id);
            }

            return count;
        }

        public int DeleteAll(string databasefile)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).DeleteAll<U>();
        }

        /// <summary>
        /// Deleting the table's sqlite_sequence row makes the next AUTOINCREMENT key restart at the
        /// largest key still present plus one, or at 1 on an empty table.
        /// </summary>
        public int ResetAutoIncrement(string databasefile)
        {
            var db = SQLiteDatabase.Instance.GetConnection(databasefile);
            return db.Execute("delete from sqlite_sequence where name = ?", db.GetMapping<U>().TableName);
        }

        public int Count(string databasefile)
        {
            var db = SQLiteDatabase.Instance.GetConnection(databasefile);
            return db.ExecuteScalar<int>("select count(*) from " + db.GetMapping<U>().TableName);
        }

        public void CloseConnection(string databasefile)
        {
            SQLiteDatabase.Instance.CloseConnection(databasefile);
        }

        /// <summary>
        /// Must be paired with Commit or Rollback on the same database file.
        /// </summary>
        public void BeginTransaction(string databasefile)
        {
            SQLiteDatabase.Instance.GetConnection(databasefile).BeginTransaction();
        }

        public void Commit(string databasefile)
        {
            SQLiteDatabase.Instance.GetConnection(databasefile).Commit();
        }

        public void Rollback(string databasefile)
        {
            SQLiteDatabase.Instance.GetConnection(databasefile).Rollback();
        }

        private class IndexedColumn
        {
            public string IndexName { get; set; }
            public bool Unique { get; set; }
            [Column("seqno")]
            public int Order { get; set; }
            [Column("cid")]
            public int Id { get; set; }
            [Column("name")]
            public string Name { get; set; }
            [Column("desc")]
            public bool Desc { get; set; }
            [Column("coll")]
            public string Collating { get; set; }
            [Column("key")]
            public bool Key { get; set; }
        }

        private class TableIndex
        {
            [Column("name")]
            public string Name { get; set; }
            [Column("unique")]
            public bool Unique { get; set; }
            [Column("origin")]
            public string Origin { get; set; }
            [Column("partial")]
            public bool Partial { get; set; }
            public List<IndexedColumn> Columns { get; set; }
        }

        private class TableColumn
        {
            [Column("cid")]
            public int Id { get; set; }
            [Column("name")]
            public string Name { get; set; }
            [Column("type")]
            public string Type { get; set; }
            [Column("notnull")]
            public bool NotNull { get; set; }
            [Column("dflt_value")]
            public string DefaultValue { get; set; }
            [Column("pk")]
            public bool IsPrimaryKey { get; set; }
            public bool IsAutoIncrement { get; set; }
        }
    }
}
