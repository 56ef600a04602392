// The PriroVik service replacement: writes rows into .db3 files in the app's own local schema (its entity classes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SQLite;

namespace PriroVikService
{
    /// <summary>
    /// Tables in the app's local schema. The table and column names are those sqlite-net maps from the
    /// app's own entity classes (the same mapping the app reads them with). Plain entities get
    /// CreateTable/InsertAll; an entity that also carries lists or child objects (which sqlite-net cannot
    /// store) gets a table of its storable columns only, as the app's queries read no others.
    /// </summary>
    public static class LocalSchema
    {
        public static SQLiteConnection Open(string file)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // the app opens its files with storeDateTimeAsTicks: true (GetDroidConnection)
            return new SQLiteConnection(file, storeDateTimeAsTicks: true);
        }

        public static bool IsStorable(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsEnum || t == typeof(string) || t == typeof(bool) || t == typeof(byte) || t == typeof(short)
                || t == typeof(int) || t == typeof(long) || t == typeof(uint) || t == typeof(float) || t == typeof(double)
                || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(DateTimeOffset) || t == typeof(TimeSpan)
                || t == typeof(byte[]) || t == typeof(Guid) || t == typeof(char);
        }

        private static List<TableMapping.Column> Columns(TableMapping map)
        {
            return map.Columns.Where(c => IsStorable(c.ColumnType)).ToList();
        }

        private static bool IsPlain(TableMapping map)
        {
            return map.Columns.All(c => IsStorable(c.ColumnType));
        }

        private static string SqlType(TableMapping.Column c, bool ticks)
        {
            var t = Nullable.GetUnderlyingType(c.ColumnType) ?? c.ColumnType;
            if (t.IsEnum) return c.StoreAsText ? "varchar" : "integer";
            if (t == typeof(bool) || t == typeof(byte) || t == typeof(short) || t == typeof(int) || t == typeof(long) || t == typeof(uint))
                return "integer";
            if (t == typeof(float) || t == typeof(double) || t == typeof(decimal)) return "float";
            if (t == typeof(string) || t == typeof(char) || t == typeof(Guid)) return "varchar";
            if (t == typeof(DateTime)) return ticks ? "bigint" : "datetime";
            if (t == typeof(DateTimeOffset) || t == typeof(TimeSpan)) return "bigint";
            return "blob";
        }

        /// <summary>Creates the table of type T (if missing) as the app maps it.</summary>
        public static void Create(SQLiteConnection db, Type type)
        {
            var map = db.GetMapping(type);
            if (IsPlain(map))
            {
                db.CreateTable(type);
                return;
            }
            var cols = Columns(map).Select(c =>
                "\"" + c.Name + "\" " + SqlType(c, db.StoreDateTimeAsTicks)
                + (c.IsPK ? " primary key" : "") + (c.IsAutoInc ? " autoincrement" : ""));
            db.Execute("create table if not exists \"" + map.TableName + "\" (" + string.Join(", ", cols) + ")");
        }

        public static void Create<T>(SQLiteConnection db)
        {
            Create(db, typeof(T));
        }

        /// <summary>Creates the table of T and inserts the rows.</summary>
        public static void Write<T>(SQLiteConnection db, IEnumerable<T> rows)
        {
            Create(db, typeof(T));
            if (rows == null)
                return;
            var map = db.GetMapping(typeof(T));
            if (IsPlain(map))
            {
                db.InsertAll(rows.Cast<object>(), typeof(T));
                return;
            }
            var cols = Columns(map).Where(c => !c.IsAutoInc).ToList();
            var sql = "insert into \"" + map.TableName + "\" (" + string.Join(", ", cols.Select(c => "\"" + c.Name + "\""))
                + ") values (" + string.Join(", ", cols.Select(c => "?")) + ")";
            db.RunInTransaction(() =>
            {
                foreach (var row in rows)
                    db.Execute(sql, cols.Select(c => c.GetValue(row)).ToArray());
            });
        }

        /// <summary>Reads every row of T (storable columns only).</summary>
        public static List<T> Read<T>(SQLiteConnection db) where T : new()
        {
            Create(db, typeof(T));
            var map = db.GetMapping(typeof(T));
            return db.Query<T>("select * from \"" + map.TableName + "\"");
        }
    }
}
