/*
 * Tree node for export targets offered to the user: a display name, an ID and child nodes, with
 * IsJob marking import jobs. Both constructors start Children as an empty list, never null.
 */
using System.Collections.Generic;

namespace ECMConnectors {
    public class PathNode {
        public string Name;
        public string ID;
        public bool IsJob;
        public List<PathNode> Children;

        public PathNode(string name, string id) {
            ID = id;
            Name = name;
            Children = new List<PathNode>();
            IsJob = false;
        }

        public PathNode(string name, string id, bool isJob) {
            ID = id;
            Name = name;
            Children = new List<PathNode>();
            IsJob = isJob;
        }
    }
}
