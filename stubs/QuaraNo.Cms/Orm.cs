// Stand-in for the CMS host's ORM: an in-memory database, one per running host, empty at start.
// A query's predicate is evaluated for real over the stored entities (LIKE as SQL reads it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;

namespace QuaraNo.Orm
{
    public class CmsDatabase
    {
        private static readonly AsyncLocal<CmsDatabase> current = new AsyncLocal<CmsDatabase>();
        private readonly Dictionary<Type, IList> sets = new Dictionary<Type, IList>();
        private readonly Dictionary<Type, int> lastIds = new Dictionary<Type, int>();

        /// <summary>The database of the host that serves the current request.</summary>
        public static CmsDatabase Current
        {
            get => current.Value;
            set => current.Value = value;
        }

        /// <summary>The stored entities of one type; callers lock the database while they use it.</summary>
        public List<T> Set<T>()
        {
            if (!sets.TryGetValue(typeof(T), out var set))
                sets[typeof(T)] = set = new List<T>();
            return (List<T>)set;
        }

        public int NextId<T>()
        {
            lastIds.TryGetValue(typeof(T), out var id);
            return lastIds[typeof(T)] = id + 1;
        }

        /// <summary>A deep copy, so that what is stored is not changed through what was handed out.</summary>
        public static T Clone<T>(T entity)
        {
            return entity == null ? entity : (T)JsonSerializer.Deserialize(JsonSerializer.Serialize(entity, entity.GetType()), entity.GetType());
        }
    }

    public abstract class Entity
    {
        public int Id { get; set; }
    }

    public static class EntityExtensions
    {
        /// <summary>True for an entity that was fetched from the database.</summary>
        public static bool Exists(this Entity entity) => entity != null && entity.Id > 0;
    }

    public interface IEntityField
    {
        string Name { get; }
        int MaxLength { get; }
        IEnumerable<object> Select(CmsDatabase database, EntityPredicate where);
    }

    public class EntityField<TEntity, TValue> : IEntityField
    {
        private readonly Func<TEntity, TValue> getter;

        public EntityField(string name, int maxLength, Func<TEntity, TValue> getter)
        {
            Name = name;
            MaxLength = maxLength;
            this.getter = getter;
        }

        public string Name { get; }
        public int MaxLength { get; }

        public IEnumerable<object> Select(CmsDatabase database, EntityPredicate where)
        {
            return database.Set<TEntity>().Where(entity => where == null || where.Matches(entity)).Select(entity => (object)getter(entity)).ToList();
        }

        /// <summary>SQL's LIKE: % is any text, _ is one character, case-insensitive.</summary>
        public static EntityPredicate operator %(EntityField<TEntity, TValue> field, string pattern)
        {
            var regex = new Regex("^" + Regex.Escape(pattern).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return new EntityPredicate(entity => field.getter((TEntity)entity) is TValue value && regex.IsMatch(value.ToString()));
        }
    }

    public class EntityPredicate
    {
        private readonly Func<object, bool> matches;

        public EntityPredicate(Func<object, bool> matches)
        {
            this.matches = matches;
        }

        public bool Matches(object entity) => matches(entity);
    }

    public class EntityHelper : IDisposable
    {
        private readonly CmsDatabase database;

        private EntityHelper(CmsDatabase database)
        {
            this.database = database;
        }

        public static EntityHelper Create() => new EntityHelper(CmsDatabase.Current);

        public List<T> FetchListSingleField<T>(IEntityField field, EntityPredicate where)
        {
            lock (database)
                return field.Select(database, where).Cast<T>().ToList();
        }

        public void Dispose()
        {
        }
    }
}
