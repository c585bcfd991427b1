using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A grid project's network (Document.ProjectTdt): its nodes (电网, 变电所, 配变, 线路) as a tree.
    /// </summary>
    public class ProjectTdt
    {
        public EnergyNodeList EnergyNodes { get; } = new EnergyNodeList();
    }

    /// <summary>
    /// A node of a grid project's network; FullName is the path of names from the top.
    /// </summary>
    public class EnergyNode
    {
        public EnergyNode Parent { get; set; }

        public string Name { get; set; }

        public EnergyNodeList Nodes { get; } = new EnergyNodeList();

        public string FullName
        {
            get { return Parent == null ? Name : Parent.FullName + "-" + Name; }
        }
    }

    /// <summary>
    /// The child nodes of a network node, also found by name (null: none of that name).
    /// </summary>
    public class EnergyNodeList : List<EnergyNode>
    {
        public EnergyNode this[string name]
        {
            get { return this.FirstOrDefault(node => node.Name == name); }
        }
    }
}
