// Stand-in for the host application (the E3 design system), which is not rebuilt: the open
// project, read from a small XML file (see demo.xml).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace E3Host
{
    /// <summary>
    /// The project: every element with an id (device, cable, pin, core, connection) by its id.
    /// </summary>
    public class Project
    {
        public readonly XElement Root;
        private readonly Dictionary<int, XElement> _items;

        private Project(XElement root)
        {
            Root = root;
            _items = root.Descendants().Where(e => e.Attribute("id") != null).ToDictionary(e => (int)e.Attribute("id"));
        }

        /// <summary>
        /// Null (no project open) when E3_PROJECT is not set or names no file.
        /// </summary>
        public static Project Load()
        {
            string path = Environment.GetEnvironmentVariable("E3_PROJECT");
            return string.IsNullOrEmpty(path) || !File.Exists(path) ? null : new Project(XDocument.Load(path).Root);
        }

        /// <summary>
        /// The item with this id if its element is one of the kinds, else null.
        /// </summary>
        public XElement Find(int id, params string[] kinds)
        {
            XElement item;
            return _items.TryGetValue(id, out item) && kinds.Contains(item.Name.LocalName) ? item : null;
        }

        /// <summary>
        /// An XML attribute of the item; empty when the item or the attribute is missing.
        /// </summary>
        public string Value(XElement item, string name)
        {
            return (string)item?.Attribute(name) ?? string.Empty;
        }

        public double Number(XElement item, string name)
        {
            string value = Value(item, name);
            return value.Length == 0 ? 0 : double.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A host attribute: the value of the child element of this kind that has this name.
        /// </summary>
        public string Attribute(XElement item, string kind, string name)
        {
            return Value(item?.Elements(kind).FirstOrDefault(e => Value(e, "name") == name), "value");
        }

        /// <summary>
        /// Ids as the host returns them: element [0] is null, ids start at [1]; null when there
        /// are none.
        /// </summary>
        public int Ids(IEnumerable<int> ids, ref object result)
        {
            List<object> list = ids.Select(id => (object)id).ToList();
            result = list.Count == 0 ? null : new object[] { null }.Concat(list).ToArray();
            return list.Count;
        }

        /// <summary>
        /// The ids of the item's child elements of this kind, as the host returns them.
        /// </summary>
        public int Ids(XElement item, string kind, ref object result)
        {
            return Ids(item == null ? new int[0] : item.Elements(kind).Select(e => (int)e.Attribute("id")), ref result);
        }

        public string Gid(int id)
        {
            return "{00000000-0000-0000-0000-" + id.ToString("D12") + "}";
        }
    }
}
