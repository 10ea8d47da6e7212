// Stand-in for the host application (the E3 design system), which is not rebuilt: the job and the
// objects that SetId moves over the items of the project.
using System;
using System.Linq;
using System.Xml.Linq;

namespace E3Host
{
    public class Job : e3.IJobInterface
    {
        private readonly Project _project;

        public Job(Project project)
        {
            _project = project;
        }

        public int GetId()
        {
            return _project == null ? 0 : 1;
        }

        public string GetName()
        {
            return _project.Value(_project.Root, "name");
        }

        public string GetMeasure()
        {
            return _project.Value(_project.Root, "measure");
        }

        public int GetAllConnectionIds(ref object ids, int flags)
        {
            return _project.Ids(_project.Root, "connection", ref ids);
        }

        public int GetCableIds(ref object ids)
        {
            return _project.Ids(_project.Root, "cable", ref ids);
        }

        public string GetGidOfId(int id)
        {
            return _project.Gid(id);
        }

        public e3.IConnectionInterface CreateConnectionObject()
        {
            return new Connection(_project);
        }

        public e3.IPinInterface CreatePinObject()
        {
            return new Pin(_project);
        }

        public e3.IComponentInterface CreateComponentObject()
        {
            return new Component();
        }

        public e3.IDeviceInterface CreateDeviceObject()
        {
            return new Device(_project);
        }

        public e3.IModuleInterface CreateModuleObject()
        {
            return new Module();
        }

        public e3.ISymbolInterface CreateSymbolObject()
        {
            return new Symbol();
        }
    }

    /// <summary>
    /// An object that stands on one item of the project, or on none.
    /// </summary>
    public abstract class Item
    {
        protected readonly Project _project;
        protected XElement _item;

        protected Item(Project project)
        {
            _project = project;
        }

        public int GetId()
        {
            return _item == null ? 0 : (int)_item.Attribute("id");
        }

        public string GetName()
        {
            return _project.Value(_item, "name");
        }

        /// <summary>
        /// Moves to the item and returns its id; 0 for an unknown id.
        /// </summary>
        protected int Move(XElement item)
        {
            _item = item;
            return GetId();
        }
    }

    /// <summary>
    /// A connection: its ids attributes list its pins (the first two are its ends) and cores.
    /// </summary>
    public class Connection : Item, e3.IConnectionInterface
    {
        public Connection(Project project) : base(project)
        {
        }

        public int SetId(int id)
        {
            return Move(_project.Find(id, "connection"));
        }

        public int GetPinIds(ref object ids)
        {
            return List("pins", ref ids);
        }

        public int GetCoreIds(ref object ids)
        {
            return List("cores", ref ids);
        }

        public int GetCoreCount()
        {
            object ids = null;
            return List("cores", ref ids);
        }

        public int IsValid()
        {
            return _project.Value(_item, "valid") == "0" ? 0 : 1;
        }

        private int List(string name, ref object ids)
        {
            return _project.Ids(_project.Value(_item, name).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse), ref ids);
        }
    }

    /// <summary>
    /// A pin of a device, or a core (wire) of a cable.
    /// </summary>
    public class Pin : Item, e3.IPinInterface
    {
        public Pin(Project project) : base(project)
        {
        }

        public int SetId(int id)
        {
            return Move(_project.Find(id, "pin", "core"));
        }

        public double GetLength()
        {
            return _project.Number(_item, "length");
        }

        public string GetCrossSectionDescription()
        {
            return _project.Value(_item, "section");
        }

        public int GetColour()
        {
            return (int)_project.Number(_item, "colour");
        }

        public string GetAttributeValue(string name)
        {
            return _project.Attribute(_item, "attribute", name);
        }

        public string GetEndAttributeValue(int which, string name)
        {
            return _project.Attribute(End(which), "attribute", name);
        }

        public int GetEndPinId(int which, int flags)
        {
            return (int)_project.Number(End(which), "pin");
        }

        /// <summary>
        /// Gives the component of the cable and the name of the core.
        /// </summary>
        public int GetWireType(ref object comp, ref object name)
        {
            comp = _project.Value(_item?.Parent, "component");
            name = GetName();
            return _item != null && _item.Name == "core" ? 1 : 0;
        }

        public int GetConnectionType()
        {
            return (int)_project.Number(_item, "type");
        }

        public string GetSignalName()
        {
            return _project.Value(_item, "signal");
        }

        private XElement End(int which)
        {
            return _item?.Elements("end").FirstOrDefault(e => _project.Value(e, "n") == which.ToString());
        }
    }

    /// <summary>
    /// A device or a cable; given a pin or core id, SetId moves to the device that owns it.
    /// </summary>
    public class Device : Item, e3.IDeviceInterface
    {
        public Device(Project project) : base(project)
        {
        }

        public int SetId(int id)
        {
            XElement item = _project.Find(id, "device", "cable", "pin", "core");
            return Move(item != null && (item.Name == "pin" || item.Name == "core") ? item.Parent : item);
        }

        public string GetAssignment()
        {
            return _project.Value(_item, "assignment");
        }

        public string GetLocation()
        {
            return _project.Value(_item, "location");
        }

        public string GetComponentName()
        {
            return _project.Value(_item, "component");
        }

        public string GetComponentAttributeValue(string name)
        {
            return _project.Attribute(_item, "componentAttribute", name);
        }

        public string GetAttributeValue(string name)
        {
            return _project.Attribute(_item, "attribute", name);
        }

        public int GetPinIds(ref object ids)
        {
            return _project.Ids(_item, _item != null && _item.Name == "cable" ? "core" : "pin", ref ids);
        }

        /// <summary>
        /// The number of end attributes that the cores of a cable have at this end.
        /// </summary>
        public int GetEndAttributeCount(int which)
        {
            return _item == null ? 0 : _item.Elements("core").Elements("end").Where(e => _project.Value(e, "n") == which.ToString()).Elements("attribute").Count();
        }
    }

    /// <summary>
    /// Created and held by the program; no member is called.
    /// </summary>
    public class Component : e3.IComponentInterface
    {
    }

    public class Module : e3.IModuleInterface
    {
    }

    public class Symbol : e3.ISymbolInterface
    {
    }
}
