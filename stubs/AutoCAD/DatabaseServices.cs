// Stand-in for AutoCAD's managed API (Autodesk.AutoCAD.DatabaseServices): AutoCAD can't be had
// here. A drawing's database is a set of objects in memory; block references are put into model
// space with Database.InsertBlock.
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead, ForWrite, ForNotify }

    /// <summary>An object's number in its drawing, shown as hexadecimal text.</summary>
    public struct Handle
    {
        private readonly long value;

        internal Handle(long value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return value.ToString("X");
        }
    }

    public struct ObjectId
    {
        internal readonly DBObject Target;

        internal ObjectId(DBObject target)
        {
            Target = target;
        }

        public RXClass ObjectClass { get { return new RXClass(Target.DxfName); } }
        public Database Database { get { return Target.Database; } }
        public Handle Handle { get { return Target.Handle; } }
    }

    public abstract class DBObject
    {
        internal Database Database;
        internal Handle Handle;
        internal abstract string DxfName { get; }
    }

    public sealed class Database
    {
        private long next_handle = 1;

        public Database()
        {
            BlockTable table = new BlockTable();
            BlockTableId = Add(table);
            table.Records[BlockTableRecord.ModelSpace] = Add(new BlockTableRecord(BlockTableRecord.ModelSpace));
            TransactionManager = new TransactionManager();
        }

        public ObjectId BlockTableId { get; }
        public TransactionManager TransactionManager { get; }

        /// <summary>
        /// Puts a reference to the named block definition (made when the drawing has none) into
        /// model space. With dynamic properties the reference is dynamic: its own block is a new
        /// anonymous one, and DynamicBlockTableRecord leads to the named definition.
        /// </summary>
        public ObjectId InsertBlock(string blockName, Point3d position,
            IDictionary<string, string> attributes, IDictionary<string, object> dynamicProperties)
        {
            // AutoCAD's Database has no InsertBlock; there a BlockReference is created and
            // appended to a BlockTableRecord through a transaction.
            BlockTable table = (BlockTable)BlockTableId.Target;
            if (!table.Records.ContainsKey(blockName))
            {
                table.Records[blockName] = Add(new BlockTableRecord(blockName));
            }
            ObjectId definition = table.Records[blockName];
            ObjectId own = definition;
            bool dynamic = dynamicProperties != null && dynamicProperties.Count > 0;
            if (dynamic)
            {
                string anonymous = "*U" + next_handle;
                own = table.Records[anonymous] = Add(new BlockTableRecord(anonymous));
            }

            BlockReference reference = new BlockReference(position, own, dynamic ? definition : own, dynamic);
            foreach (KeyValuePair<string, string> pair in attributes ?? new Dictionary<string, string>())
            {
                reference.AttributeCollection.Ids.Add(Add(new AttributeReference(pair.Key, pair.Value)));
            }
            if (dynamic)
            {
                foreach (KeyValuePair<string, object> pair in dynamicProperties)
                {
                    reference.DynamicBlockReferencePropertyCollection.Properties.Add(
                        new DynamicBlockReferenceProperty(pair.Key, pair.Value));
                }
            }

            ObjectId id = Add(reference);
            ((BlockTableRecord)table.Records[BlockTableRecord.ModelSpace].Target).Entities.Add(id);
            return id;
        }

        private ObjectId Add(DBObject obj)
        {
            obj.Database = this;
            obj.Handle = new Handle(next_handle++);
            return new ObjectId(obj);
        }
    }

    public sealed class TransactionManager
    {
        /// <summary>Transactions may nest; each one sees the same objects.</summary>
        public Transaction StartTransaction()
        {
            return new Transaction();
        }
    }

    public sealed class Transaction : IDisposable
    {
        /// <summary>
        /// The mode is ignored and the object itself is returned. In AutoCAD the object is opened
        /// in that mode, and its changes become part of the transaction.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            return id.Target;
        }

        /// <summary>
        /// Commit does nothing here; in AutoCAD it keeps the changes made in the transaction.
        /// </summary>
        public void Commit() { }

        /// <summary>
        /// In AutoCAD, disposing a transaction that was not committed aborts it and undoes its
        /// changes; here nothing is undone.
        /// </summary>
        public void Dispose() { }
    }

    public sealed class BlockTable : DBObject
    {
        internal readonly Dictionary<string, ObjectId> Records =
            new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

        internal override string DxfName { get { return "BLOCK_TABLE"; } }

        public ObjectId this[string name] { get { return Records[name]; } }
    }

    /// <summary>A block definition; model space is one too. Enumerates the ids of its entities.</summary>
    public sealed class BlockTableRecord : DBObject, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";
        internal readonly List<ObjectId> Entities = new List<ObjectId>();

        internal BlockTableRecord(string name)
        {
            Name = name;
        }

        public string Name { get; }
        internal override string DxfName { get { return "BLOCK_RECORD"; } }

        public IEnumerator<ObjectId> GetEnumerator()
        {
            return Entities.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public sealed class BlockReference : DBObject
    {
        private readonly ObjectId own_block;

        internal BlockReference(Point3d position, ObjectId ownBlock, ObjectId dynamicBlock, bool isDynamic)
        {
            Position = position;
            own_block = ownBlock;
            DynamicBlockTableRecord = dynamicBlock;
            IsDynamicBlock = isDynamic;
        }

        internal override string DxfName { get { return "INSERT"; } }

        /// <summary>The name of the reference's own block: anonymous for a dynamic reference.</summary>
        public string Name { get { return ((BlockTableRecord)own_block.Target).Name; } }
        public Point3d Position { get; }
        public bool IsDynamicBlock { get; }
        public ObjectId DynamicBlockTableRecord { get; }
        public AttributeCollection AttributeCollection { get; } = new AttributeCollection();
        public DynamicBlockReferencePropertyCollection DynamicBlockReferencePropertyCollection { get; } =
            new DynamicBlockReferencePropertyCollection();
    }

    /// <summary>The ids of a block reference's attribute references.</summary>
    public sealed class AttributeCollection : IEnumerable<ObjectId>
    {
        internal readonly List<ObjectId> Ids = new List<ObjectId>();

        public IEnumerator<ObjectId> GetEnumerator()
        {
            return Ids.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public sealed class AttributeReference : DBObject
    {
        internal AttributeReference(string tag, string textString)
        {
            Tag = tag;
            TextString = textString;
        }

        internal override string DxfName { get { return "ATTRIB"; } }
        public string Tag { get; }
        public string TextString { get; }
    }

    public sealed class DynamicBlockReferencePropertyCollection : IEnumerable<DynamicBlockReferenceProperty>
    {
        internal readonly List<DynamicBlockReferenceProperty> Properties = new List<DynamicBlockReferenceProperty>();

        public IEnumerator<DynamicBlockReferenceProperty> GetEnumerator()
        {
            return Properties.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public sealed class DynamicBlockReferenceProperty
    {
        internal DynamicBlockReferenceProperty(string propertyName, object value)
        {
            PropertyName = propertyName;
            Value = value;
        }

        public string PropertyName { get; }
        /// <summary>
        /// Read-only here; in AutoCAD Value can also be set, which changes the reference's dynamic
        /// property.
        /// </summary>
        public object Value { get; }
    }
}
