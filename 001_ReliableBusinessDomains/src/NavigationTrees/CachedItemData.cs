using System.Collections.Generic;
using System.Linq;

namespace Reliable.BusinessDomains.NavigationTrees
{
    /// <summary>
    /// One node of a navigation tree. Children are kept as ids, so a flat list of items keeps the
    /// tree's shape. Two items with the same Id are equal.
    /// </summary>
    public class CachedItemData
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
        public string PointType { get; set; }
        public string Widget { get; set; }
        public string SitePath { get; set; }
        public List<string> Children { get; set; } = new List<string>();

        public bool HasParent => ParentId != null;

        public void SetChildren(IEnumerable<CachedItemData> children)
        {
            Children = children.Select((child) => child.Id).ToList();
        }

        public override bool Equals(object obj)
        {
            return obj is CachedItemData other && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id?.GetHashCode() ?? 0;
        }
    }
}
