using System.Collections.Generic;

namespace xEngine.Framework
{
    /// <summary>
    /// Options read from a command line, key to value.
    /// </summary>
    public class xParamDictionary : Dictionary<string, string>
    {
    }
}
