/*
 * Wraps a storage account's table service so that automation actions can manage tables and
 * entities and get results back as tables, as QueueClient does for queues. ConnectToAzureStorage
 * must run first, because it builds the single table client that every other method reads.
 * Property values arrive as text with the name of one of the plug-in's BuildInTypes and are stored
 * with the matching typed value. Files of entities are comma-separated text: the partition key,
 * the row key, then one column a property, under an optional header line whose cells can carry
 * the property's type as "Name:type".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic.FileIO;
using Microsoft.WindowsAzure.Storage.Table;
using BelveNex.Plugins.Types;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Data;
using Belvenex.Plugins.AzureStorage.Constructs;

namespace Belvenex.Plugins.AzureStorage.Client
{
    /// <summary>
    /// Holds one connection's state, so each instance talks to the one account it was last
    /// connected to.
    /// </summary>
    public class TableClient
    {
        #region "Properties"
        private CloudTableClient tableClient;
        /// <summary>
        /// The service takes at most this many operations in one batch, all of one partition.
        /// </summary>
        private const int BatchLimit = 100;
        #endregion
        #region "Methods"

        /// <summary>
        /// Connect Azure storage
        /// </summary>
        /// <param name="config"></param>
        public void ConnectToAzureStorage(AzureStorgeConfigConstruct config)
        {
            tableClient = QueueClient.CreateStorageAccount(config).CreateCloudTableClient();

            // A zero or negative timeout leaves the client's own timeout in place.
            if (config.Timeout > 0 && config.Timeout != 90)//90 sec is the default
            {
                tableClient.DefaultRequestOptions.ServerTimeout = TimeSpan.FromSeconds(config.Timeout);
            }
        }

        /// <summary>
        /// Create a table
        /// </summary>
        public void CreateTable(string tableName)
        {
            tableClient.GetTableReference(tableName).Create();
        }

        /// <summary>
        /// Delete a table
        /// </summary>
        public void DeleteTable(string tableName)
        {
            tableClient.GetTableReference(tableName).Delete();
        }

        /// <summary>
        /// List the tables whose names start with the prefix
        /// </summary>
        public DataSet ListTables(string prefix)
        {
            DataSet resultDataset = new DataSet(new string[] { "Name", "Uri" });
            foreach (CloudTable table in tableClient.ListTables(string.IsNullOrEmpty(prefix) ? null : prefix))
            {
                resultDataset.Rows.Add(resultDataset.CreateRow(table.Name, table.Uri));
            }
            return resultDataset;
        }

        /// <summary>
        /// List the entities the filter selects, or all without one: the keys and timestamp,
        /// then one column for each property any of them has, empty where an entity lacks it.
        /// </summary>
        public DataSet ListEntities(string tableName, string filter)
        {
            List<DynamicTableEntity> entities = Query(tableName, filter);
            List<string> names = PropertyNames(entities);
            DataSet resultDataset = new DataSet(new[] { "PartitionKey", "RowKey", "Timestamp" }.Concat(names).ToArray());
            foreach (DynamicTableEntity entity in entities)
            {
                List<object> values = new List<object> { entity.PartitionKey, entity.RowKey, entity.Timestamp.UtcDateTime };
                foreach (string name in names)
                {
                    EntityProperty property;
                    values.Add(entity.Properties.TryGetValue(name, out property) ? Value(property) : string.Empty);
                }
                resultDataset.Rows.Add(resultDataset.CreateRow(values.ToArray()));
            }
            return resultDataset;
        }

        /// <summary>
        /// The entities the filter (the service's query syntax, such as "Age gt 30") selects.
        /// </summary>
        private List<DynamicTableEntity> Query(string tableName, string filter)
        {
            TableQuery<DynamicTableEntity> query = new TableQuery<DynamicTableEntity>();
            if (!string.IsNullOrEmpty(filter)) query = query.Where(filter);
            return tableClient.GetTableReference(tableName).ExecuteQuery(query).ToList();
        }

        private static List<string> PropertyNames(IEnumerable<DynamicTableEntity> entities)
        {
            return entities.SelectMany(entity => entity.Properties.Keys).Distinct().ToList();
        }

        /// <summary>
        /// A property's value; binary values as base64 text.
        /// </summary>
        private static object Value(EntityProperty property)
        {
            if (property.PropertyType == EdmType.Binary) return Convert.ToBase64String(property.BinaryValue);
            return property.PropertyAsObject;
        }

        /// <summary>
        /// The typed value of a property whose type is named as a BuildInTypes member without the
        /// underscore ("int", "datetime"); an unknown type or a value that doesn't parse fails.
        /// The service has no byte, short, single or decimal values: the first two are stored as
        /// int, the others as double.
        /// </summary>
        public static EntityProperty ToEntityProperty(string type, string value)
        {
            BuildInTypes buildInType = (BuildInTypes)Enum.Parse(typeof(BuildInTypes), "_" + type, true);
            switch (buildInType)
            {
                case BuildInTypes._binary: return new EntityProperty(Convert.FromBase64String(value));
                case BuildInTypes._bool:
                case BuildInTypes._boolean: return new EntityProperty(bool.Parse(value));
                case BuildInTypes._byte: return new EntityProperty((int)byte.Parse(value, CultureInfo.InvariantCulture));
                case BuildInTypes._sbyte: return new EntityProperty((int)sbyte.Parse(value, CultureInfo.InvariantCulture));
                case BuildInTypes._int16: return new EntityProperty((int)short.Parse(value, CultureInfo.InvariantCulture));
                case BuildInTypes._int:
                case BuildInTypes._int32: return new EntityProperty(int.Parse(value, CultureInfo.InvariantCulture));
                case BuildInTypes._int64: return new EntityProperty(long.Parse(value, CultureInfo.InvariantCulture));
                case BuildInTypes._single:
                case BuildInTypes._decimal:
                case BuildInTypes._double: return new EntityProperty(double.Parse(value, CultureInfo.InvariantCulture));
                case BuildInTypes._datetime: return new EntityProperty(DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal));
                case BuildInTypes._guid: return new EntityProperty(Guid.Parse(value));
                default: return new EntityProperty(value);
            }
        }

        /// <summary>
        /// The BuildInTypes name of a stored value's type.
        /// </summary>
        private static string TypeName(EdmType type)
        {
            switch (type)
            {
                case EdmType.Binary: return "binary";
                case EdmType.Boolean: return "bool";
                case EdmType.DateTime: return "datetime";
                case EdmType.Double: return "double";
                case EdmType.Guid: return "guid";
                case EdmType.Int32: return "int";
                case EdmType.Int64: return "int64";
                default: return "string";
            }
        }

        private static DynamicTableEntity ToEntity(string partitionKey, string rowKey, IEnumerable<Property> properties)
        {
            DynamicTableEntity entity = new DynamicTableEntity(partitionKey, rowKey);
            foreach (Property property in properties)
            {
                entity.Properties[property.Name] = ToEntityProperty(property.Type, property.Value);
            }
            return entity;
        }

        /// <summary>
        /// Insert an entity; it fails when the table has one with these keys.
        /// </summary>
        public void InsertEntity(string tableName, string partitionKey, string rowKey, IEnumerable<Property> properties)
        {
            tableClient.GetTableReference(tableName).Execute(TableOperation.Insert(ToEntity(partitionKey, rowKey, properties)));
        }

        /// <summary>
        /// Merge the properties into an entity, the others keeping their values; with a new
        /// partition or row key the merged entity then moves to the new keys.
        /// </summary>
        public void UpdateEntity(string tableName, string partitionKey, string rowKey, string newPartitionKey, string newRowKey, IEnumerable<Property> properties)
        {
            CloudTable table = tableClient.GetTableReference(tableName);
            DynamicTableEntity entity = ToEntity(partitionKey, rowKey, properties);
            entity.ETag = "*";
            table.Execute(TableOperation.Merge(entity));

            if (string.IsNullOrEmpty(newPartitionKey) && string.IsNullOrEmpty(newRowKey)) return;

            DynamicTableEntity merged = (DynamicTableEntity)table.Execute(TableOperation.Retrieve<DynamicTableEntity>(partitionKey, rowKey)).Result;
            DynamicTableEntity moved = new DynamicTableEntity(
                string.IsNullOrEmpty(newPartitionKey) ? partitionKey : newPartitionKey,
                string.IsNullOrEmpty(newRowKey) ? rowKey : newRowKey);
            moved.Properties = merged.Properties;
            table.Execute(TableOperation.Insert(moved));
            table.Execute(TableOperation.Delete(merged));
        }

        /// <summary>
        /// Delete an entity
        /// </summary>
        public void DeleteEntity(string tableName, string partitionKey, string rowKey)
        {
            DynamicTableEntity entity = new DynamicTableEntity(partitionKey, rowKey);
            entity.ETag = "*";
            tableClient.GetTableReference(tableName).Execute(TableOperation.Delete(entity));
        }

        /// <summary>
        /// Delete the entities the filter selects, or all without one
        /// </summary>
        public void DeleteEntities(string tableName, string filter)
        {
            ExecuteInBatches(tableName, Query(tableName, filter), (batch, entity) => batch.Delete(entity));
        }

        /// <summary>
        /// Runs one operation an entity, in batches of one partition each.
        /// </summary>
        private void ExecuteInBatches(string tableName, IEnumerable<DynamicTableEntity> entities, Action<TableBatchOperation, DynamicTableEntity> add)
        {
            CloudTable table = tableClient.GetTableReference(tableName);
            foreach (IGrouping<string, DynamicTableEntity> partition in entities.GroupBy(entity => entity.PartitionKey))
            {
                List<DynamicTableEntity> list = partition.ToList();
                for (int start = 0; start < list.Count; start += BatchLimit)
                {
                    TableBatchOperation batch = new TableBatchOperation();
                    foreach (DynamicTableEntity entity in list.Skip(start).Take(BatchLimit)) add(batch, entity);
                    table.ExecuteBatch(batch);
                }
            }
        }

        /// <summary>
        /// Write all entities of a table to a file. Without null values only the properties that
        /// every entity has are written; otherwise a property an entity lacks is an empty cell.
        /// </summary>
        public void DownloadEntities(string tableName, string fileName, bool includeColumnTypes, bool useColumnHeader, bool includeNullValues)
        {
            List<DynamicTableEntity> entities = Query(tableName, null);
            List<string> names = PropertyNames(entities);
            if (!includeNullValues) names = names.Where(name => entities.All(entity => entity.Properties.ContainsKey(name))).ToList();

            StringBuilder text = new StringBuilder();
            if (useColumnHeader)
            {
                List<string> header = new List<string> { "PartitionKey", "RowKey" };
                foreach (string name in names)
                {
                    // A column takes the type of the first entity that has the property.
                    header.Add(includeColumnTypes ? name + ":" + TypeName(entities.First(entity => entity.Properties.ContainsKey(name)).Properties[name].PropertyType) : name);
                }
                AppendLine(text, header);
            }
            foreach (DynamicTableEntity entity in entities)
            {
                List<string> cells = new List<string> { entity.PartitionKey, entity.RowKey };
                foreach (string name in names)
                {
                    EntityProperty property;
                    cells.Add(entity.Properties.TryGetValue(name, out property) ? ValueText(property) : string.Empty);
                }
                AppendLine(text, cells);
            }
            File.WriteAllText(fileName, text.ToString());
        }

        private static string ValueText(EntityProperty property)
        {
            object value = Value(property);
            if (value is DateTime) return ((DateTime)value).ToUniversalTime().ToString("o", CultureInfo.InvariantCulture);
            if (value is double) return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// One line of cells; a cell holding a comma, quote or line break is quoted.
        /// </summary>
        private static void AppendLine(StringBuilder text, IEnumerable<string> cells)
        {
            text.AppendLine(string.Join(",", cells.Select(cell =>
                cell.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? cell : "\"" + cell.Replace("\"", "\"\"") + "\"")));
        }

        /// <summary>
        /// Insert the entities of a file, or replace those the table has with the same keys. An
        /// empty cell is a property the entity lacks; a column without a type holds strings, and
        /// without a header line the property columns are named Column3, Column4 and on.
        /// </summary>
        public void UploadEntities(string tableName, string fileName, bool useColumnHeader)
        {
            List<DynamicTableEntity> entities = new List<DynamicTableEntity>();
            using (TextFieldParser parser = new TextFieldParser(fileName))
            {
                parser.SetDelimiters(",");
                parser.HasFieldsEnclosedInQuotes = true;
                parser.TrimWhiteSpace = false;
                string[] header = useColumnHeader ? parser.ReadFields() : null;
                while (!parser.EndOfData)
                {
                    string[] cells = parser.ReadFields();
                    DynamicTableEntity entity = new DynamicTableEntity(cells[0], cells[1]);
                    for (int i = 2; i < cells.Length; i++)
                    {
                        if (cells[i].Length == 0) continue;
                        string name = header != null ? header[i] : "Column" + (i + 1);
                        string type = "string";
                        int colon = name.LastIndexOf(':');
                        if (colon > 0)
                        {
                            type = name.Substring(colon + 1);
                            name = name.Substring(0, colon);
                        }
                        entity.Properties[name] = ToEntityProperty(type, cells[i]);
                    }
                    entities.Add(entity);
                }
            }
            ExecuteInBatches(tableName, entities, (batch, entity) => batch.InsertOrReplace(entity));
        }
        #endregion
    }
}
