// Stand-in for the Unity engine (UnityEngine.Renderer and its kinds, Material, Gradient, RenderSettings): only what the game calls.
using System.Collections.Generic;

namespace UnityEngine {
    /// No rendering: a renderer keeps its state; its bounds come from a size the content gives.
    public class Renderer : Component {
        public bool enabled = true;
        public Material sharedMaterial;

        /// Stand-in: the unscaled size of what is drawn, centred on the transform.
        public Vector3 localSize = new Vector3(1f, 1f, 1f);

        /// <summary>
        /// Ignores rotation, unlike Unity, whose renderer bounds enclose the rotated shape: a
        /// turned object keeps its unrotated box here.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.Scale(localSize, transform.lossyScale));
    }

    public class MeshRenderer : Renderer {
    }

    public sealed class SpriteRenderer : Renderer {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public sealed class TrailRenderer : Renderer {
        public Gradient colorGradient;
    }

    /// Stand-in: a placeholder, compared by reference.
    public class Gradient {
    }

    /// No shading: named properties are stored so that they can be read back.
    public class Material : Object {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        /// Stand-in: a named placeholder material.
        public Material(string name) {
            this.name = name;
        }

        public Color color {
            get => GetColor("_Color");
            set => SetColor("_Color", value);
        }

        // Unset colours read as white, the usual shader default.
        public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : Color.white;

        public void SetColor(string name, Color value) {
            colors[name] = value;
        }
    }

    public sealed class RenderSettings : Object {
        public static Color fogColor { get; set; }
    }
}
