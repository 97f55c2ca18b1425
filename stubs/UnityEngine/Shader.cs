// Stand-in for UnityEngine.Shader: a shader known by name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> _shaders = new Dictionary<string, Shader>();

        /// <summary>The shader of that name (one object per name).</summary>
        public static Shader Find(string name)
        {
            Shader s;
            if (!_shaders.TryGetValue(name, out s) || s == null)
            {
                s = new Shader();
                s.name = name;
                _shaders[name] = s;
            }
            return s;
        }
    }
}
