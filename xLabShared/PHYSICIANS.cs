using System.Collections.Generic;

namespace xLabShared
{
    /// <summary>
    /// A physician and the locations it works at.
    /// </summary>
    public class PHYSICIANS
    {
        public int PhysicianId { get; set; }
        public string Name { get; set; }
        public List<PHY2LOC> phy2loc { get; set; } = new List<PHY2LOC>();
    }

    /// <summary>
    /// Links a physician to one location.
    /// </summary>
    public class PHY2LOC
    {
        public int locId { get; set; }
    }
}
