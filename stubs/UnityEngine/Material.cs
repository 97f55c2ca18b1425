// Stand-in for UnityEngine.Material: a shader with its texture, colour and float properties.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, float> _floats = new Dictionary<string, float>();

        public Material() { }

        public Material(Shader shader) { this.shader = shader; }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;

        public void SetFloat(string propertyName, float value) { _floats[propertyName] = value; }

        /// <summary>No renderer: there is no pass to activate.</summary>
        public bool SetPass(int pass) { return true; }
    }
}
