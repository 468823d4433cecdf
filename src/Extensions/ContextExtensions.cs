/*
 * Maps entity CLR types to their database table names for a DbContext. It reads Entity Framework
 * metadata once per context type and caches the result in a shared static dictionary. Each lookup
 * locks that dictionary, builds the map on first use, then indexes it by entity type.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace Fennotor.WorkPlan.Data.EFModels.Extensions
{

    public static class ContextExtensions
    {
        /// <summary>
        /// Keyed by context type, then by entity type; shared by all callers and guarded by the
        /// lock in GetTableName.
        /// </summary>
        static Dictionary<Type, Dictionary<Type, string>> ContextEntityTableNames = new Dictionary<Type, Dictionary<Type, string>>();
        private static void InitializeTableNames<TContext>(TContext context)
        {
            var contextEntityTableNames = new Dictionary<Type, string>();
            var objectContext = ((IObjectContextAdapter)context).ObjectContext;
            var entityTypes = objectContext.MetadataWorkspace.GetItems<EntityType>(DataSpace.OSpace);
            var entityContainer = objectContext.MetadataWorkspace.GetItems<EntityContainerMapping>(DataSpace.CSSpace).Single();
            var sets = entityContainer.StoreEntityContainer.EntitySets;
            foreach (var entityType in entityTypes)
            {
                var type = Type.GetType(entityType.FullName);
                // Single throws if no store entity set, or more than one, has the entity's name.
                var tableName = sets.Single(es => es.Name == entityType.Name).Table;
                contextEntityTableNames.Add(type, tableName);
            }
            // Stored only after the whole map is built, so a throw above leaves nothing cached.
            ContextEntityTableNames[typeof(TContext)] = contextEntityTableNames;
        }
        public static string GetTableName<TContext, T>(this TContext context) where TContext : DbContext where T : class
        {
            return GetTableName<TContext>(context, typeof(T));
        }
        public static string GetTableName<TContext>(this TContext context, Type entityType) where TContext : DbContext
        {
            var contextType = typeof(TContext);
            lock (ContextEntityTableNames)
            {
                if (!ContextEntityTableNames.ContainsKey(contextType))
                {
                    InitializeTableNames<TContext>(context);
                }
                // An entity type missing from the map throws KeyNotFoundException.
                return ContextEntityTableNames[contextType][entityType];
            }
        }
    }
}
